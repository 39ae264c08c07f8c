using System.Data;

namespace de.allalia.Framework.Database.DataSetTemplate.Sql
{
    /// <summary>
    ///     Base of the typed rows of an <see cref="AbstractDataTable" />.
    /// </summary>
    public abstract class AbstractRow : DataRow
    {
        protected AbstractRow(DataRowBuilder rb) : base(rb)
        {
        }

        /// <summary>
        ///     The typed table the row belongs to.
        /// </summary>
        protected AbstractDataTable NamedTable => (AbstractDataTable)Table;
    }
}
