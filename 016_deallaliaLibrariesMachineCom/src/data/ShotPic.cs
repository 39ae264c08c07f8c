/*
 * ShotPic is one grid row: SID, WKP, starter and club names, result and contest. ShotPicGridList
 * offers a list of them to data binding through IBindingList, holding a view list and an
 * unfiltered copy. Filter rebuilds the view from the copy by case-insensitive prefix matches on
 * named properties, and ApplySort sorts the view with ListItemComparer and raises ListChanged.
 * Many IList and IBindingList members throw NotSupportedException, so a binding that calls them
 * fails. ShotpicSystem and ShotpicType each pair an id with a description.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using de.allalia.ChampionSeries.Framework.Objects.Rules;

namespace de.allalia.Libraries.MachineCom.data
{
	/// <summary>
	/// Zusammenfassung für ShotPic.
	/// </summary>

	public class ShotPic
	{
		public int SID { get; set; }
		public String WKP { get; set; }
		public String Startername { get; set; }
		public String ClubName { get; set; }
		public Decimal Result { get; set; }
		public AbstractContest Contest { get; set; }

        public ShotPic(int iSID)
		{
			SID = iSID;
			Startername = "";
			ClubName = "";
			// Names start as empty strings and Result as -1; WKP and Contest stay null.
			Result = Decimal.MinusOne;
		}
	}

	public class ShotPicGridList : IBindingList
	{
		private PropertyDescriptor _pdSort;
		private ListSortDirection _sortDir;
		#region members
		public event ListChangedEventHandler  ListChanged;
        private List<ShotPic> shotPicList = new List<ShotPic>();
        private readonly List<ShotPic> shotPicListUnfiltered = new List<ShotPic>();
		#endregion

		#region constructor
		public ShotPicGridList(List<ShotPic> mappingList)
		{
			// make a copy so we can still access all the entries
			this.shotPicList = new List<ShotPic>(mappingList);
			// The view and the unfiltered copy are separate lists, so later changes to the
			// caller's list do not show in either.
			this.shotPicListUnfiltered = new List<ShotPic>(mappingList);
		}
		#endregion

		public void Filter(Hashtable htFilter)
		{
			// An empty filter or no data resets the view to every row.
			if (htFilter.Count == 0 || shotPicListUnfiltered.Count == 0)
			{
				shotPicList = new List<ShotPic>(shotPicListUnfiltered);
				return;
			}
			List<ShotPic> mappingList = new List<ShotPic>(shotPicListUnfiltered);
			// Property descriptors are taken from the first row and then looked up by filter key,
			// ignoring case.
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(mappingList[0]);
			// Each entry narrows the result of the one before; {Startername:"mü", ClubName:"sv"}
			// keeps rows matching both prefixes. Keys that name no property are skipped, and if
			// none match, the view is left as it was.
			foreach (DictionaryEntry de in htFilter)
			{
				PropertyDescriptor pd = pdc.Find(de.Key.ToString(), true);
				if(pd != null)
				{
					shotPicList.Clear();
					foreach(ShotPic mi in mappingList)
					{
						// A property value that is null is treated as an empty string, for example
						// a null WKP.
						if(Convert.ToString(pd.GetValue(mi)).ToLower().StartsWith(de.Value.ToString().ToLower()))
						{
							shotPicList.Add(mi);
						}
					}
					// The next filter entry works on this narrowed result.
					mappingList = new List<ShotPic>(shotPicList);
				}
			}
		}

		#region IBindingList Members

		public void AddIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// New rows get SID -1. They are added to the view and to the unfiltered copy, so the
		/// next Filter call keeps them.
		/// </summary>
		public object AddNew()
		{
			ShotPic mi = new ShotPic(-1);
			shotPicList.Add(mi);
			shotPicListUnfiltered.Add(mi);
			return mi;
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

		public int Find(PropertyDescriptor property, object key)
		{
			throw new NotSupportedException();
		}

		public bool IsSorted
		{
            get { throw new NotSupportedException(); }
		}

		public void RemoveIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Only the current view is sorted; the next Filter rebuilds it from the unsorted copy.
		/// </summary>
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
            _pdSort = property;
			_sortDir = direction;
			shotPicList.Sort(new ListItemComparer(property, direction));
			var e = new ListChangedEventArgs(ListChangedType.ItemChanged, -1, -1);
			ListChanged.Invoke(this, e);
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
			get { throw new NotSupportedException();}
		}

		public void Remove(object value)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Removes the row only from the view, so the next Filter brings it back from the
		/// unfiltered copy.
		/// </summary>
		public void RemoveAt(int index)
		{
			shotPicList.RemoveAt(index);
		}

		public object this[int index]
		{
			get
			{
				// An index at or past Count is lowered once; with 3 rows, index 3 returns row 2.
				if(shotPicList.Count <= index)
					index--;
				return shotPicList[index];
			}
			set
			{
				// Replaces the row only in the view, not in the unfiltered copy.
				shotPicList[index] = (ShotPic)value; 
			}
		}

		#endregion

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Counts the filtered view, not all rows.
		/// </summary>
		public int Count
		{
            get { return shotPicList.Count; }
		}

		public bool IsSynchronized
		{
			get { throw new NotSupportedException(); }
		}

		public object SyncRoot
		{
			get { throw new NotSupportedException(); }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return shotPicList.GetEnumerator();
		}

		#endregion


	}

	#region ListItemComparer
	/// <summary>
	/// The class handles sort comparison of the object list
	/// </summary>
	class ListItemComparer : IComparer<ShotPic>
	{
		/// <summary>
		/// Reads the sort value from each row through this descriptor.
		/// </summary>
		readonly PropertyDescriptor _pd;
        readonly ListSortDirection _dir;

		internal ListItemComparer(PropertyDescriptor property, ListSortDirection direction)
		{
			this._pd = property;
			this._dir = direction;
		}

		/// <summary>
		/// Compares by the sort property's value. Null values sort before non-null values; values
		/// that are not IComparable count as equal. For descending order the result is negated.
		/// </summary>
		public int Compare(ShotPic x, ShotPic y)
		{
			var c1 = _pd.GetValue(x) as IComparable;
            object obj = _pd.GetValue(y);
			int rslt;
			// Both values null, or an x value that is not IComparable, returns 0 before the
			// direction step.
			if (c1 != null)
				rslt = obj == null ? 1 : c1.CompareTo(obj);
			else if (_pd.GetValue(x) == null && obj is IComparable)
				rslt = -1;
			else
				return 0;
			if (_dir != ListSortDirection.Ascending)
				return -rslt;
			return rslt;
		}
	}
	#endregion


	/// <summary>
	/// Pairs a type id with a display text; ShotpicType has the same shape.
	/// </summary>
	public class ShotpicSystem
	{
		public int Type_id { get; set; }
		public String Description { get; set; }

		public ShotpicSystem(int id, String description) 
		{
			Type_id = id;
			Description = description;
		}
	}

	public class ShotpicType
	{
		public int Type_id { get; set; }
		public String Description { get; set; }

		public ShotpicType(int id, String description) 
		{
			Type_id = id;
			Description = description;
		}
	}
}
