// Stand-in for ComponentOne's C1.Win.C1TrueDBGrid (the C1TrueDBGrid data grid): written from the
// program's callers, over a WinForms DataGridView. It binds (DataSource / SetDataBinding), shows
// the columns of the bound list, filters through its filter bar (one text box per column; the
// condition goes to the Filter event, or with no handler to the bound list's filter), raises
// FetchRowStyle and BeforeUpdate, reads cells through grid[row, "column"] and exports the rows
// with ExportToDelimitedFile. Of the saved layout (PropBag) it takes the column captions.
// Appearance settings the program makes are kept as plain values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    public enum RowSizingEnum
    {
        None,
        AllRows,
        IndividualRows
    }

    public enum MultiSelectEnum
    {
        None,
        Simple,
        Extended
    }

    public enum TabActionEnum
    {
        ControlNavigation,
        ColumnNavigation,
        GridNavigation
    }

    public enum VisualStyle
    {
        Custom,
        System,
        Office2007Blue,
        Office2010Blue
    }

    public enum MarqueeEnum
    {
        DottedCellBorder,
        SolidCellBorder,
        HighlightCell,
        HighlightRow,
        NoMarquee,
        DashedCellBorder
    }

    public enum RowSelectorEnum
    {
        AllRows,
        SelectedRows
    }

    /// <summary>Farben einer Zelle, Zeile oder des ganzen Grids.</summary>
    public class Style
    {
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }
    }

    /// <summary>Benannte Stile ("Normal", "OddRow", "Editor", "FilterBar"...), bei Bedarf angelegt.</summary>
    public class GridStyleCollection
    {
        private readonly Dictionary<string, Style> styles = new Dictionary<string, Style>();
        private readonly C1TrueDBGrid grid;

        internal GridStyleCollection(C1TrueDBGrid grid)
        {
            this.grid = grid;
        }

        public Style this[string name]
        {
            get
            {
                Style style;
                if (!styles.TryGetValue(name, out style))
                {
                    style = new Style();
                    styles[name] = style;
                }
                grid.InvalidateGrid();
                return style;
            }
        }

        internal Style Find(string name)
        {
            Style style;
            styles.TryGetValue(name, out style);
            return style;
        }
    }

    /// <summary>
    /// PrintInfo here only holds PageSettings and has no print or preview methods, unlike the one
    /// on C1TrueDBGrid.
    /// </summary>
    public class PrintInfo
    {
        public PageSettings PageSettings { get; set; }
    }

    public class PreviewInfo
    {
        public Point Location { get; set; }

        public Size Size { get; set; }

        public double ZoomFactor { get; set; }
    }

    /// <summary>Datenspalte: Überschrift und gebundenes Feld einer Grid-Spalte.</summary>
    public class C1DataColumn
    {
        internal readonly DataGridViewColumn Column;

        internal C1DataColumn(DataGridViewColumn column)
        {
            Column = column;
        }

        public string Caption
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public string DataField
        {
            get { return Column.DataPropertyName; }
        }
    }

    /// <summary>Anzeigespalte einer Split: Breite, Sperre, automatische Breite.</summary>
    public class C1DisplayColumn
    {
        internal readonly DataGridViewColumn Column;

        internal C1DisplayColumn(DataGridViewColumn column)
        {
            Column = column;
        }

        public int Width
        {
            get { return Column.Width; }
            set { Column.Width = value; }
        }

        public bool Locked
        {
            get { return Column.ReadOnly; }
            set { Column.ReadOnly = value; }
        }

        /// <summary>Setzt die Breite auf den breitesten Inhalt (Überschrift und Zellen).</summary>
        public void AutoSize()
        {
            DataGridView view = Column.DataGridView;
            if (view == null)
                return;
            Font headerFont = view.ColumnHeadersDefaultCellStyle.Font ?? view.Font;
            Font cellFont = Column.DefaultCellStyle.Font ?? view.DefaultCellStyle.Font ?? view.Font;
            int width = TextRenderer.MeasureText(Column.HeaderText ?? string.Empty, headerFont).Width + 20;
            foreach (DataGridViewRow row in view.Rows)
            {
                object value = row.Cells[Column.Index].FormattedValue;
                string text = value == null ? string.Empty : value.ToString();
                width = Math.Max(width, TextRenderer.MeasureText(text, cellFont).Width + 8);
            }
            Column.Width = Math.Max(Column.MinimumWidth, width);
        }
    }

    public class C1DataColumnCollection : IEnumerable
    {
        private readonly C1TrueDBGrid grid;

        internal C1DataColumnCollection(C1TrueDBGrid grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.View.Columns.Count; }
        }

        public C1DataColumn this[int index]
        {
            get { return grid.DataColumnOf(grid.View.Columns[index]); }
        }

        public C1DataColumn this[string name]
        {
            get
            {
                foreach (DataGridViewColumn column in grid.View.Columns)
                    if (column.DataPropertyName == name || column.Name == name || column.HeaderText == name)
                        return grid.DataColumnOf(column);
                return null;
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<C1DataColumn> list = new List<C1DataColumn>();
            foreach (DataGridViewColumn column in grid.View.Columns)
                list.Add(grid.DataColumnOf(column));
            return list.GetEnumerator();
        }
    }

    public class C1DisplayColumnCollection : IEnumerable
    {
        private readonly C1TrueDBGrid grid;

        internal C1DisplayColumnCollection(C1TrueDBGrid grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.View.Columns.Count; }
        }

        public C1DisplayColumn this[int index]
        {
            get { return grid.DisplayColumnOf(grid.View.Columns[index]); }
        }

        public IEnumerator GetEnumerator()
        {
            List<C1DisplayColumn> list = new List<C1DisplayColumn>();
            foreach (DataGridViewColumn column in grid.View.Columns)
                list.Add(grid.DisplayColumnOf(column));
            return list.GetEnumerator();
        }
    }

    public class Split
    {
        private readonly C1DisplayColumnCollection displayColumns;

        internal Split(C1TrueDBGrid grid)
        {
            displayColumns = new C1DisplayColumnCollection(grid);
        }

        public C1DisplayColumnCollection DisplayColumns
        {
            get { return displayColumns; }
        }
    }

    /// <summary>Das Grid hat genau eine Split, die alle Spalten zeigt.</summary>
    public class SplitCollection
    {
        private readonly Split split;

        internal SplitCollection(C1TrueDBGrid grid)
        {
            split = new Split(grid);
        }

        public int Count
        {
            // Always exactly one split in this stub, so any index other than 0 throws.
            // C1TrueDBGrid can hold several splits.
            get { return 1; }
        }

        public Split this[int index]
        {
            get
            {
                if (index != 0)
                    throw new ArgumentOutOfRangeException("index");
                return split;
            }
        }
    }

    public class FetchRowStyleEventArgs : EventArgs
    {
        private readonly int row;
        private readonly Style cellStyle;

        public FetchRowStyleEventArgs(int row, Style cellStyle)
        {
            this.row = row;
            this.cellStyle = cellStyle;
        }

        public int Row
        {
            get { return row; }
        }

        public Style CellStyle
        {
            get { return cellStyle; }
        }
    }

    public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);

    public class CancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public delegate void CancelEventHandler(object sender, CancelEventArgs e);

    public class FilterEventArgs : EventArgs
    {
        private readonly string condition;

        public FilterEventArgs(string condition)
        {
            this.condition = condition;
        }

        /// <summary>Filterausdruck der Filterzeile, z.B. "[Name] LIKE 'Mei*' AND [Ort] LIKE 'Bonn*'".</summary>
        public string Condition
        {
            get { return condition; }
        }
    }

    public delegate void FilterEventHandler(object sender, FilterEventArgs e);

    /// <summary>
    /// Datengrid: ein DataGridView mit darüberliegender Filterzeile.
    /// </summary>
    public class C1TrueDBGrid : UserControl, ISupportInitialize
    {
        private readonly DataGridView view;
        private readonly Panel filterBarPanel;
        private readonly Dictionary<DataGridViewColumn, C1DataColumn> dataColumns = new Dictionary<DataGridViewColumn, C1DataColumn>();
        private readonly Dictionary<DataGridViewColumn, C1DisplayColumn> displayColumns = new Dictionary<DataGridViewColumn, C1DisplayColumn>();
        private readonly Dictionary<DataGridViewColumn, TextBox> filterBoxes = new Dictionary<DataGridViewColumn, TextBox>();
        private readonly C1DataColumnCollection columns;
        private readonly SplitCollection splits;
        private readonly GridStyleCollection styles;
        private readonly Style style = new Style();
        private readonly List<Image> images = new List<Image>();
        private readonly PrintInfo printInfo = new PrintInfo();
        private readonly PreviewInfo previewInfo = new PreviewInfo();
        private MarqueeEnum marqueeStyle = MarqueeEnum.DottedCellBorder;
        private MultiSelectEnum multiSelect = MultiSelectEnum.Simple;
        private int bookmark = -1;
        private int dirtyRow = -1;
        private bool updatingFilterBar;
        private readonly Dictionary<string, string> captions = new Dictionary<string, string>();
        private string propBag;

        public event FetchRowStyleEventHandler FetchRowStyle;

        public event CancelEventHandler BeforeUpdate;

        public event FilterEventHandler Filter;

        public C1TrueDBGrid()
        {
            view = new GridView();
            view.Dock = DockStyle.Fill;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.RowHeadersWidth = 24;
            view.CellFormatting += View_CellFormatting;
            view.RowLeave += View_RowLeave;
            view.CellValueChanged += (s, e) => { if (e.RowIndex >= 0) dirtyRow = e.RowIndex; };
            view.ColumnWidthChanged += (s, e) => LayoutFilterBar();
            view.Scroll += (s, e) => LayoutFilterBar();
            view.DataBindingComplete += (s, e) => LayoutFilterBar();
            view.ColumnAdded += (s, e) => { ApplyCaption(e.Column); KeepEditable(e.Column); LayoutFilterBar(); };
            view.ColumnRemoved += View_ColumnRemoved;

            filterBarPanel = new Panel();
            filterBarPanel.Dock = DockStyle.Top;
            filterBarPanel.Height = 22;
            filterBarPanel.Visible = false;

            Controls.Add(view);
            Controls.Add(filterBarPanel);

            columns = new C1DataColumnCollection(this);
            splits = new SplitCollection(this);
            styles = new GridStyleCollection(this);
        }

        internal DataGridView View
        {
            get { return view; }
        }

        #region Binding

        public object DataSource
        {
            get { return view.DataSource; }
            set { view.DataSource = value; }
        }

        public string DataMember
        {
            get { return view.DataMember; }
            set { view.DataMember = value; }
        }

        /// <summary>Bindet das Grid an eine Datenquelle (holdFields: Spaltenlayout wird neu erzeugt).</summary>
        public void SetDataBinding(object dataSource, string dataMember, bool holdFields)
        {
            // holdFields is never read here. In C1TrueDBGrid, true keeps the existing column
            // layout, while this stub always rebinds the same way whatever is passed.
            view.DataSource = null;
            view.DataMember = dataMember ?? string.Empty;
            view.DataSource = dataSource;
        }

        /// <summary>Liest die gebundene Liste neu ein, z.B. nachdem sie sich selbst gefiltert hat.</summary>
        public void ResumeBinding()
        {
            CurrencyManager manager = Manager;
            if (manager != null)
                manager.Refresh();
            LayoutFilterBar();
        }

        private CurrencyManager Manager
        {
            get
            {
                if (view.DataSource == null)
                    return null;
                BindingContext context = view.BindingContext ?? BindingContext;
                if (context == null)
                    return null;
                return context[view.DataSource, view.DataMember] as CurrencyManager;
            }
        }

        /// <summary>Wert der Spalte (Überschrift oder Feldname) in der Zeile der gebundenen Liste.</summary>
        public object this[int row, string column]
        {
            get
            {
                CurrencyManager manager = Manager;
                if (manager == null || row < 0 || row >= manager.List.Count)
                    throw new ArgumentOutOfRangeException("row");
                object item = manager.List[row];
                C1DataColumn named = columns[column];
                if (named != null && !string.IsNullOrEmpty(named.DataField))
                    column = named.DataField;
                PropertyDescriptor property = manager.GetItemProperties().Find(column, true);
                if (property == null)
                    throw new ArgumentException("Unknown column: " + column, "column");
                return property.GetValue(item);
            }
        }

        /// <summary>Aktuelle Zeile der gebundenen Liste.</summary>
        public int Row
        {
            get
            {
                CurrencyManager manager = Manager;
                return manager == null ? -1 : manager.Position;
            }
            set
            {
                CurrencyManager manager = Manager;
                if (manager != null && value >= 0 && value < manager.Count)
                    manager.Position = value;
            }
        }

        /// <summary>Zeile, die gerade bearbeitet bzw. geprüft wird (sonst die aktuelle Zeile).</summary>
        public int Bookmark
        {
            get { return bookmark >= 0 ? bookmark : Row; }
            set { Row = value; }
        }

        public C1DataColumnCollection Columns
        {
            get { return columns; }
        }

        public SplitCollection Splits
        {
            get { return splits; }
        }

        internal C1DataColumn DataColumnOf(DataGridViewColumn column)
        {
            C1DataColumn result;
            if (!dataColumns.TryGetValue(column, out result))
            {
                result = new C1DataColumn(column);
                dataColumns[column] = result;
            }
            return result;
        }

        internal C1DisplayColumn DisplayColumnOf(DataGridViewColumn column)
        {
            C1DisplayColumn result;
            if (!displayColumns.TryGetValue(column, out result))
            {
                result = new C1DisplayColumn(column);
                displayColumns[column] = result;
            }
            return result;
        }

        #endregion

        #region Behaviour and appearance

        public bool AllowUpdate
        {
            get { return !view.ReadOnly; }
            set { view.ReadOnly = !value; }
        }

        public bool AllowAddNew
        {
            get { return view.AllowUserToAddRows; }
            set { view.AllowUserToAddRows = value; }
        }

        public bool AllowDelete
        {
            get { return view.AllowUserToDeleteRows; }
            set { view.AllowUserToDeleteRows = value; }
        }

        public bool AllowColMove
        {
            get { return view.AllowUserToOrderColumns; }
            set { view.AllowUserToOrderColumns = value; }
        }

        public bool AllowColSelect { get; set; }

        public RowSizingEnum AllowRowSizing
        {
            // Only a yes/no flag is kept, so IndividualRows reads back as AllRows. C1TrueDBGrid
            // returns the value that was set.
            get { return view.AllowUserToResizeRows ? RowSizingEnum.AllRows : RowSizingEnum.None; }
            set { view.AllowUserToResizeRows = value != RowSizingEnum.None; }
        }

        public bool AlternatingRows { get; set; }

        public int CaptionHeight { get; set; }

        public string GroupByCaption { get; set; }

        public Image PictureFilterBar { get; set; }

        /// <summary>
        /// The saved layout (an XML blob): each C1DataColumn's Caption is shown over the bound field
        /// its DataField names.
        /// </summary>
        public string PropBag
        {
            get { return propBag; }
            set
            {
                propBag = value;
                captions.Clear();
                if (!string.IsNullOrEmpty(value))
                {
                    XmlDocument layout = new XmlDocument();
                    layout.LoadXml(value);
                    foreach (XmlElement column in layout.GetElementsByTagName("C1DataColumn"))
                        captions[column.GetAttribute("DataField")] = column.GetAttribute("Caption");
                }
                foreach (DataGridViewColumn column in view.Columns)
                    ApplyCaption(column);
            }
        }

        private void ApplyCaption(DataGridViewColumn column)
        {
            string caption;
            if (captions.TryGetValue(column.DataPropertyName ?? string.Empty, out caption))
                column.HeaderText = caption;
        }

        /// <summary>
        /// Mono makes every column bound to a plain list (not an IBindingList) read-only; as on
        /// Windows, only a column whose property can't be written is.
        /// </summary>
        private void KeepEditable(DataGridViewColumn column)
        {
            CurrencyManager manager = Manager;
            PropertyDescriptor property = manager == null || string.IsNullOrEmpty(column.DataPropertyName) ? null : manager.GetItemProperties().Find(column.DataPropertyName, false);
            if (property != null && !view.ReadOnly)
                column.ReadOnly = property.IsReadOnly;
        }

        public TabActionEnum TabAction
        {
            // Only DataGridView.StandardTab is kept, so ColumnNavigation reads back as
            // GridNavigation and moves like it. In C1TrueDBGrid the two values behave differently.
            get { return view.StandardTab ? TabActionEnum.ControlNavigation : TabActionEnum.GridNavigation; }
            set { view.StandardTab = value == TabActionEnum.ControlNavigation; }
        }

        public VisualStyle VisualStyle { get; set; }

        public List<Image> Images
        {
            get { return images; }
        }

        public PrintInfo PrintInfo
        {
            get { return printInfo; }
        }

        public PreviewInfo PreviewInfo
        {
            get { return previewInfo; }
        }

        public MarqueeEnum MarqueeStyle
        {
            get { return marqueeStyle; }
            set
            {
                marqueeStyle = value;
                // Only HighlightRow changes the view, to full-row selection. Every other marquee
                // style gives plain cell selection and draws no dotted, solid or dashed border as
                // C1TrueDBGrid does.
                view.SelectionMode = value == MarqueeEnum.HighlightRow ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            }
        }

        public MultiSelectEnum MultiSelect
        {
            get { return multiSelect; }
            set
            {
                multiSelect = value;
                // Simple and Extended both just turn on DataGridView multi-selection (Ctrl/Shift
                // clicks). In C1TrueDBGrid, Simple selects by plain clicks without modifier keys.
                view.MultiSelect = value != MultiSelectEnum.None;
            }
        }

        public int RowHeight
        {
            get { return view.RowTemplate.Height; }
            set { view.RowTemplate.Height = value; }
        }

        /// <summary>Stil des ganzen Grids (Hintergrund).</summary>
        public Style Style
        {
            get
            {
                InvalidateGrid();
                return style;
            }
        }

        public GridStyleCollection Styles
        {
            get { return styles; }
        }

        /// <summary>Nur wenn gesetzt, wird FetchRowStyle für jede Zeile ausgelöst.</summary>
        public bool FetchRowStyles { get; set; }

        public bool FilterBar
        {
            get { return filterBarPanel.Visible; }
            set
            {
                filterBarPanel.Visible = value;
                LayoutFilterBar();
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            view.BackgroundColor = BackColor;
        }

        internal void InvalidateGrid()
        {
            view.Invalidate();
        }

        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (!style.BackColor.IsEmpty)
                view.BackgroundColor = style.BackColor;
            Style normal = styles.Find("Normal");
            if (normal != null && !normal.BackColor.IsEmpty)
                e.CellStyle.BackColor = normal.BackColor;
            if (AlternatingRows && (e.RowIndex % 2) == 1)
            {
                Style odd = styles.Find("OddRow");
                if (odd != null && !odd.BackColor.IsEmpty)
                    e.CellStyle.BackColor = odd.BackColor;
            }
            if (FetchRowStyles && FetchRowStyle != null && !view.Rows[e.RowIndex].IsNewRow)
            {
                Style cellStyle = new Style();
                cellStyle.BackColor = e.CellStyle.BackColor;
                cellStyle.ForeColor = e.CellStyle.ForeColor;
                FetchRowStyle(this, new FetchRowStyleEventArgs(e.RowIndex, cellStyle));
                e.CellStyle.BackColor = cellStyle.BackColor;
                e.CellStyle.ForeColor = cellStyle.ForeColor;
            }
        }

        /// <summary>
        /// Beim Verlassen einer geänderten Zeile: BeforeUpdate. Cancel führt zurück in die Zeile,
        /// sie bleibt in Bearbeitung.
        /// </summary>
        private void View_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (BeforeUpdate == null || (dirtyRow != e.RowIndex && !view.IsCurrentRowDirty))
                return;
            bookmark = e.RowIndex;
            CancelEventArgs args = new CancelEventArgs();
            try
            {
                BeforeUpdate(this, args);
            }
            finally
            {
                bookmark = -1;
            }
            if (!args.Cancel)
            {
                dirtyRow = -1;
                return;
            }
            int row = e.RowIndex;
            int column = Math.Max(0, e.ColumnIndex);
            if (view.IsHandleCreated)
                view.BeginInvoke((MethodInvoker)delegate
                {
                    if (row < view.Rows.Count && column < view.Columns.Count)
                        view.CurrentCell = view.Rows[row].Cells[column];
                });
        }

        #endregion

        #region Filter bar

        private void View_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
        {
            TextBox box;
            if (filterBoxes.TryGetValue(e.Column, out box))
            {
                filterBoxes.Remove(e.Column);
                filterBarPanel.Controls.Remove(box);
                box.Dispose();
            }
            dataColumns.Remove(e.Column);
            displayColumns.Remove(e.Column);
        }

        /// <summary>Legt je Spalte ein Filterfeld an und richtet es unter der Spaltenbreite aus.</summary>
        private void LayoutFilterBar()
        {
            if (!filterBarPanel.Visible)
                return;
            updatingFilterBar = true;
            try
            {
                foreach (DataGridViewColumn column in view.Columns)
                {
                    TextBox box;
                    if (!filterBoxes.TryGetValue(column, out box))
                    {
                        box = new TextBox();
                        box.Name = "filter_" + (string.IsNullOrEmpty(column.DataPropertyName) ? column.Name : column.DataPropertyName);
                        box.TextChanged += FilterBox_TextChanged;
                        filterBoxes[column] = box;
                        filterBarPanel.Controls.Add(box);
                    }
                    Rectangle cell = view.GetColumnDisplayRectangle(column.Index, false);
                    box.Visible = column.Visible && cell.Width > 0;
                    if (box.Visible)
                        box.SetBounds(cell.X, 0, cell.Width, filterBarPanel.Height);
                }
            }
            finally
            {
                updatingFilterBar = false;
            }
        }

        private void FilterBox_TextChanged(object sender, EventArgs e)
        {
            if (!updatingFilterBar)
                ApplyFilter();
        }

        /// <summary>
        /// Baut den Filterausdruck aus der Filterzeile. Mit Filter-Handler filtert der Aufrufer
        /// selbst, sonst wird der Ausdruck an die gebundene Liste gegeben.
        /// </summary>
        private void ApplyFilter()
        {
            List<string> conditions = new List<string>();
            List<string> listConditions = new List<string>();
            foreach (KeyValuePair<DataGridViewColumn, TextBox> pair in filterBoxes)
            {
                string text = pair.Value.Text.Trim();
                string field = pair.Key.DataPropertyName;
                if (text.Length == 0 || string.IsNullOrEmpty(field))
                    continue;
                string value = text.Replace("'", "''");
                conditions.Add("[" + field + "] LIKE '" + value + "*'");
                listConditions.Add("Convert([" + field + "], 'System.String') LIKE '" + value.Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]") + "*'");
            }

            if (Filter != null)
            {
                Filter(this, new FilterEventArgs(string.Join(" AND ", conditions.ToArray())));
                return;
            }

            CurrencyManager manager = Manager;
            IBindingListView list = manager == null ? null : manager.List as IBindingListView;
            if (list != null && list.SupportsFiltering)
            {
                if (listConditions.Count == 0)
                    list.RemoveFilter();
                else
                    list.Filter = string.Join(" AND ", listConditions.ToArray());
            }
        }

        #endregion

        /// <summary>
        /// Schreibt die Zeilen (alle bzw. die markierten) in die Datei: jede Zelle als
        /// prefix + Wert + suffix, getrennt durch delimiter, eine Zeile je Datensatz.
        /// </summary>
        public void ExportToDelimitedFile(string fileName, RowSelectorEnum selector, string delimiter, string prefix, string suffix)
        {
            List<DataGridViewColumn> visible = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in view.Columns)
                if (column.Visible)
                    visible.Add(column);
            visible.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));

            using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.Default))
            {
                foreach (DataGridViewRow row in view.Rows)
                {
                    if (row.IsNewRow)
                        continue;
                    if (selector == RowSelectorEnum.SelectedRows && !row.Selected)
                        continue;
                    StringBuilder line = new StringBuilder();
                    for (int i = 0; i < visible.Count; i++)
                    {
                        if (i > 0)
                            line.Append(delimiter);
                        object value = row.Cells[visible[i].Index].FormattedValue;
                        line.Append(prefix).Append(value == null ? string.Empty : value.ToString()).Append(suffix);
                    }
                    writer.WriteLine(line.ToString());
                }
            }
        }

        public void BeginInit()
        {
            ((ISupportInitialize)view).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)view).EndInit();
        }

        /// <summary>
        /// Mono's DataGridView starts a new row in the bound list (AddNew) whenever the list's position
        /// moves onto the add-new row, e.g. when the first item enters an empty list; the added items
        /// then go missing from the view and an empty row is left pending. A row is started only on a
        /// user's click or key, as in the grid this stands in for.
        /// </summary>
        private class GridView : DataGridView
        {
            private bool userInput;

            protected override void OnMouseDown(MouseEventArgs e)
            {
                userInput = true;
                try { base.OnMouseDown(e); } finally { userInput = false; }
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                userInput = true;
                try { base.OnKeyDown(e); } finally { userInput = false; }
            }

            protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
            {
                if (userInput)
                    base.OnUserAddedRow(e);
            }
        }
    }
}
