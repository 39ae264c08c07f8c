using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData.GridObjects
{
    internal class ListItemComparerClubs : IComparer<Club>
    {
        private readonly PropertyDescriptor _pd;
        private readonly ListSortDirection _dir;

        internal ListItemComparerClubs(PropertyDescriptor property, ListSortDirection direction)
        {
            _pd = property;
            _dir = direction;
        }

        /// <summary>
        /// Only x's value decides comparability: if it is null or not IComparable, the pair counts
        /// as equal.
        /// </summary>
        public int Compare(Club x, Club y)
        {
            if ((_pd.GetValue(x) is IComparable value))
            {
                int result = value.CompareTo(_pd.GetValue(y));

                // Negating flips the order for descending sorts, so one comparer serves both
                // directions.
                if (_dir == ListSortDirection.Descending)
                    return -result;

                return result;
            }
            return 0;
        }
    }
}
