/*
 * Holds member rows for data binding, with case-insensitive text filtering and sorting by any row
 * property. A master copy of every row stays as given, and the visible list is what the binding
 * list exposes through Count, the indexer and the enumerator. Filter rebuilds the visible list
 * from the master copy, while ApplySort reorders only the visible list and raises ListChanged. A
 * later Filter call therefore returns rows in master order, and rows added with AddNew or removed
 * with RemoveAt change only the visible list. Most IList and ICollection members throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.GridObjects
{

    #region List

    /// <summary>
    /// Binding list over member rows that keeps a filterable, sortable view separate from the full
    /// row set.
    /// </summary>
    public class MemberManagerGridrowList : IBindingList
    {
        /// <summary>
        /// Visible rows: the target of sorting, AddNew, RemoveAt and the indexer.
        /// </summary>
        private List<MemberManagerGridrowObject> classList = new List<MemberManagerGridrowObject>();
        /// <summary>
        /// Full row set; Filter always starts from this copy and nothing else writes to it.
        /// </summary>
        private readonly List<MemberManagerGridrowObject> classListUnfiltered = new List<MemberManagerGridrowObject>();

        /// <summary>
        /// Both lists are copied, so later changes to the caller's list do not reach either one.
        /// </summary>
        public MemberManagerGridrowList(List<MemberManagerGridrowObject> mappingList)
        {
            classList = new List<MemberManagerGridrowObject>(mappingList);
            classListUnfiltered = new List<MemberManagerGridrowObject>(mappingList);
        }

        /// <summary>
        /// Keys name row properties and values are search text. For example {Lastname: "mü"} keeps
        /// a row whose Lastname is "Müller", because "müller" contains "mü".
        /// </summary>
        public void Filter(Hashtable htFilter)
        {
            // With no filters, or no rows to filter, the visible list becomes a copy of the full
            // set.
            if (htFilter.Count == 0 || classListUnfiltered.Count == 0)
            {
                classList = new List<MemberManagerGridrowObject>(classListUnfiltered);
            }
            else
            {
                List<MemberManagerGridrowObject> filteredList = new List<MemberManagerGridrowObject>(classListUnfiltered);
                // Properties are looked up on the first row, which the count check above
                // guarantees exists.
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(filteredList[0]);

                foreach (DictionaryEntry filter in htFilter)
                {
                    // The name lookup ignores case, and a key that matches no property is skipped
                    // without narrowing the rows.
                    PropertyDescriptor property = properties.Find(filter.Key.ToString(), true);
                    if (property != null)
                    {
                        // Each matching filter rebuilds the visible list from the previous result,
                        // so several filters combine as AND.
                        classList.Clear();
                        // no LINQ because of filtering
                        foreach (MemberManagerGridrowObject t in filteredList)
                        {
                            object value = property.GetValue(t);
                            // A row whose property value is null never matches.
                            if (value != null && value.ToString().ToLower().Contains(filter.Value.ToString().ToLower()))
                            {
                                classList.Add(t);
                            }
                        }
                        // The next filter narrows this result rather than the full set.
                        filteredList = new List<MemberManagerGridrowObject>(classList);
                    }
                }
            }
        }
        #region IBindingList
        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The new row goes into the visible list only, not into the full set.
        /// </summary>
        public object AddNew()
        {
            MemberManagerGridrowObject t = new MemberManagerGridrowObject();
            classList.Add(t);
            return t;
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

        public bool SupportsChangeNotification
        {
            get { return false; }
        }

        public bool SupportsSearching
        {
            get { return true; }
        }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        public bool IsSorted
        {
            get { throw new NotSupportedException(); }
        }

        public event ListChangedEventHandler ListChanged;

        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        PropertyDescriptor _pdSort;
        ListSortDirection _sortDir;

        /// <summary>
        /// Direction and property are stored so SortDirection and SortProperty can report them.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            _pdSort = property;
            _sortDir = direction;
            // List.Sort is not stable, so rows that compare equal may change their relative order.
            this.classList.Sort(new ListItemComparerMemberManager(property, direction));
            // An ItemChanged event with index -1 tells bound controls to reread the list rather
            // than a single row.
            var args = new ListChangedEventArgs(ListChangedType.ItemChanged, -1, -1);
            ListChanged?.Invoke(this, args);
        }

        public void RemoveSort()
        {
            throw new NotSupportedException();
        }

        public ListSortDirection SortDirection
        {
            get { return _sortDir; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return _pdSort; }
        }

        public bool SupportsSorting
        {
            get { return true; }
        }

        #endregion
        #region IList
        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(object value)
        {
            throw new NotSupportedException();
        }

        public int IndexOf(object value)
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public bool IsFixedSize
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsReadOnly
        {
            get { throw new NotSupportedException(); }
        }

        public void Remove(object value)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Removes the row from the visible list only; the full set still holds it for the next
        /// Filter call.
        /// </summary>
        public void RemoveAt(int index)
        {
            classList.RemoveAt(index);
        }

        // try to prevent index out of range exceptions
        public object this[int index]
        {
            // An index one past the end is moved back once. With Count 3, index 3 returns the row
            // at 2, but index 5 becomes 4 and still throws.
            get
            {
                if (classList.Count <= index)
                {
                    index--;
                }
                return classList[index];
            }
            set { classList[index] = (MemberManagerGridrowObject)value; }
        }

        #endregion
        #region ICollection

        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }

        public bool IsSynchronized
        {
            get { throw new NotSupportedException(); }
        }

        public object SyncRoot
        {
            get { throw new NotSupportedException(); }
        }

        public int Count
        {
            get { return classList.Count; }
        }

        #endregion
        #region IEnumerable

        public IEnumerator GetEnumerator()
        {
            return classList.GetEnumerator();
        }
        #endregion
    }

    /// <summary>
    /// Orders rows by one property's value, in either direction.
    /// </summary>
    class ListItemComparerMemberManager : IComparer<MemberManagerGridrowObject>
    {
        private readonly PropertyDescriptor _pd;
        private readonly ListSortDirection _dir;

        internal ListItemComparerMemberManager(PropertyDescriptor property, ListSortDirection direction)
        {
            _pd = property;
            _dir = direction;
        }
        #region IComparer<MemberManagerGridrowObject> Members

        /// <summary>
        /// Descending order negates the ascending result. "A" against "B" gives a negative value,
        /// which becomes positive, so "B" sorts first.
        /// </summary>
        public int Compare(MemberManagerGridrowObject x, MemberManagerGridrowObject y)
        {
            // Only x's value must be IComparable; y's value is passed to CompareTo unchanged.
            if(_pd.GetValue(x) is IComparable comparable)
            {
                var valueY = _pd.GetValue(y);

                return _dir == ListSortDirection.Ascending ? comparable.CompareTo(valueY) : -comparable.CompareTo(valueY);
            }
            // When x's value is null or not comparable, the two rows count as equal.
            return 0;
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// Row data for the member grid; Filter and the sort comparer find its public properties by
    /// name.
    /// </summary>
    public class MemberManagerGridrowObject
    {
        public Int32 PID { get; set; }
        public String Lastname { get; set; }
        public String Firstname { get; set; }
        public String ClubName { get; set; }
        public String WKP { get; set; }
        public DateTime BirthDate { get; set; }
        public String ClassCodeBirth { get; set; }
        public String ClassCodeDeclaredStandard { get; set; }
        public String ClassCodeDeclaredBenchrest { get; set; }
        public String ClassCodeDeclaredArchery { get; set; }
        public String ClassCodeDisabledGun { get; set; }
        public String ClassCodeDisabledPistol { get; set; }
        public Boolean Anonym { get; set; }
        public string Sex { get; set; }
    }
}
