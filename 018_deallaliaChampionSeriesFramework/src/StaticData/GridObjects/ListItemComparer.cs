/*
 * Compares two Person objects by one property read through a PropertyDescriptor, so lists can be
 * sorted by that property in either direction.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.StaticData.GridObjects
{
    using de.allalia.ChampionSeries.Framework.Objects.StaticData;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    internal class ListItemComparer : IComparer<Person>
    {
        private readonly PropertyDescriptor _pd;
        private readonly ListSortDirection _dir;

        internal ListItemComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            _pd = property;
            _dir = direction;
        }

        public int Compare(Person x, Person y)
        {
            // Only x's value has to be IComparable: if it is null or not comparable, the pair
            // counts as equal. y's value is passed unchanged, so its type must suit x's CompareTo.
            if (_pd.GetValue(x) is IComparable o)
            {
                var otherValue = _pd.GetValue(y);
                int result = o.CompareTo(otherValue);
                if (_dir == ListSortDirection.Descending)
                {
                    // Descending order simply negates the ascending result.
                    return -result;
                }
                else
                {
                    return result;
                }
            }
            return 0;
        }
    }
}
