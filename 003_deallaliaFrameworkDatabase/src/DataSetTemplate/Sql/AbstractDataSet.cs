using System.ComponentModel;
using System.Data;

namespace de.allalia.Framework.Database.DataSetTemplate.Sql
{
    /// <summary>
    ///     Base of the typed data sets: a derived set builds its tables in InitDataSet and rebinds its
    ///     typed table fields in InitTableFromBase whenever the base class replaced the tables.
    /// </summary>
    [DesignerCategory("code")]
    public abstract class AbstractDataSet : DataSet
    {
        /// <summary>
        ///     Name of the set's table as the adapter writes it (see SqliteAbstractTableAdapter.Update).
        /// </summary>
        protected internal abstract string GetStaticTableName();

        /// <summary>
        ///     Rebinds the typed table fields to the tables held by the base class.
        /// </summary>
        protected abstract void InitTableFromBase();

        /// <summary>
        ///     Builds the schema of a new set (name, tables, constraints).
        /// </summary>
        protected abstract void InitDataSet();

        protected AbstractDataSet()
        {
            BeginInit();
            InitDataSet();
            base.Tables.CollectionChanged += SchemaChanged;
            EndInit();
        }

        public override DataSet Clone()
        {
            AbstractDataSet cln = (AbstractDataSet)base.Clone();
            cln.InitTableFromBase();
            return cln;
        }

        private void SchemaChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                InitTableFromBase();
            }
        }
    }
}
