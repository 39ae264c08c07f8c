// Stand-in for Syncfusion.Data (Syncfusion Essential Studio data layer of the SfDataGrid):
// filter predicates, record entries and the ForEach extension, as the program uses them.
using System;
using System.Collections.Generic;

namespace Syncfusion.Data
{
    public enum FilterType
    {
        Equals,
        NotEquals,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual,
        StartsWith,
        EndsWith,
        Contains
    }

    public enum FilterBehavior
    {
        StronglyTyped,
        StringTyped
    }

    public enum ColumnFilter
    {
        Value,
        DisplayText
    }

    /// <summary>Eine Filterbedingung einer Spalte.</summary>
    public class FilterPredicate
    {
        public FilterType FilterType { get; set; }

        public FilterBehavior FilterBehavior { get; set; }

        public ColumnFilter FilterMode { get; set; }

        public object FilterValue { get; set; }

        /// <summary>Prüft einen Zellwert (bzw. Anzeigetext) gegen die Bedingung.</summary>
        internal bool Matches(object value)
        {
            string text = value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
            string filter = FilterValue == null ? string.Empty : Convert.ToString(FilterValue);
            if (FilterBehavior == FilterBehavior.StronglyTyped && value is IComparable && FilterValue != null
                && FilterType != FilterType.Contains && FilterType != FilterType.StartsWith && FilterType != FilterType.EndsWith)
            {
                try
                {
                    object typed = Convert.ChangeType(FilterValue, value.GetType());
                    int cmp = ((IComparable)value).CompareTo(typed);
                    return Compare(cmp);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // Text tests here always ignore case under the current culture; Syncfusion's
            // FilterPredicate has an IsCaseSensitive setting, which this stub lacks.
            switch (FilterType)
            {
                case FilterType.Contains:
                    return text.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterType.StartsWith:
                    return text.StartsWith(filter, StringComparison.CurrentCultureIgnoreCase);
                case FilterType.EndsWith:
                    return text.EndsWith(filter, StringComparison.CurrentCultureIgnoreCase);
                default:
                    return Compare(string.Compare(text, filter, StringComparison.CurrentCultureIgnoreCase));
            }
        }

        private bool Compare(int cmp)
        {
            switch (FilterType)
            {
                case FilterType.NotEquals: return cmp != 0;
                case FilterType.LessThan: return cmp < 0;
                case FilterType.LessThanOrEqual: return cmp <= 0;
                case FilterType.GreaterThan: return cmp > 0;
                case FilterType.GreaterThanOrEqual: return cmp >= 0;
                default: return cmp == 0;
            }
        }
    }

    /// <summary>Eintrag einer Zeile des Grids.</summary>
    public class NodeEntry
    {
    }

    /// <summary>Datensatz einer Zeile; IsExpanded, wenn seine Detailansicht aufgeklappt ist.</summary>
    public class RecordEntry : NodeEntry
    {
        private readonly object data;

        public RecordEntry(object data, bool isExpanded)
        {
            this.data = data;
            IsExpanded = isExpanded;
        }

        public object Data
        {
            get { return data; }
        }

        public bool IsExpanded { get; internal set; }
    }
}

namespace Syncfusion.Data.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Führt die Aktion für jedes Element aus.</summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in new List<T>(source))
                action(item);
        }
    }
}
