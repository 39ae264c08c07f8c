/*
 * Reads and writes one table of a SQLite database through a lazily created SQLiteDataAdapter, with
 * subclasses supplying the select text and the other commands. The adapter and select command are
 * built on first access. Setting Connection or Transaction copies the value onto whichever
 * commands exist, which also forces the adapter to be created. Fill binds the select command, can
 * clear the table first, loads the rows, then calls a constraint hook. The Update overloads pass
 * changed rows, a table or a data set to the adapter.
 */
using System.Data;
using System.Data.SQLite;
using System.ComponentModel;
using System.ComponentModel.Design;
using de.allalia.Framework.Database.DataSetTemplate.Sql;

namespace de.allalia.Framework.Database.DataSetTemplate.Sqlite
{
    /// <summary>
    ///     Represents the connection and commands used to retrieve and save data.
    /// </summary>
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [DataObject(true)]
    [HelpKeyword("vs.data.TableAdapter")]
    public abstract class SqliteAbstractTableAdapter : Component
    {
        /// <summary>
        /// Set to true by the constructor, so Fill replaces a table's rows unless a caller turns
        /// this off.
        /// </summary>
        private bool _clearBeforeFill;
        private SQLiteDataAdapter _adapter;
        private SQLiteConnection _connection;
        private SQLiteTransaction _transaction;
        private SQLiteCommand _selectCommand;

        /// <summary>
        /// Called right after the adapter is created; commands it puts on the adapter get later
        /// Connection and Transaction values from the setters.
        /// </summary>
        protected abstract void InitCommands();
        protected abstract string GetSelectStatement();

        public SqliteAbstractTableAdapter()
        {
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill
        {
            get { return _clearBeforeFill; }
            set { _clearBeforeFill = value; }
        }

        /// <summary>
        ///     Gets the data adapter used by this table adapter.
        /// </summary>
        protected internal SQLiteDataAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                {
                    // _adapter is assigned before InitCommands runs, so a subclass that reads
                    // Adapter inside InitCommands gets the new instance instead of recursing.
                    InitAdapter();
                }
                return _adapter;
            }
        }

        /// <summary>
        ///     Gets or sets the connection used to retrieve data.
        /// </summary>
        public virtual SQLiteConnection Connection
        {
            get { return _connection; }
            set
            {
                // The field is stored before SelectCommand is read, so a select command first
                // created by that read already uses the new connection.
                _connection = value;
                if (SelectCommand != null)
                    SelectCommand.Connection = value;
                if (Adapter.InsertCommand != null)
                    Adapter.InsertCommand.Connection = value;
                if (Adapter.DeleteCommand != null)
                    Adapter.DeleteCommand.Connection = value;
                if (Adapter.UpdateCommand != null)
                    Adapter.UpdateCommand.Connection = value;
            }
        }

        public SQLiteTransaction Transaction
        {
            get { return _transaction; }
            set
            {
                _transaction = value;
                if (SelectCommand != null)
                    SelectCommand.Transaction = _transaction;
                if (Adapter != null && Adapter.DeleteCommand != null)
                    Adapter.DeleteCommand.Transaction = _transaction;
                if (Adapter != null && Adapter.InsertCommand != null)
                    Adapter.InsertCommand.Transaction = _transaction;
                if (Adapter != null && Adapter.UpdateCommand != null)
                    Adapter.UpdateCommand.Transaction = _transaction;
            }
        }



        /// <summary>
        ///     Gets the command used to select records.
        /// </summary>
        protected SQLiteCommand SelectCommand
        {
            get
            {
                if (_selectCommand == null)
                {
                    InitSelectCommand();
                }
                return _selectCommand;
            }
        }

        private void InitAdapter()
        {
            _adapter = new SQLiteDataAdapter();
            InitCommands();
        }

        /// <summary>
        /// Disposes any earlier command and reads GetSelectStatement again, so calling this again
        /// picks up changed select text; the new command takes Connection but not Transaction.
        /// </summary>
        protected void InitSelectCommand()
        {
            if (_selectCommand != null)
            {
                _selectCommand.Dispose();
                _selectCommand = null;
            }
            _selectCommand = new SQLiteCommand()
            {
                Connection = Connection,
                CommandText = GetSelectStatement(),
                CommandType = CommandType.Text
            };
        }

        public virtual int Fill(AbstractDataTable dataTable)
        {
            // Assigned on every fill so the adapter always uses the current, possibly rebuilt,
            // select command.
            Adapter.SelectCommand = SelectCommand;
            if (ClearBeforeFill)
            {
                // When ClearBeforeFill is false, fetched rows are added to those already in the
                // table.
                dataTable.Clear();
            }
            var d = Adapter.Fill(dataTable);
            // Runs only after the rows are loaded; the default does nothing.
            AddContraints(dataTable);
            return d;
        }

        protected virtual void AddContraints(AbstractDataTable dataTable)
        {
        }

        public virtual int Update(AbstractDataTable dataTable)
        {
            return Adapter.Update(dataTable);
        }

        public virtual int Update(AbstractDataSet dataSet)
        {
            // Only the data set table named by GetStaticTableName is written.
            return Adapter.Update(dataSet, dataSet.GetStaticTableName());
        }

        public virtual int Update(DataRow dataRow)
        {
            return Adapter.Update(new[] { dataRow });
        }

        public virtual int Update(DataRow[] dataRows)
        {
            return Adapter.Update(dataRows);
        }
    }
}
