// Stand-in for Syncfusion.WinForms.DataGrid (Syncfusion Essential Studio WinForms SfDataGrid):
// written from the program's callers, over a WinForms DataGridView in virtual mode. It binds to
// a list or DataTable, shows the defined columns (or generates them), filters through its
// filter row (one text box per column; FilterChanging may change or cancel the predicates,
// FilterChanged follows), sorts on a header click (ascending, descending, and with tri-state
// sorting back to unsorted), formats cells through the column's format provider and raises
// QueryRowStyle, QueryCellStyle, DrawCell, CellClick, CellDoubleClick and SelectionChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Data;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;

namespace Syncfusion.WinForms.DataGrid.Enums
{
    public enum AutoSizeColumnsMode
    {
        None,
        AllCells,
        AllCellsExceptHeader,
        ColumnHeader,
        Fill
    }

    public enum EditMode
    {
        Default,
        SingleClick
    }

    public enum RowPosition
    {
        None,
        Top,
        FixedTop,
        Bottom,
        FixedBottom
    }

    public enum NavigationMode
    {
        Cell,
        Row
    }

    public enum GridSelectionMode
    {
        None,
        Single,
        Multiple,
        Extended
    }

    public enum FilterRowCondition
    {
        Equals,
        NotEquals,
        BeginsWith,
        EndsWith,
        Contains
    }

    public enum EditorSelectionBehavior
    {
        Default,
        SelectAll,
        MouseHover
    }

    public enum RowType
    {
        HeaderRow,
        FilterRow,
        DefaultRow
    }

    public enum ColumnType
    {
        TextBox,
        Numeric,
        DateTime,
        CheckBox,
        UnBoundCheckBox,
        CheckBoxSelector
    }
}

namespace Syncfusion.WinForms.DataGrid
{
    /// <summary>Schriftangaben eines Zellstils.</summary>
    public class GridFontInfo
    {
        public bool Bold { get; set; }
    }

    /// <summary>Stil einer Zelle oder Zeile.</summary>
    public class CellStyleInfo
    {
        private readonly GridFontInfo font = new GridFontInfo();

        public Color BackColor { get; set; }

        public Color TextColor { get; set; }

        public GridFontInfo Font
        {
            get { return font; }
        }

        public HorizontalAlignment HorizontalAlignment { get; set; }
    }

    public class GridHeaderCellStyle
    {
        public Color FilterIconColor { get; set; }
    }

    /// <summary>Formatiert Zellwerte einer Spalte (FormatProvider).</summary>
    public interface IDataGridFormatProvider : IFormatProvider, ICustomFormatter
    {
        object Format(string format, GridColumnBase gridColumn, object record, object value);
    }

    public abstract class GridColumnBase
    {
        internal SfDataGrid Owner;
        internal DataGridViewColumn ViewColumn;
        private string headerText;
        private bool visible = true;
        private double width = double.NaN;
        private ObservableCollection<FilterPredicate> filterPredicates = new ObservableCollection<FilterPredicate>();

        public string MappingName { get; set; }

        public string HeaderText
        {
            get { return headerText ?? MappingName; }
            set
            {
                headerText = value;
                if (ViewColumn != null)
                    ViewColumn.HeaderText = HeaderText;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (ViewColumn != null)
                    ViewColumn.Visible = value;
                if (Owner != null)
                    Owner.LayoutFilterRow();
            }
        }

        public double Width
        {
            get { return ViewColumn != null ? ViewColumn.Width : width; }
            set
            {
                width = value;
                if (ViewColumn != null && !double.IsNaN(value))
                    ViewColumn.Width = Math.Max(ViewColumn.MinimumWidth, (int)value);
            }
        }

        public double MinimumWidth { get; set; }

        public AutoSizeColumnsMode AutoSizeColumnsMode { get; set; }

        internal bool? AllowEditingValue;

        public bool AllowEditing
        {
            get { return AllowEditingValue ?? (Owner != null && Owner.AllowEditing); }
            set
            {
                AllowEditingValue = value;
                if (Owner != null)
                    Owner.ApplyEditing();
            }
        }

        public bool AllowGrouping { get; set; }

        public bool AllowResizing { get; set; }

        public bool AllowSorting { get; set; } = true;

        public bool AllowFiltering { get; set; } = true;

        public bool AllowBlankFilters { get; set; } = true;

        public bool ShowFilterRowOptions { get; set; }

        /// <summary>
        /// Ignored here: the filter row refilters on every keystroke, as if this were always true,
        /// whereas in SfDataGrid a false value applies the filter only when editing of the filter
        /// cell ends.
        /// </summary>
        public bool ImmediateUpdateColumnFilter { get; set; }

        /// <summary>
        /// Ignored here: the filter row always uses a plain text box, while SfDataGrid picks the
        /// filter row editor, such as a numeric or combo box editor, from this value.
        /// </summary>
        public string FilterRowEditorType { get; set; }

        public FilterRowCondition FilterRowCondition { get; set; } = FilterRowCondition.Equals;

        /// <summary>Bedingungen, die die Zeilen dieser Spalte filtern.</summary>
        public ObservableCollection<FilterPredicate> FilterPredicates
        {
            // Adding to or removing from this collection does not refilter the rows here; the
            // change takes effect at the next RefreshView, such as after a filter-row edit, a sort
            // or a new DataSource, whereas SfDataGrid refilters as soon as the collection changes.
            // Typing in the filter row swaps in a new collection object.
            get { return filterPredicates; }
        }

        public IDataGridFormatProvider FormatProvider { get; set; }

        public CellStyleInfo CellStyle { get; } = new CellStyleInfo();

        public GridHeaderCellStyle HeaderStyle { get; } = new GridHeaderCellStyle();

        internal double InitialWidth
        {
            get { return width; }
        }

        internal virtual ColumnType Kind
        {
            get { return ColumnType.TextBox; }
        }

        internal virtual string DisplayFormat
        {
            get { return null; }
        }

        internal void SetPredicates(IEnumerable<FilterPredicate> predicates)
        {
            filterPredicates = new ObservableCollection<FilterPredicate>(predicates);
        }
    }

    public class GridColumn : GridColumnBase
    {
    }

    public class GridTextColumn : GridColumn
    {
    }

    public class GridNumericColumn : GridColumn
    {
        public string Format { get; set; }

        public double MinValue { get; set; } = double.MinValue;

        internal override ColumnType Kind
        {
            get { return ColumnType.Numeric; }
        }

        internal override string DisplayFormat
        {
            get { return Format; }
        }
    }

    public class GridDateTimeColumn : GridColumn
    {
        public string Format { get; set; }

        public DateTime MaxDateTime { get; set; } = DateTime.MaxValue;

        internal override ColumnType Kind
        {
            get { return ColumnType.DateTime; }
        }

        internal override string DisplayFormat
        {
            get { return Format; }
        }
    }

    public class GridCheckBoxColumn : GridColumn
    {
        internal override ColumnType Kind
        {
            get
            {
                // Eine Spalte ohne passende Eigenschaft im Datensatz ist ungebunden.
                if (Owner != null && Owner.FindProperty(MappingName) == null)
                    return ColumnType.UnBoundCheckBox;
                return ColumnType.CheckBox;
            }
        }
    }

    /// <summary>Kontrollkästchen je Zeile, das die Zeilenauswahl zeigt und setzt.</summary>
    public class GridCheckBoxSelectorColumn : GridColumn
    {
        /// <summary>
        /// AllowCheckBoxOnHeader and CheckBoxSize are never read here, so no select-all check box
        /// appears in the header; SfDataGrid draws one there when AllowCheckBoxOnHeader is set.
        /// </summary>
        public bool AllowCheckBoxOnHeader { get; set; }

        public Size CheckBoxSize { get; set; }

        internal override ColumnType Kind
        {
            get { return ColumnType.CheckBoxSelector; }
        }
    }

    /// <summary>Spaltenliste des Grids, auch über MappingName ansprechbar.</summary>
    public class Columns : Collection<GridColumn>
    {
        private readonly SfDataGrid owner;

        internal Columns(SfDataGrid owner)
        {
            this.owner = owner;
        }

        public GridColumn this[string mappingName]
        {
            get
            {
                foreach (GridColumn column in this)
                    if (column.MappingName == mappingName)
                        return column;
                return null;
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            owner.RebuildColumns();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.RebuildColumns();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            base.SetItem(index, item);
            owner.RebuildColumns();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.RebuildColumns();
        }
    }

    /// <summary>Detailansicht: Grid für die Unterliste in der Eigenschaft RelationalColumn.</summary>
    public class GridViewDefinition
    {
        public SfDataGrid DataGrid { get; set; }

        public string RelationalColumn { get; set; }
    }

    /// <summary>Zeile des Grids: Datensatz und Zeilenindex.</summary>
    public class DataRowBase
    {
        internal DataRowBase(object rowData, int rowIndex)
        {
            RowData = rowData;
            RowIndex = rowIndex;
        }

        public object RowData { get; private set; }

        public int RowIndex { get; private set; }
    }

    /// <summary>Spalte einer Zelle: Spalte, Spaltenindex und Art.</summary>
    public class DataColumnBase
    {
        internal DataColumnBase(GridColumn column, int columnIndex)
        {
            GridColumn = column;
            ColumnIndex = columnIndex;
        }

        public GridColumn GridColumn { get; private set; }

        public int ColumnIndex { get; private set; }

        public ColumnType ColumnType
        {
            get { return GridColumn == null ? ColumnType.TextBox : GridColumn.Kind; }
        }
    }

    public static class DataGridIndexResolver
    {
        /// <summary>Datensatz der Zeile mit dem Zeilenindex (wie DataRow.RowIndex), sonst null.</summary>
        public static NodeEntry GetRecordEntryAtRowIndex(SfDataGrid dataGrid, int rowIndex)
        {
            int record = rowIndex - dataGrid.FirstRecordRowIndex;
            if (record < 0 || record >= dataGrid.View.Count)
                return null;
            object item = dataGrid.View[record];
            return new RecordEntry(item, dataGrid.IsExpanded(item));
        }
    }

    /// <summary>
    /// Datengrid über einem DataGridView (virtueller Modus): die angezeigten Datensätze sind die
    /// gefilterten und sortierten Einträge der Datenquelle.
    /// </summary>
    public class SfDataGrid : UserControl, ISupportInitialize
    {
        private readonly DataGridView view;
        private readonly Panel filterPanel;
        private readonly Panel detailsPanel;
        private readonly Columns columns;
        private readonly Dictionary<GridColumnBase, TextBox> filterBoxes = new Dictionary<GridColumnBase, TextBox>();
        private readonly List<GridViewDefinition> detailsViewDefinitions = new List<GridViewDefinition>();
        private readonly HashSet<object> expanded = new HashSet<object>();
        private object dataSource;
        private IList sourceList = new object[0];
        private PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
        private List<object> records = new List<object>();
        private List<object> selection = new List<object>();
        private GridColumn sortColumn;
        private ListSortDirection? sortDirection;
        private bool allowEditing = true;
        private RowPosition filterRowPosition = RowPosition.None;
        private bool autoGenerateColumns = true;
        private bool generated;
        private bool initializing;
        private GridSelectionMode selectionMode = GridSelectionMode.Single;
        private NavigationMode navigationMode = NavigationMode.Cell;
        private AutoSizeColumnsMode autoSizeColumnsMode = AutoSizeColumnsMode.None;
        private bool rebuilding;

        public event QueryRowStyleEventHandler QueryRowStyle;

        public event QueryCellStyleEventHandler QueryCellStyle;

        public event FilterChangingEventHandler FilterChanging;

        public event FilterChangedEventHandler FilterChanged;

        public event DrawCellEventHandler DrawCell;

        public event SelectionChangedEventHandler SelectionChanged;

        public event CellClickEventHandler CellClick;

        public event CellClickEventHandler CellDoubleClick;

        public SfDataGrid()
        {
            columns = new Columns(this);
            view = new DataGridView();
            view.Dock = DockStyle.Fill;
            view.VirtualMode = true;
            view.AutoGenerateColumns = false;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.RowHeadersWidth = 24;
            view.CellValueNeeded += View_CellValueNeeded;
            view.CellValuePushed += View_CellValuePushed;
            view.CellFormatting += View_CellFormatting;
            view.CellPainting += View_CellPainting;
            view.CellMouseClick += View_CellMouseClick;
            view.CellMouseDoubleClick += View_CellMouseDoubleClick;
            view.CellBeginEdit += View_CellBeginEdit;
            view.SelectionChanged += View_SelectionChanged;
            view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
            view.ColumnWidthChanged += (s, e) => LayoutFilterRow();
            view.Scroll += (s, e) => LayoutFilterRow();
            view.RowPostPaint += View_RowPostPaint;

            filterPanel = new Panel();
            filterPanel.Height = 22;
            filterPanel.Visible = false;

            detailsPanel = new Panel();
            detailsPanel.Dock = DockStyle.Bottom;
            detailsPanel.Visible = false;

            Controls.Add(view);
            Controls.Add(filterPanel);
            Controls.Add(detailsPanel);
        }

        internal DataGridView GridView
        {
            get { return view; }
        }

        internal List<object> View
        {
            get { return records; }
        }

        /// <summary>Zeilenindex des ersten Datensatzes: nach der Kopfzeile und einer oberen Filterzeile.</summary>
        internal int FirstRecordRowIndex
        {
            get { return 1 + (FilterRowOnTop ? 1 : 0); }
        }

        private bool FilterRowOnTop
        {
            get { return filterRowPosition == RowPosition.Top || filterRowPosition == RowPosition.FixedTop; }
        }

        internal bool IsExpanded(object item)
        {
            return item != null && expanded.Contains(item);
        }

        #region Properties

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Bind();
            }
        }

        public Columns Columns
        {
            get { return columns; }
        }

        public bool AutoGenerateColumns
        {
            get { return autoGenerateColumns; }
            set
            {
                autoGenerateColumns = value;
                Bind();
            }
        }

        public bool AllowEditing
        {
            get { return allowEditing; }
            set
            {
                allowEditing = value;
                ApplyEditing();
            }
        }

        /// <summary>
        /// Stored but never read: rows are never grouped here, while SfDataGrid lets the user group
        /// records by column when this is set.
        /// </summary>
        public bool AllowGrouping { get; set; }

        public bool AllowSorting { get; set; } = true;

        public bool AllowTriStateSorting { get; set; }

        public bool AllowResizingColumns
        {
            get { return view.AllowUserToResizeColumns; }
            set { view.AllowUserToResizeColumns = value; }
        }

        public AutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return autoSizeColumnsMode; }
            set
            {
                autoSizeColumnsMode = value;
                ApplyAutoSize();
            }
        }

        public int RowHeight
        {
            get { return view.RowTemplate.Height; }
            set
            {
                view.RowTemplate.Height = value;
                filterPanel.Height = value;
                RefreshView();
            }
        }

        public int HeaderRowHeight
        {
            get { return view.ColumnHeadersHeight; }
            set { view.ColumnHeadersHeight = value; }
        }

        /// <summary>
        /// Stored but never read here; SfDataGrid uses it as the height of the preview rows shown
        /// under records.
        /// </summary>
        public int PreviewRowHeight { get; set; }

        public RowPosition FilterRowPosition
        {
            get { return filterRowPosition; }
            set
            {
                filterRowPosition = value;
                filterPanel.Visible = value != RowPosition.None;
                // Top and FixedTop, like Bottom and FixedBottom, behave alike here: the filter
                // boxes sit in a panel outside the scrolling rows, whereas in SfDataGrid only the
                // fixed positions keep the filter row from scrolling with the records.
                filterPanel.Dock = FilterRowOnTop ? DockStyle.Top : DockStyle.Bottom;
                LayoutFilterRow();
            }
        }

        public NavigationMode NavigationMode
        {
            get { return navigationMode; }
            set
            {
                navigationMode = value;
                view.SelectionMode = value == NavigationMode.Row ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            }
        }

        public EditMode EditMode
        {
            get { return view.EditMode == DataGridViewEditMode.EditOnEnter ? EditMode.SingleClick : EditMode.Default; }
            set { view.EditMode = value == EditMode.SingleClick ? DataGridViewEditMode.EditOnEnter : DataGridViewEditMode.EditOnKeystrokeOrF2; }
        }

        public GridSelectionMode SelectionMode
        {
            get { return selectionMode; }
            set
            {
                selectionMode = value;
                // None and Single both allow one selected row here, and Multiple behaves like
                // Extended with Ctrl or Shift clicks; in SfDataGrid None allows no selection and
                // Multiple toggles a row with a plain click.
                view.MultiSelect = value == GridSelectionMode.Multiple || value == GridSelectionMode.Extended;
            }
        }

        /// <summary>
        /// Stored but never read; edit boxes behave as DataGridView's do, whereas SfDataGrid uses
        /// this to decide whether the editor's text is selected when editing starts.
        /// </summary>
        public EditorSelectionBehavior EditorSelectionBehavior { get; set; }

        public List<GridViewDefinition> DetailsViewDefinitions
        {
            get { return detailsViewDefinitions; }
        }

        public ContextMenuStrip RecordContextMenu
        {
            get { return view.ContextMenuStrip; }
            // The menu is attached to the whole inner view, so it also opens over header cells and
            // empty space; SfDataGrid opens RecordContextMenu only over record rows.
            set { view.ContextMenuStrip = value; }
        }

        /// <summary>
        /// Zeilen des Grids: Kopfzeile, Filterzeile (falls gezeigt), die Datensätze und je
        /// Datensatz eine Detailzeile je Detailansicht.
        /// </summary>
        public int RowCount
        {
            get
            {
                return 1 + (filterRowPosition != RowPosition.None ? 1 : 0)
                    + records.Count * (1 + detailsViewDefinitions.Count);
            }
        }

        public object SelectedItem
        {
            get
            {
                List<object> selected = CurrentSelection();
                if (selected.Count > 0)
                    return selected[0];
                if (view.CurrentCell != null && view.CurrentCell.RowIndex >= 0 && view.CurrentCell.RowIndex < records.Count)
                    return records[view.CurrentCell.RowIndex];
                return null;
            }
            set
            {
                SelectedItems = new ObservableCollection<object>(value == null ? new object[0] : new[] { value });
            }
        }

        public ObservableCollection<object> SelectedItems
        {
            // Each call returns a new collection, so adding to or removing from it changes
            // nothing; SfDataGrid's SelectedItems is the live selection, where adding an item
            // selects its row.
            get { return new ObservableCollection<object>(CurrentSelection()); }
            set
            {
                HashSet<object> wanted = new HashSet<object>(value ?? new ObservableCollection<object>());
                view.ClearSelection();
                for (int i = 0; i < records.Count; i++)
                    if (wanted.Contains(records[i]))
                        view.Rows[i].Selected = true;
            }
        }

        public void SelectAll()
        {
            view.SelectAll();
        }

        public void ClearSelection()
        {
            view.ClearSelection();
        }

        #endregion

        #region Binding and columns

        /// <summary>Liest die Einträge der Datenquelle (Liste, DataTable/DataView) neu ein.</summary>
        private void Bind()
        {
            IList list = null;
            if (dataSource is IListSource)
                list = ((IListSource)dataSource).GetList();
            else if (dataSource is IList)
                list = (IList)dataSource;
            else if (dataSource is IEnumerable)
            {
                List<object> items = new List<object>();
                foreach (object item in (IEnumerable)dataSource)
                    items.Add(item);
                list = items;
            }
            sourceList = list ?? new object[0];
            properties = dataSource == null ? new PropertyDescriptorCollection(null) : ListBindingHelper.GetListItemProperties(sourceList);
            expanded.Clear();
            detailsPanel.Visible = false;

            if (autoGenerateColumns && !generated && dataSource != null && columns.Count == 0)
            {
                generated = true;
                foreach (PropertyDescriptor property in properties)
                {
                    // DateTime properties get a text column here, while SfDataGrid's automatic
                    // generation creates a GridDateTimeColumn for them.
                    GridColumn column = property.PropertyType == typeof(bool) ? new GridCheckBoxColumn()
                        : (IsNumeric(property.PropertyType) ? (GridColumn)new GridNumericColumn() : new GridTextColumn());
                    column.MappingName = property.Name;
                    columns.Add(column);
                }
            }
            RefreshView();
        }

        private static bool IsNumeric(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(double)
                || type == typeof(float) || type == typeof(decimal);
        }

        internal PropertyDescriptor FindProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            return properties.Find(name, true);
        }

        internal object GetValue(object record, GridColumnBase column)
        {
            PropertyDescriptor property = FindProperty(column.MappingName);
            return property == null || record == null ? null : property.GetValue(record);
        }

        internal void RebuildColumns()
        {
            if (rebuilding)
                return;
            rebuilding = true;
            try
            {
                foreach (TextBox box in filterBoxes.Values)
                {
                    filterPanel.Controls.Remove(box);
                    box.Dispose();
                }
                filterBoxes.Clear();
                view.Columns.Clear();
                foreach (GridColumn column in columns)
                {
                    column.Owner = this;
                    DataGridViewColumn viewColumn;
                    if (column is GridCheckBoxColumn || column is GridCheckBoxSelectorColumn)
                        viewColumn = new DataGridViewCheckBoxColumn();
                    else
                        viewColumn = new DataGridViewTextBoxColumn();
                    viewColumn.Name = column.MappingName ?? string.Empty;
                    viewColumn.HeaderText = column.HeaderText;
                    viewColumn.Visible = column.Visible;
                    viewColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    viewColumn.MinimumWidth = Math.Max(2, (int)column.MinimumWidth);
                    if (!double.IsNaN(column.InitialWidth))
                        viewColumn.Width = Math.Max(viewColumn.MinimumWidth, (int)column.InitialWidth);
                    // Of the column's CellStyle only bold and alignment reach the cells; its
                    // BackColor and TextColor are not applied here, while SfDataGrid uses them for
                    // every cell of the column.
                    if (column.CellStyle.Font.Bold)
                        viewColumn.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                    switch (column.CellStyle.HorizontalAlignment)
                    {
                        case HorizontalAlignment.Center:
                            viewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;
                        case HorizontalAlignment.Right:
                            viewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                    }
                    column.ViewColumn = viewColumn;
                    view.Columns.Add(viewColumn);
                }
                ApplyEditing();
                ApplyAutoSize();
            }
            finally
            {
                rebuilding = false;
            }
            LayoutFilterRow();
        }

        internal void ApplyEditing()
        {
            foreach (GridColumn column in columns)
                if (column.ViewColumn != null)
                    column.ViewColumn.ReadOnly = !(column is GridCheckBoxSelectorColumn) && !column.AllowEditing;
        }

        private void ApplyAutoSize()
        {
            foreach (GridColumn column in columns)
            {
                if (column.ViewColumn == null)
                    continue;
                AutoSizeColumnsMode mode = column.AutoSizeColumnsMode != AutoSizeColumnsMode.None ? column.AutoSizeColumnsMode : autoSizeColumnsMode;
                // AllCellsExceptHeader matches no case, so such columns keep their width;
                // SfDataGrid sizes them to their cell contents without the header text.
                switch (mode)
                {
                    case AutoSizeColumnsMode.Fill:
                        column.ViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                    case AutoSizeColumnsMode.AllCells:
                        if (double.IsNaN(column.InitialWidth))
                            column.ViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        break;
                    case AutoSizeColumnsMode.ColumnHeader:
                        column.ViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                        break;
                }
            }
        }

        /// <summary>Wendet Filter und Sortierung auf die Einträge an und zeigt das Ergebnis.</summary>
        internal void RefreshView()
        {
            List<object> result = new List<object>();
            foreach (object item in sourceList)
                if (PassesFilters(item))
                    result.Add(item);

            if (sortColumn != null && sortDirection.HasValue)
            {
                GridColumn column = sortColumn;
                int factor = sortDirection.Value == ListSortDirection.Ascending ? 1 : -1;
                List<KeyValuePair<int, object>> indexed = new List<KeyValuePair<int, object>>();
                for (int i = 0; i < result.Count; i++)
                    indexed.Add(new KeyValuePair<int, object>(i, result[i]));
                indexed.Sort((a, b) =>
                {
                    int cmp = CompareValues(GetValue(a.Value, column), GetValue(b.Value, column));
                    return cmp != 0 ? factor * cmp : a.Key.CompareTo(b.Key);
                });
                result = indexed.ConvertAll(pair => pair.Value);
            }

            // Die Auswahl bleibt an den Datensätzen, nicht an den Zeilennummern.
            List<object> selected = initializing ? new List<object>() : CurrentSelection();
            records = result;
            if (!initializing)
            {
                view.RowCount = 0;
                view.RowCount = records.Count;
                if (selected.Count > 0)
                {
                    view.ClearSelection();
                    foreach (object item in selected)
                    {
                        int row = records.IndexOf(item);
                        if (row >= 0)
                            view.Rows[row].Selected = true;
                    }
                }
                view.Invalidate();
            }
        }

        private static int CompareValues(object a, object b)
        {
            bool aNull = a == null || a == DBNull.Value;
            bool bNull = b == null || b == DBNull.Value;
            if (aNull || bNull)
                return aNull == bNull ? 0 : (aNull ? -1 : 1);
            if (a is IComparable && a.GetType() == b.GetType())
                return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        private bool PassesFilters(object item)
        {
            foreach (GridColumn column in columns)
            {
                if (column.FilterPredicates.Count == 0)
                    continue;
                object value = GetValue(item, column);
                bool any = false;
                bool hasValue = false;
                foreach (FilterPredicate predicate in column.FilterPredicates)
                {
                    if (predicate.FilterValue == null)
                        continue;
                    hasValue = true;
                    object compared = predicate.FilterMode == ColumnFilter.DisplayText ? FormatValue(item, column, value) : value;
                    // Within one column a record passes when any predicate with a value matches,
                    // and predicates without a value are skipped; SfDataGrid combines a column's
                    // predicates by each one's PredicateType (And or Or), which this stub's
                    // FilterPredicate lacks.
                    if (predicate.Matches(compared))
                    {
                        any = true;
                        break;
                    }
                }
                if (hasValue && !any)
                    return false;
            }
            return true;
        }

        /// <summary>Anzeigetext eines Zellwerts: über den FormatProvider der Spalte oder ihr Format.</summary>
        private object FormatValue(object record, GridColumnBase column, object value)
        {
            if (value == null || value == DBNull.Value)
                return value;
            if (column.FormatProvider != null)
                return column.FormatProvider.Format(column.DisplayFormat, column, record, value);
            string format = column.DisplayFormat;
            if (!string.IsNullOrEmpty(format) && value is IFormattable)
                return ((IFormattable)value).ToString(format, null);
            return value;
        }

        #endregion

        #region Filter row

        internal void LayoutFilterRow()
        {
            if (!filterPanel.Visible)
                return;
            foreach (GridColumn column in columns)
            {
                if (column.ViewColumn == null || column.ViewColumn.Index < 0)
                    continue;
                TextBox box;
                if (!filterBoxes.TryGetValue(column, out box))
                {
                    box = new TextBox();
                    box.Name = "filter_" + column.MappingName;
                    GridColumn target = column;
                    box.TextChanged += (s, e) => OnFilterTextChanged(target, ((TextBox)s).Text);
                    filterBoxes[column] = box;
                    filterPanel.Controls.Add(box);
                }
                Rectangle cell = view.GetColumnDisplayRectangle(column.ViewColumn.Index, false);
                box.Visible = column.Visible && column.AllowFiltering && cell.Width > 0;
                if (box.Visible)
                    box.SetBounds(cell.X, 0, cell.Width, filterPanel.Height);
            }
        }

        /// <summary>
        /// Text der Filterzeile: neue Bedingung nach FilterRowCondition (oder der vorgegebenen
        /// Bedingung der Spalte), FilterChanging darf sie ändern oder abbrechen.
        /// </summary>
        private void OnFilterTextChanged(GridColumn column, string text)
        {
            List<FilterPredicate> predicates = new List<FilterPredicate>();
            if (text.Length > 0)
            {
                FilterPredicate template = null;
                foreach (FilterPredicate predicate in column.FilterPredicates)
                    if (predicate.FilterValue == null)
                        template = predicate;
                FilterPredicate created = new FilterPredicate();
                if (template != null)
                {
                    created.FilterType = template.FilterType;
                    created.FilterBehavior = template.FilterBehavior;
                    created.FilterMode = template.FilterMode;
                }
                else
                {
                    created.FilterBehavior = FilterBehavior.StringTyped;
                    created.FilterMode = ColumnFilter.DisplayText;
                    switch (column.FilterRowCondition)
                    {
                        case FilterRowCondition.BeginsWith: created.FilterType = FilterType.StartsWith; break;
                        case FilterRowCondition.EndsWith: created.FilterType = FilterType.EndsWith; break;
                        case FilterRowCondition.Contains: created.FilterType = FilterType.Contains; break;
                        case FilterRowCondition.NotEquals: created.FilterType = FilterType.NotEquals; break;
                        default: created.FilterType = FilterType.Equals; break;
                    }
                }
                created.FilterValue = text;
                predicates.Add(created);
            }

            FilterChangingEventArgs changing = new FilterChangingEventArgs(column, predicates);
            if (FilterChanging != null)
                FilterChanging(this, changing);
            if (changing.Cancel)
                return;

            // Vorlagen ohne Wert bleiben stehen, die getippte Bedingung ersetzt die vorige.
            List<FilterPredicate> kept = new List<FilterPredicate>();
            foreach (FilterPredicate predicate in column.FilterPredicates)
                if (predicate.FilterValue == null)
                    kept.Add(predicate);
            kept.AddRange(changing.FilterPredicates);
            column.SetPredicates(kept);
            RefreshView();
            if (FilterChanged != null)
                FilterChanged(this, new FilterChangedEventArgs(column));
        }

        #endregion

        #region Events of the inner view

        private GridColumn ColumnAt(int index)
        {
            if (index < 0)
                return null;
            foreach (GridColumn column in columns)
                if (column.ViewColumn != null && column.ViewColumn.Index == index)
                    return column;
            return null;
        }

        private object RecordAt(int row)
        {
            return row >= 0 && row < records.Count ? records[row] : null;
        }

        private void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            object record = RecordAt(e.RowIndex);
            if (column == null || record == null)
                return;
            if (column is GridCheckBoxSelectorColumn)
                e.Value = view.Rows[e.RowIndex].Selected;
            else
                e.Value = GetValue(record, column);
        }

        private void View_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            object record = RecordAt(e.RowIndex);
            if (column == null || record == null)
                return;
            if (column is GridCheckBoxSelectorColumn)
            {
                view.Rows[e.RowIndex].Selected = e.Value is bool && (bool)e.Value;
                return;
            }
            PropertyDescriptor property = FindProperty(column.MappingName);
            if (property == null || property.IsReadOnly)
                return;
            object value = e.Value;
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value != null && value != DBNull.Value && !type.IsInstanceOfType(value))
                value = Convert.ChangeType(value, type);
            property.SetValue(record, value);
        }

        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            object record = RecordAt(e.RowIndex);
            if (record == null)
                return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            int rowIndex = e.RowIndex + FirstRecordRowIndex;

            if (QueryRowStyle != null)
            {
                // Only record rows raise QueryRowStyle here, always as DefaultRow, once per
                // formatted cell rather than once per row, and only BackColor is taken back;
                // SfDataGrid raises it for header and filter rows too and applies the rest of the
                // style, such as text color and font.
                QueryRowStyleEventArgs rowArgs = new QueryRowStyleEventArgs(rowIndex, RowType.DefaultRow, new CellStyleInfo { BackColor = e.CellStyle.BackColor });
                QueryRowStyle(this, rowArgs);
                e.CellStyle.BackColor = rowArgs.Style.BackColor;
            }

            if (column != null && !(column is GridCheckBoxColumn) && !(column is GridCheckBoxSelectorColumn))
            {
                object formatted = FormatValue(record, column, e.Value);
                e.Value = formatted == null || formatted == DBNull.Value ? string.Empty : Convert.ToString(formatted);
                e.FormattingApplied = true;
            }

            if (QueryCellStyle != null)
            {
                CellStyleInfo style = new CellStyleInfo { BackColor = e.CellStyle.BackColor, TextColor = e.CellStyle.ForeColor };
                QueryCellStyleEventArgs cellArgs = new QueryCellStyleEventArgs(column, e.ColumnIndex,
                    new DataRowBase(record, rowIndex), style, e.Value as string);
                QueryCellStyle(this, cellArgs);
                // Only BackColor, TextColor and the display text come back from the handler; font
                // and alignment set on the style are dropped here, while SfDataGrid applies them
                // to the cell.
                e.CellStyle.BackColor = style.BackColor;
                if (!style.TextColor.IsEmpty)
                    e.CellStyle.ForeColor = style.TextColor;
                if (e.Value is string || e.Value == null)
                {
                    e.Value = cellArgs.DisplayText;
                    e.FormattingApplied = true;
                }
            }
        }

        private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            object record = RecordAt(e.RowIndex);
            if (DrawCell == null || record == null)
                return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            DrawCellEventArgs args = new DrawCellEventArgs(e.Graphics, e.CellBounds, column,
                new DataRowBase(record, e.RowIndex + FirstRecordRowIndex));
            // The default cell is painted before DrawCell runs and args.Handled is never read, so
            // a handler can only draw on top of it; in SfDataGrid a handler that sets Handled
            // replaces the default drawing.
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            DrawCell(this, args);
            e.Handled = true;
        }

        private void View_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
        }

        private CellClickEventArgs ClickArgs(int row, int columnIndex)
        {
            object record = RecordAt(row);
            if (record == null)
                return null;
            return new CellClickEventArgs(new DataColumnBase(ColumnAt(columnIndex), columnIndex),
                new DataRowBase(record, row + FirstRecordRowIndex));
        }

        /// <summary>Ein abgebrochener Klick verwirft die begonnene Bearbeitung der Zelle.</summary>
        private void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 && e.RowIndex >= 0 && detailsViewDefinitions.Count > 0)
            {
                ToggleDetails(e.RowIndex);
                return;
            }
            CellClickEventArgs args = ClickArgs(e.RowIndex, e.ColumnIndex);
            if (args == null || CellClick == null)
                return;
            CellClick(this, args);
            if (args.Cancel && view.IsCurrentCellInEditMode)
                view.CancelEdit();
        }

        private void View_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            CellClickEventArgs args = ClickArgs(e.RowIndex, e.ColumnIndex);
            if (args == null || CellDoubleClick == null)
                return;
            CellDoubleClick(this, args);
            if (args.Cancel && view.IsCurrentCellInEditMode)
                view.CancelEdit();
        }

        /// <summary>Vor dem Bearbeiten einer Zelle: CellClick mit Cancel verhindert das Bearbeiten.</summary>
        private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || !(column is GridCheckBoxColumn) || CellClick == null)
                return;
            CellClickEventArgs args = ClickArgs(e.RowIndex, e.ColumnIndex);
            if (args == null)
                return;
            // A click on a check box cell can raise CellClick both here and again in
            // View_CellMouseClick, so a handler may run twice for one click, whereas SfDataGrid
            // raises CellClick once per click.
            CellClick(this, args);
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// Klappt die Detailansicht eines Datensatzes auf oder zu: das Grid der Detaildefinition
        /// zeigt unter den Zeilen die Unterliste (Eigenschaft RelationalColumn) des Datensatzes.
        /// Es ist immer nur ein Datensatz aufgeklappt.
        /// </summary>
        private void ToggleDetails(int row)
        {
            object record = RecordAt(row);
            if (record == null)
                return;
            // Only one record is expanded at a time, opened by clicking its row header, and its
            // details grid appears in a panel below all rows; SfDataGrid shows details inline
            // under each record and lets several records be expanded at once.
            bool open = !expanded.Contains(record);
            expanded.Clear();
            if (open)
                expanded.Add(record);
            foreach (GridViewDefinition definition in detailsViewDefinitions)
            {
                SfDataGrid details = definition.DataGrid;
                if (details == null)
                    continue;
                PropertyDescriptor property = FindProperty(definition.RelationalColumn);
                bool show = open && property != null;
                if (show && details.Parent != detailsPanel)
                {
                    details.Parent = detailsPanel;
                    details.Dock = DockStyle.Fill;
                }
                details.DataSource = show ? property.GetValue(record) : null;
                details.Visible = show;
            }
            detailsPanel.Height = Math.Max(60, Height / 3);
            detailsPanel.Visible = open;
            view.Invalidate();
        }

        private List<object> CurrentSelection()
        {
            List<object> result = new List<object>();
            List<int> rows = new List<int>();
            foreach (DataGridViewRow row in view.SelectedRows)
                rows.Add(row.Index);
            if (rows.Count == 0)
                foreach (DataGridViewCell cell in view.SelectedCells)
                    if (!rows.Contains(cell.RowIndex))
                        rows.Add(cell.RowIndex);
            rows.Sort();
            foreach (int row in rows)
            {
                object record = RecordAt(row);
                if (record != null)
                    result.Add(record);
            }
            return result;
        }

        private void View_SelectionChanged(object sender, EventArgs e)
        {
            List<object> now = CurrentSelection();
            List<object> added = now.FindAll(item => !selection.Contains(item));
            List<object> removed = selection.FindAll(item => !now.Contains(item));
            selection = now;
            foreach (GridColumn column in columns)
                if (column is GridCheckBoxSelectorColumn && column.ViewColumn != null)
                    view.InvalidateColumn(column.ViewColumn.Index);
            if (SelectionChanged != null && (added.Count > 0 || removed.Count > 0))
                SelectionChanged(this, new SelectionChangedEventArgs(added, removed));
        }

        /// <summary>Sortiert nach der Spalte: aufsteigend, absteigend, mit Tri-State wieder unsortiert.</summary>
        private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || !AllowSorting || !column.AllowSorting || e.Button != MouseButtons.Left)
                return;
            SortBy(column);
        }

        internal void SortBy(GridColumn column)
        {
            if (sortColumn != column)
            {
                sortColumn = column;
                sortDirection = ListSortDirection.Ascending;
            }
            else if (sortDirection == ListSortDirection.Ascending)
                sortDirection = ListSortDirection.Descending;
            else if (sortDirection == ListSortDirection.Descending && AllowTriStateSorting)
                sortDirection = null;
            else
                sortDirection = ListSortDirection.Ascending;

            foreach (GridColumn c in columns)
                if (c.ViewColumn != null)
                    c.ViewColumn.HeaderCell.SortGlyphDirection = c != sortColumn || !sortDirection.HasValue ? SortOrder.None
                        : (sortDirection.Value == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending);
            RefreshView();
        }

        #endregion

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            RefreshView();
            LayoutFilterRow();
        }
    }
}

namespace Syncfusion.WinForms.DataGrid.Events
{
    public class QueryRowStyleEventArgs : EventArgs
    {
        public QueryRowStyleEventArgs(int rowIndex, RowType rowType, CellStyleInfo style)
        {
            RowIndex = rowIndex;
            RowType = rowType;
            Style = style;
        }

        public int RowIndex { get; private set; }

        public RowType RowType { get; private set; }

        public CellStyleInfo Style { get; private set; }
    }

    public delegate void QueryRowStyleEventHandler(object sender, QueryRowStyleEventArgs e);

    public class QueryCellStyleEventArgs : EventArgs
    {
        public QueryCellStyleEventArgs(GridColumn column, int columnIndex, DataRowBase dataRow, CellStyleInfo style, string displayText)
        {
            Column = column;
            ColumnIndex = columnIndex;
            DataRow = dataRow;
            Style = style;
            DisplayText = displayText;
        }

        public GridColumn Column { get; private set; }

        public int ColumnIndex { get; private set; }

        public DataRowBase DataRow { get; private set; }

        public CellStyleInfo Style { get; private set; }

        public string DisplayText { get; set; }
    }

    public delegate void QueryCellStyleEventHandler(object sender, QueryCellStyleEventArgs e);

    public class FilterChangingEventArgs : EventArgs
    {
        public FilterChangingEventArgs(GridColumn column, List<FilterPredicate> filterPredicates)
        {
            Column = column;
            FilterPredicates = filterPredicates;
        }

        public GridColumn Column { get; private set; }

        public List<FilterPredicate> FilterPredicates { get; private set; }

        public bool Cancel { get; set; }
    }

    public delegate void FilterChangingEventHandler(object sender, FilterChangingEventArgs e);

    public class FilterChangedEventArgs : EventArgs
    {
        public FilterChangedEventArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; private set; }
    }

    public delegate void FilterChangedEventHandler(object sender, FilterChangedEventArgs e);

    public class DrawCellEventArgs : EventArgs
    {
        public DrawCellEventArgs(Graphics graphics, Rectangle bounds, GridColumn column, DataRowBase dataRow)
        {
            Graphics = graphics;
            Bounds = bounds;
            Column = column;
            DataRow = dataRow;
        }

        public Graphics Graphics { get; private set; }

        public Rectangle Bounds { get; private set; }

        public GridColumn Column { get; private set; }

        public DataRowBase DataRow { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void DrawCellEventHandler(object sender, DrawCellEventArgs e);

    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(DataColumnBase dataColumn, DataRowBase dataRow)
        {
            DataColumn = dataColumn;
            DataRow = dataRow;
        }

        public DataColumnBase DataColumn { get; private set; }

        public DataRowBase DataRow { get; private set; }

        public bool Cancel { get; set; }
    }

    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(IList<object> addedItems, IList<object> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IList<object> AddedItems { get; private set; }

        public IList<object> RemovedItems { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
