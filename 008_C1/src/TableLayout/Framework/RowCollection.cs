/*
 * Keeps the rows of a TableLayout2 in a typed list. The indexer casts base entries to Row, AddRow
 * appends through the base Add, and AddNewRow appends an empty Row. TableLayout2 also installs
 * this list as its child list.
 */
namespace TableLayout.Framework
{
    #region RowCollection

    internal class RowCollection : ItemList
    {
        public RowCollection(TableLayout2 container)
            : base(container)
        {
        }

        public TableLayout2 Owner
        {
            get
            {
                return (TableLayout2)GetOwner();
            }
        }

        public new Row this[int index]
        {
            get
            {
                return (Row)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        public int AddRow(Row line)
        {
            return base.Add(line);
        }

        #region other
        /// <summary>
        /// Appends a new item to the collection.
        /// </summary>
        /// <returns>The index of the newly added item.</returns>
        public int AddNewRow()
        {
            return AddRow(new Row());
        }

        #endregion
    }

    #endregion
}
