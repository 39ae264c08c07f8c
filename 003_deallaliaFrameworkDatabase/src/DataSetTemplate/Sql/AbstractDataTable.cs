using System;
using System.Data;

namespace de.allalia.Framework.Database.DataSetTemplate.Sql
{
    /// <summary>
    ///     Base of the typed tables: the table is named by GetStaticTableName, its columns are built
    ///     by InitColumns and its rows are of the type GetRowType names.
    /// </summary>
    [Serializable]
    public abstract class AbstractDataTable : DataTable
    {
        protected AbstractDataTable()
        {
            TableName = GetStaticTableName();
            BeginInit();
            InitColumns();
            EndInit();
        }

        /// <summary>
        ///     Name of the table in the data set.
        /// </summary>
        protected abstract string GetStaticTableName();

        /// <summary>
        ///     Creates the columns of a new table.
        /// </summary>
        protected abstract void InitColumns();

        /// <summary>
        ///     Rebinds the typed column fields to the columns the table already holds.
        /// </summary>
        public abstract void InitColumnsFromBase();

        protected abstract override Type GetRowType();

        /// <summary>
        ///     Adds a row to the table and returns it.
        /// </summary>
        public abstract AbstractRow AddRow(params object[] values);
    }
}
