using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

using de.allalia.ChampionSeries.Framework.Objects.StaticData;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData.GridObjects
{
    /// <summary>
    /// Binds a person list to a grid. PersonList is the visible, filtered view. PersonListUnfiltered is
    /// fixed at construction and is the base for every Filter call.
    /// </summary>
    public class PersonGridList : IBindingList
    {
        private readonly List<Person> PersonListUnfiltered = new List<Person>();

        public List<Person> PersonList { get; set; }
        public PersonGridList(List<Person> _PersonList)
        {
            this.PersonList = new List<Person>(_PersonList);
            this.PersonListUnfiltered = new List<Person>(_PersonList);
        }

        /// <summary>
        /// Keys are matched to Person property names ignoring case, and keys with no matching
        /// property are skipped. Each matched key narrows the previous result, so all filters must
        /// match. A match means the property's text starts with the filter value, ignoring case.
        /// </summary>
        public void Filter(Hashtable htFilter)
        {
            // No Filter active?
            if (htFilter.Count == 0 ||
                this.PersonListUnfiltered.Count == 0)
            {
                // An empty filter or an empty source restores the full list. It is rebuilt from
                // PersonListUnfiltered, so any earlier sort order is lost.
                this.PersonList = new List<Person>(this.PersonListUnfiltered);
                return;
            }

            List<Person> _PersonList = new List<Person>(this.PersonListUnfiltered);

            // The property set is read from the first person. The empty case has already returned
            // above, so index 0 exists.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(_PersonList[0]);

            PropertyDescriptor prop;
            foreach (DictionaryEntry de in htFilter)
            {
                prop = props.Find(de.Key.ToString(), true);
                if (prop != null)
                {
                    this.PersonList.Clear();
                    foreach (Person actPerson in _PersonList)
                    {
                        if (prop.GetValue(actPerson).ToString().ToLower().StartsWith(de.Value.ToString().ToLower()))
                        {
                            this.PersonList.Add(actPerson);
                        }
                    }

                    // The next key filters only the persons that survived this one.
                    _PersonList = new List<Person>(this.PersonList);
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
        /// Sorts PersonList in place. A later Filter call rebuilds from PersonListUnfiltered in its
        /// original order, so the sort has to be applied again.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            this._pdSort = property;
            this._sortDir = direction;

            this.PersonList.Sort(new ListItemComparer(property, direction));
            // Notifies bound grids to redraw after the in-place sort.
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
        /// The new person is added to PersonList only, so the next Filter call leaves it out.
        /// </summary>
        public object AddNew()
        {
            Person _NewPerson = new Person();
            this.PersonList.Add(_NewPerson);
            return _NewPerson;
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

        /// <summary>
        /// Removes the person from PersonList only. A later Filter call brings it back from
        /// PersonListUnfiltered.
        /// </summary>
        public void RemoveAt(int index)
        {
            this.PersonList.RemoveAt(index);
        }

        public object this[int index]
        {
            get
            {
                if (this.PersonList.Count <= index)
                    index--;
                return this.PersonList[index];
            }
            
            
            set { 
                this.PersonList[index] = (Person)value; 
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

        public int Count
        {
            get {
                return this.PersonList.Count;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return this.PersonList.GetEnumerator();
        }

        #endregion
    }
}
