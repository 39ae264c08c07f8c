/*
 * Presents clubs to a data-bound grid through IBindingList. It keeps two lists:
 * ClubListUnfiltered, a copy made once in the constructor, and ClubList, the visible rows that
 * Count, the indexer, the enumerator, ApplySort, AddNew and RemoveAt work on. Filter always starts
 * again from the unfiltered copy, narrows it one filter entry at a time and writes the result into
 * ClubList. Clubs added by AddNew or removed by RemoveAt change only ClubList, so the next Filter
 * call rebuilds the rows from the copy without those changes. ApplySort reorders the visible rows
 * in place and raises ListChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

using de.allalia.ChampionSeries.Framework.Objects.StaticData;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData.GridObjects
{
    public class ClubGridList : IBindingList
    {
        /// <summary>
        /// Assigned only in the constructor, so it stays the base for every later Filter call.
        /// </summary>
        private readonly List<Club> ClubListUnfiltered = new List<Club>();

        public List<Club> ClubList { get; set; }
        public ClubGridList(List<Club> _ClubList)
        {
            // Both lists are new copies, so later adds or removes on the caller's list affect
            // neither; the Club objects themselves are shared.
            this.ClubList = new List<Club>(_ClubList);
            this.ClubListUnfiltered = new List<Club>(_ClubList);
        }

        /// <summary>
        /// Each key is a property name and each value a prefix, and the match ignores case. Entries
        /// combine with AND: {Label:"sv", Location:"ber"} keeps clubs whose Label starts with "sv"
        /// and whose Location starts with "ber". Keys that name no property are skipped. If no key
        /// matches a property, ClubList keeps whatever it held before the call.
        /// </summary>
        public void Filter(Hashtable htFilter)
        {
            // No Filter active?
            if (htFilter.Count == 0 ||
                this.ClubListUnfiltered.Count == 0)
            {
                // An empty filter or an empty source resets the visible rows to the full copy.
                // This also keeps the _ClubList[0] access below from running on an empty list.
                this.ClubList = new List<Club>(this.ClubListUnfiltered);
                return;
            }

            List<Club> _ClubList = new List<Club>(this.ClubListUnfiltered);

            // Descriptors are read from the first club only; this works because every item is a
            // Club.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(_ClubList[0]);

            PropertyDescriptor prop;
            foreach (DictionaryEntry de in htFilter)
            {
                // The second argument makes the lookup ignore case, so "label" finds Label.
                prop = props.Find(de.Key.ToString(), true);
                if (prop != null)
                {
                    // ClubList is cleared and refilled from _ClubList, which holds the previous
                    // entry's result, so each entry narrows the rows further.
                    this.ClubList.Clear();
                    foreach (Club actClub in _ClubList)
                    {
                        if (prop.GetValue(actClub).ToString().ToLower().StartsWith(de.Value.ToString().ToLower()))
                        {
                            this.ClubList.Add(actClub);
                        }
                    }

                    // A copy, so that the next entry reads this result while ClubList is being
                    // cleared again.
                    _ClubList = new List<Club>(this.ClubList);
                }
            }
        }

        #region IBindingList Members

        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotImplementedException();
        }

        public bool IsSorted
        {
            get { throw new NotImplementedException(); }
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        PropertyDescriptor _pdSort;
	    private ListSortDirection _sortDir;
        /// <summary>
        /// Stores the property and direction for SortProperty and SortDirection, sorts ClubList in
        /// place with ListItemComparerClubs, then raises ListChanged as ItemChanged with index -1
        /// for any subscriber.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            this._pdSort = property;
            this._sortDir = direction;

            this.ClubList.Sort(new ListItemComparerClubs(property, direction));
            ListChangedEventArgs lce = new ListChangedEventArgs(ListChangedType.ItemChanged, -1, -1);
            if (null != ListChanged)
                ListChanged(this, lce);
        }

        public void RemoveSort()
        {
            throw new NotImplementedException();
        }

	    public ListSortDirection SortDirection
        {
            get { return this._sortDir; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return this._pdSort; }
        }

	    public bool SupportsSorting
        {
            get { return true; }
        }

        /// <summary>
        /// The new club takes its association from the licence because NONE is passed, and it goes
        /// only into the visible list.
        /// </summary>
        public object AddNew()
        {
            Club _NewClub = new Club(Club.Associations.NONE);
            this.ClubList.Add(_NewClub);
            return _NewClub;
        }

        public bool AllowEdit
        {
            get { return true; }
        }

        public bool AllowNew
        {
            get { return true; }
        }

        public bool AllowRemove
        {
            get { return true; }
        }

        public event ListChangedEventHandler ListChanged;

        public bool SupportsChangeNotification
        {
            get { return false; }
        }

        public bool SupportsSearching
        {
            get { return true; }
        }

        #endregion

        #region IList Members

        public int Add(object value)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public bool Contains(object value)
        {
            throw new NotImplementedException();
        }

        public int IndexOf(object value)
        {
            throw new NotImplementedException();
        }

        public void Insert(int index, object value)
        {
            throw new NotImplementedException();
        }

        public bool IsFixedSize
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsReadOnly
        {
            get { throw new NotImplementedException(); }
        }

        public void Remove(object value)
        {
            throw new NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            // Removes from the visible rows only; the unfiltered copy still holds the club.
            this.ClubList.RemoveAt(index);
        }

        /// <summary>
        /// The getter lowers an index that is equal to or above Count by one. With Count 3, index 3
        /// returns item 2, while index 4 still throws. On an empty list, index 0 becomes -1 and
        /// throws. The setter makes no such adjustment and throws InvalidCastException for a value
        /// that is not a Club.
        /// </summary>
        public object this[int index]
        {
            get
            {
                if (this.ClubList.Count <= index)
                    index--;
                return this.ClubList[index];
            }
            
            
            set { 
                this.ClubList[index] = (Club)value; 
            }
        }

        #endregion

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            throw new NotImplementedException();
        }

        public bool IsSynchronized
        {
            get { throw new NotImplementedException(); }
        }

        public object SyncRoot
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Counts the visible, filtered rows, not the unfiltered copy.
        /// </summary>
        public int Count
        {
            get {
                return this.ClubList.Count;
            }
        }

        /// <summary>
        /// Enumerates the visible rows in their current filtered and sorted order.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.ClubList.GetEnumerator();
        }

        #endregion
    }
}
