/*
 * Wraps a list of CSClass items as an IBindingList so a grid can show, filter and sort them. Two
 * lists are kept: classListUnfiltered holds the items given at construction and is not changed
 * afterwards, while classList is the view that the indexer, Count, enumeration, AddNew, RemoveAt
 * and ApplySort work on. Filter rebuilds the view from the unfiltered copy, so anything done to
 * the view through AddNew, RemoveAt, the indexer setter or sorting does not carry over into a
 * later Filter result. Sorting delegates to ListItemComparer, which reads values through a
 * PropertyDescriptor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using de.allalia.ChampionSeries.Framework.Objects.Rules;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.GridObjects
{
    public class CSClassGridList : IBindingList
    {
        /// <summary>
        /// Raised by ApplySort with ItemChanged and index -1 after the view has been reordered; no
        /// other member here raises it.
        /// </summary>
        public event ListChangedEventHandler ListChanged;
        /// <summary>
        /// The view that the binding members read and change. Filter either replaces it with a
        /// fresh copy or clears and refills it in place.
        /// </summary>
        private List<CSClass> classList = new List<CSClass>();
        /// <summary>
        /// Copy of the constructor input and the source that every Filter call starts from; nothing
        /// modifies it after construction.
        /// </summary>
        readonly List<CSClass> classListUnfiltered = new List<CSClass>();
        /// <summary>
        /// Together with _sortDir, holds the last sort request only so that SortProperty and
        /// SortDirection can report it; Filter does not reapply the sort.
        /// </summary>
        private PropertyDescriptor _pdSort;
        private ListSortDirection _sortDir;

        /// <summary>
        /// Both lists are copies of mappingList, so later adds or removes on the caller's list are
        /// not seen here, although the CSClass objects themselves are shared.
        /// </summary>
        public CSClassGridList(List<CSClass> mappingList)
        {
            classList = new List<CSClass>(mappingList);
            classListUnfiltered = new List<CSClass>(mappingList);
        }

        /// <summary>
        /// Rebuilds the view from htFilter, whose keys are property names and whose values are
        /// prefixes. Keys that match no property are skipped. Example: with {X: "ab"} an item whose
        /// X reads "ABC" stays and one whose X reads "xab" is dropped; a second entry narrows that
        /// result further.
        /// </summary>
        public void Filter(Hashtable htFilter)
        {
            // An empty filter or an empty source restores the full list; the empty-source check
            // also keeps unfilteredList[0] below from throwing.
            if (htFilter.Count == 0 || classListUnfiltered.Count == 0)
            {
                classList = new List<CSClass>(classListUnfiltered);
                return;
            }
            var unfilteredList = new List<CSClass>(classListUnfiltered);
            // The descriptors come from the first item's runtime type and are used to read every
            // element.
            var pdc = TypeDescriptor.GetProperties(unfilteredList[0]);

            PropertyDescriptor pd;
            foreach (DictionaryEntry filter in htFilter)
            {
                // The true argument makes the property name lookup ignore case.
                pd = pdc.Find(filter.Key.ToString(), true);
                if (pd != null)
                {
                    // The view is cleared only once a key matches a property, so if no key matches
                    // any property the view stays as it was before the call.
                    classList.Clear();
                    foreach (var element in unfilteredList)
                    {
                        // Case-insensitive prefix match; filters combine with AND because each
                        // pass narrows the previous result. A null property value is read as an empty string.
                        if (Convert.ToString(pd.GetValue(element)).ToLower().StartsWith(filter.Value.ToString().ToLower()))
                            classList.Add(element);
                    }

                    // The next filter entry runs on this narrowed copy; the copy is needed because
                    // classList is cleared again at the start of that pass.
                    unfilteredList = new List<CSClass>(classList);
                }
            }
        }

        #region IBindingList Members

        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotImplementedException();
        }

        public int Find(PropertyDescriptor property, Object key)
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

        /// <summary>
        /// Sorts the view in place with ListItemComparer, then raises ListChanged with index -1 so
        /// bound controls can refresh. List.Sort is not stable, so items that compare equal may
        /// change their relative order.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            this._pdSort = property;
            this._sortDir = direction;
            this.classList.Sort(new ListItemComparer(property, direction));
            var args = new ListChangedEventArgs(ListChangedType.ItemChanged, -1, -1);
            ListChanged(this, args);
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

        #endregion

        #region IBindingList Members

        /// <summary>
        /// Creates a CSClass with its parameterless constructor, appends it to the view only and
        /// returns it for editing; no ListChanged is raised.
        /// </summary>
        public object AddNew()
        {
            CSClass newitem = new CSClass();
            this.classList.Add(newitem);
            return newitem;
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

        /// <summary>
        /// Tells binding consumers that ListChanged is not raised for edits, adds or removes.
        /// </summary>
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

        public int Add(Object value)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public bool Contains(Object value)
        {
            throw new NotImplementedException();
        }

        public int IndexOf(Object value)
        {
            throw new NotImplementedException();
        }

        public void Insert(int index, Object value)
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

        public void Remove(Object value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Removes from the view only; the unfiltered copy keeps the item, so it comes back after
        /// the next Filter.
        /// </summary>
        public void RemoveAt(int index)
        {
            this.classList.RemoveAt(index);
        }

        public Object this[int index]
        {
            get {
                if (this.classList.Count <= index) index--;
                return this.classList[index];
            }
            // Replaces an item in the view only; a value that is not a CSClass throws
            // InvalidCastException.
            set { this.classList[index] = (CSClass)value; }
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

        public Object SyncRoot
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Size of the current view, not of the unfiltered source.
        /// </summary>
        public int Count
        {
            get { return this.classList.Count; }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Enumerates the view; the List&lt;T&gt; enumerator throws if the view changes while it is
        /// in use.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.classList.GetEnumerator();
        }
        #endregion
    }

    /// <summary>
    /// Orders two CSClass items by the value one PropertyDescriptor reads from them, in a fixed
    /// direction; ApplySort builds one per sort.
    /// </summary>
    class ListItemComparer : IComparer<CSClass>
    {
        private readonly PropertyDescriptor _pd;
        private readonly ListSortDirection _dir;

        internal ListItemComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            this._pd = property;
            this._dir = direction;
        }

        /// <summary>
        /// When x's value is not IComparable, which includes null, the pair counts as equal.
        /// Otherwise the result is x's CompareTo on y's value. Example: values 3 and 7 give a
        /// negative result, so ascending puts 3 first; for descending the sign flips and 7 comes
        /// first.
        /// </summary>
        public int Compare(CSClass x, CSClass y)
        {
            if (_pd.GetValue(x) is IComparable objx)
            {
                object objy = this._pd.GetValue(y);

                int result = objx.CompareTo(objy);

                // Any direction other than Ascending reverses the order.
                if ((int)this._dir != (int)ListSortDirection.Ascending)
                {
                    return -result;
                }
                return result;
            }
            return 0;
        }
    }
}
