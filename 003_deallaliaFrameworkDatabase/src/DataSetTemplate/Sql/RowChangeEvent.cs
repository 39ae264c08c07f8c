using System;
using System.Data;

namespace de.allalia.Framework.Database.DataSetTemplate.Sql
{
    /// <summary>
    ///     Represents the event data for the RowChanged, RowChanging, RowDeleted, RowDeleting, ColumnChanged,
    ///     and ColumnChanging events.
    /// </summary>
    public class RowChangeEvent : EventArgs
    {
        /// <summary>
        /// Both fields are set only in the constructor, so the row and action reported to handlers
        /// stay fixed for the life of the event.
        /// </summary>
        private readonly AbstractRow eventRow;
        private readonly DataRowAction eventAction;

        /// <summary>
        ///     Initializes a new instance of the <see cref="RowChangeEvent" /> class with the specified <see cref="AbstractRow" />
        ///     and <see cref="DataRowAction" /> parameters.
        /// </summary>
        /// <param name="row">The <see cref="AbstractRow" /> upon which an action occurred.</param>
        /// <param name="action">One of the <see cref="DataRowAction" /> values, specifying an action on the row.</param>
        public RowChangeEvent(AbstractRow row, DataRowAction action)
        {
            // The row is stored as given; a null row is not rejected here and reaches handlers as
            // a null Row.
            eventRow = row;
            eventAction = action;
        }

        /// <summary>
        ///     Gets the <see cref="AbstractRow" /> on which a row changing event occurred.
        /// </summary>
        public AbstractRow Row => eventRow;

        /// <summary>
        ///     Gets the action that occurred on the row.
        /// </summary>
        public DataRowAction Action => eventAction;
    }

    /// <summary>
    ///     Represents the method that will handle the <see cref="AbstractRow.RowChanged" />,
    ///     <see cref="AbstractRow.RowChanging" /> event of a <see cref="AbstractRow" />.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="RowChangeEvent" /> that contains the event data.</param>
    public delegate void RowChangeEventHandler(object sender, RowChangeEvent e);
}
