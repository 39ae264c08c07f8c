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
        /// A null value sorts before any non-null value; if x's value is non-null but not
        /// IComparable, the pair counts as equal.
        /// </summary>
        public int Compare(Club x, Club y)
        {
            object xValue = _pd.GetValue(x);
            object yValue = _pd.GetValue(y);
            if (xValue == null && yValue != null)
                return _dir == ListSortDirection.Descending ? 1 : -1;
            if ((xValue is IComparable value))
            {
                int result = value.CompareTo(yValue);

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
