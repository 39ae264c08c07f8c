/*
 * Keeps the rows behind a data-bound grid as two lists. classList is the visible, filtered and
 * sorted view that Count, the indexer and enumeration serve. classListUnfiltered is the full set,
 * and every Filter call starts again from it. AddNew and RemoveAt change both lists so the two
 * stay in step. ApplySort reorders only the visible list and uses ListItemComparerStarterOverview
 * to compare rows by one property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.GridObjects
{
    public class StarterOverviewGridrowList : IBindingList
    {
        #region IBindingList Member

        /// <summary>
        /// Visible rows. Filter replaces this list, ApplySort reorders it, and index-based access
        /// reads it.
        /// </summary>
        private List<StarterOverviewGridrowObject> classList = new List<StarterOverviewGridrowObject>();
        /// <summary>
        /// Full row set. It is the starting point for each Filter call.
        /// </summary>
        private List<StarterOverviewGridrowObject> classListUnfiltered = new List<StarterOverviewGridrowObject>();

        /// <summary>
        /// Both lists are new List objects that hold the same row references, so later adds and
        /// removes in one list or the caller's list do not change the others.
        /// </summary>
        public StarterOverviewGridrowList(List<StarterOverviewGridrowObject> mappingList)
        {
            classList = new List<StarterOverviewGridrowObject>(mappingList);

            classListUnfiltered = new List<StarterOverviewGridrowObject>(mappingList);
        }

        /// <summary>
        /// Each hashtable entry maps a property name to a search text, and the entries narrow the
        /// result in turn, so a row must match all of them. For example, {"Club":"sv","Name":"ma"}
        /// first keeps rows whose Club contains "sv", then from those the rows whose Name contains
        /// "ma". A key that names no property is skipped. Results come out in unfiltered order, so
        /// any earlier sort is lost.
        /// </summary>
        public void Filter(Hashtable htFilter)
        {
            // An empty filter restores the full list. The empty-source check also keeps fitem[0]
            // below from going out of range.
            if (htFilter.Count == 0 || classListUnfiltered.Count == 0)
            {
                classList = new List<StarterOverviewGridrowObject>(classListUnfiltered);
                return;
            }

            List<StarterOverviewGridrowObject> fitem = new List<StarterOverviewGridrowObject>(classListUnfiltered);

            // The property set is read from the first row and used for every row, since all rows
            // share one type.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(fitem[0]);

            PropertyDescriptor pd;

            foreach (DictionaryEntry deFilter in htFilter)
            {
                // The second argument, true, makes the property-name lookup ignore case.
                pd = props.Find(deFilter.Key.ToString(), true);

                if (pd != null)
                {
                    // The visible list is refilled from fitem, which holds the survivors of the
                    // previous entries.
                    classList.Clear();

                    foreach(StarterOverviewGridrowObject si in fitem)
                    {
                        // The match ignores case and tests for a substring; a property value of
                        // null never matches.
                        object value = pd.GetValue(si);

                        if (value != null && value.ToString().ToLower().Contains(deFilter.Value.ToString().ToLower()))
                        {
                            classList.Add(si);
                        }
                    }

                    // The survivors become the input for the next entry, which gives the AND
                    // behaviour.
                    fitem = new List<StarterOverviewGridrowObject>(classList);
                }
            }
        }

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

        public event ListChangedEventHandler ListChanged;

        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IBindingList Member


        private PropertyDescriptor _pdSort;
        private ListSortDirection _sortDir;

        /// <summary>
        /// Stores the property and direction, which SortProperty and SortDirection then report.
        /// Only the visible list is sorted, so a later Filter returns unsorted rows while
        /// SortProperty still names the old property. List.Sort is not stable, so rows that compare
        /// equal may change their relative order.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            _pdSort = property;
            _sortDir = direction;

            classList.Sort(new ListItemComparerStarterOverview(property, direction));

            // The event carries index -1 and not a row position, and it fires after the whole
            // visible list has been reordered.
            ListChangedEventArgs arg = new ListChangedEventArgs(ListChangedType.ItemChanged, -1, -1);

            ListChanged(this, arg);
        }


        public void RemoveSort()
        {
            throw new NotImplementedException();
        }

        public ListSortDirection SortDirection
        {
            get
            {
                return _sortDir;
            }
        }

        public PropertyDescriptor SortProperty
        {
            get
            {
                return _pdSort;
            }
        }

        public bool SupportsSorting
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region IBindingList Member


        /// <summary>
        /// The new row goes into the visible list and the full copy, so a later Filter keeps it.
        /// </summary>
        public object AddNew()
        {
            StarterOverviewGridrowObject rowObj = new StarterOverviewGridrowObject();

            // The row is appended at the end without being checked against the current filter, so
            // it shows even if it would not match.
            classList.Add(rowObj);
            classListUnfiltered.Add(rowObj);

            return rowObj;
        }

        public bool AllowEdit
        {
            get
            {
                return true;
            }
        }

        public bool AllowNew
        {
            get
            {
                return true;
            }
        }

        public bool AllowRemove
        {
            get
            {
                return true;
            }
        }

        public bool SupportsChangeNotification
        {
            get
            {
                return false;
            }
        }

        public bool SupportsSearching
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region IList Member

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

        /// <summary>
        /// Removal affects the visible list and the full copy, so the row stays gone after a Filter.
        /// </summary>
        public void RemoveAt(int index)
        {
            // The index refers to the visible list. The same row object is then removed from the
            // full list by reference.
            StarterOverviewGridrowObject removed = classList[index];
            classList.RemoveAt(index);
            classListUnfiltered.Remove(removed);
        }

        public object this[int index]
        {
            get
            {
                // An index equal to Count is moved back by one, so with 5 rows, index 5 returns
                // the row at index 4. Larger indexes still throw, and on an empty list index 0
                // becomes -1 and throws.
                if (classList.Count <= index)
                {
                    index--;
                }

                return classList[index];
            }
            set
            {
                // Only the visible list gets the new row. The full list keeps the old one, so a
                // later Filter shows the old row again.
                classList[index] = (StarterOverviewGridrowObject)value;
            }
        }

        #endregion

        #region ICollection Member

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

        public int Count
        {
            get { return classList.Count; }
        }

        #endregion

        #region IEnumerable Member

        public IEnumerator GetEnumerator()
        {
            return classList.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Compares two rows by the value of one property, read through its descriptor, and flips the
    /// sign for descending order.
    /// </summary>
    internal class ListItemComparerStarterOverview : IComparer<StarterOverviewGridrowObject>
    {
        private PropertyDescriptor _pd;
        private ListSortDirection _dir;

        internal ListItemComparerStarterOverview(PropertyDescriptor property, ListSortDirection direction)
        {
            _pd = property;
            _dir = direction;
        }

        #region IComparer<StarterOverviewRow Member>

        /// <summary>
        /// Null values sort before all others; other values that are not IComparable compare as
        /// equal and keep no defined order between them.
        /// </summary>
        public int Compare(StarterOverviewGridrowObject x, StarterOverviewGridrowObject y)
        {
            object xValue = _pd.GetValue(x);
            object yValue = _pd.GetValue(y);

            if (xValue == null || yValue == null)
            {
                // A null counts 0 and a non-null counts 1. If x is null and y is not, the result
                // is 0-1 = -1, so the null comes first in ascending order. In descending order the
                // sign flips and nulls move to the end. Two nulls give 0.
                int nullResult = (xValue == null ? 0 : 1) - (yValue == null ? 0 : 1);

                return _dir != ListSortDirection.Ascending ? -nullResult : nullResult;
            }

            if (xValue is IComparable)
            {
                // CompareTo gets y's value as an object, so it relies on both values being of the
                // property's type.
                int result = ((IComparable)xValue).CompareTo(yValue);

                if (_dir != ListSortDirection.Ascending)
                {
                    return -result;
                }

                return result;
            }

            return 0;
        }

        #endregion
    }
}
