/*
 * Draws a grouped bar chart from a DataTable onto a Panel and can send the same drawing to a print
 * preview or a printer. Column 0 of each row gives the category label under a bar group. Every
 * further column is a series whose cells must parse as integers. OnPaint, the preview and printing
 * all call PaintChart with a Graphics, a target rectangle and margins, so the screen and the page
 * share one layout. Before printing, the requested rectangle is stored in printArea, where the
 * PrintPage handler reads it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Charts;

public class ChartControl : Panel
{
    #region [ Konstanten ]
    private const int SPACING_LEGEND = 5;
    private const int SPACING_PAINT_TOP = 30;
    private const int SPACING_PAINT_LEFT = 30;
    private const int SPACING_PAINT_BUTTOM = 40;
    private const int SPACING_PAINT_RIGHT = 5;
    private const int SPACING_PRINT_TOP = 0;
    private const int SPACING_PRINT_LEFT = 0;
    private const int SPACING_PRINT_BUTTOM = 0;
    private const int SPACING_PRINT_RIGHT = 0;
    #endregion
    #region [ Eigenschaften ]
    public Padding PAINT_SPACING => new() { Top = SPACING_PAINT_TOP, Left = SPACING_PAINT_LEFT, Bottom = SPACING_PAINT_BUTTOM, Right = SPACING_PAINT_RIGHT };
    public Padding PRINT_SPACING => new() { Top = SPACING_PRINT_TOP, Left = SPACING_PRINT_LEFT, Bottom = SPACING_PRINT_BUTTOM, Right = SPACING_PRINT_RIGHT };

    private DataTable? source = null;
    /// <summary>
    /// Replacing the table does not request a redraw, so the new data appears on the next paint,
    /// such as after a resize.
    /// </summary>
    public DataTable? DataSource
    {
        get => source;
        set => source = value;
    }
    /// <summary>
    /// PaintChart measures and draws with this cached font, and the Font setter refreshes it so the
    /// two stay in step.
    /// </summary>
    private Font f;
    public new Font Font
    {
        get => base.Font;
        set
        {
            base.Font = value;
            f = base.Font;
        }
    }
    #endregion

    private Rectangle printArea;

    public ChartControl()
    {
        f = Font;
        BackColor = Color.White;
        Name = "ChartControl";
    }

    protected override void OnResize(EventArgs e)
    {
        // The whole control is invalidated because every position depends on the size, so the full
        // chart is recomputed rather than only the newly exposed strip.
        Invalidate();
        base.OnResize(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Rectangle rect = new(0, 0, Width, Height);
        PaintChart(e.Graphics, rect, PAINT_SPACING);
    }

    /// <summary>
    /// Column c uses color index (c - 1) modulo 4, so a fifth series repeats the first color.
    /// </summary>
    private Brush[] ChartBrushes { get; set; } = [Brushes.LightGreen, Brushes.DarkSeaGreen, Brushes.PaleGreen, Brushes.LimeGreen];
    /// <summary>
    /// Lays out the legend, the scale and the bars inside _rect, using _padding as margins. Any
    /// exception along the way, such as a cell that int.Parse cannot read, is caught, and its
    /// message is drawn in place of the chart.
    /// </summary>
    public void PaintChart(Graphics g, Rectangle _rect, Padding _padding)
    {
        if (source == null)
        {
            string error = "Keine Daten zum Anzeigen vorhanden!";
            SizeF _size = g.MeasureString(error, f);
            g.DrawString(error, f, Brushes.Black, ((Width - _size.Width) / 2), ((Height - _size.Height) / 2));
            return;
        }

        try
        {
            // The strip reserved for the legend is 5 + 8 plus the right margin, the widest caption
            // (column 0 included) and the icon size. For example, a margin of 5, a caption of 60
            // and an icon of 15 reserve 93 pixels.
            int Legend_Spacing = SPACING_LEGEND + 8 + _padding.Right;
            #region max legend-width
            int legend_maxwidth = 0;
            foreach (DataColumn dc in source.Columns)
            {
                SizeF _size = g.MeasureString(dc.Caption, f);
                int colwidth = (int)_size.Width;
                legend_maxwidth = (colwidth > legend_maxwidth ? colwidth : legend_maxwidth);
            }
            Legend_Spacing += legend_maxwidth;
            #endregion
            SizeF tSize = g.MeasureString("Ag", f);
            // Each legend icon is a square one text line tall, measured with "Ag" to cover
            // ascenders and descenders.
            int legend_iconwidth = (int)tSize.Height;
            #region margins
            Legend_Spacing += legend_iconwidth;
            #endregion

            // The legend box starts 5 pixels inside the reserved strip. With 93 reserved and a
            // margin of 5, its width is 93 - 5 - 5 - 2 = 81.
            int X_Legend = _rect.X + _rect.Width - Legend_Spacing + 5;
            int Y_Legend = _rect.Y + _padding.Top;
            int W_Legend = Legend_Spacing - _padding.Right - 5 - 2;
            // Each series entry takes the icon height plus 4 (2 above and 2 below), so the box
            // grows with Columns.Count - 1.
            int H_Legend = 2 + ((legend_iconwidth + 4) * (source.Columns.Count - 1));

            g.DrawRectangle(Pens.Black, X_Legend, Y_Legend, W_Legend, H_Legend);
            int y_Legend = Y_Legend + 1;
            int x_Legend = X_Legend + 3;
            for (int i = 1; i < source.Columns.Count; i++)
            {
                y_Legend += 2;
                g.FillRectangle(ChartBrushes[(i - 1) % ChartBrushes.Length], x_Legend, y_Legend, legend_iconwidth, legend_iconwidth);
                g.DrawRectangle(Pens.Black, x_Legend, y_Legend, legend_iconwidth, legend_iconwidth);
                g.DrawString(source.Columns[i].Caption, f, Brushes.Black, x_Legend + legend_iconwidth + 2, y_Legend);
                y_Legend += legend_iconwidth + 2;
            }

            #region Chart Draw
            // Finds the largest series value in the table. If no value exceeds 0, the scale uses
            // 10. The top is then rounded up to a multiple of 10, so 47 becomes 50.
            int max = 0;
            foreach (DataRow dr in source.Rows)
            {
                for (int i = 1; i < source.Columns.Count; i++)
                {
                    int value = int.Parse(dr[i].ToString()!);
                    max = (value > max ? value : max);
                }
            }
            if (max == 0)
                max = 10;
            while (max % 10 != 0) max++;

            int y_height = _rect.Height - (_padding.Top + _padding.Bottom);
            int x_width = _rect.Width - _padding.Left - _padding.Right - Legend_Spacing;
            double yfactor = (double)y_height / (double)max;
            int cols = source.Columns.Count - 1;
            // Each row gets cols + 1 equal slots, one per series bar plus one as a gap. For
            // example, 300 pixels, 2 series and 5 rows give 20-pixel bars.
            double xwfactor = (double)x_width / (double)((cols + 1) * source.Rows.Count);
            int yzero = _rect.Y + _rect.Height - _padding.Bottom;
            // A short tick marks every 10 units. Every 50 units also gets a gray gridline across
            // the plot and a number right-aligned left of the axis.
            for (int i = 0; i <= max; i += 10)
            {
                int yscale = (int)(yzero - (yfactor * i));
                g.DrawLine(Pens.Black, _rect.X + _padding.Left - 2, yscale, _rect.X + _padding.Left, yscale);
                if (i % 50 == 0)
                {
                    g.DrawLine(Pens.DarkGray, _rect.X + _padding.Left, yscale, _rect.X + _padding.Left + x_width, yscale);
                    SizeF _size = g.MeasureString(i.ToString(), f);
                    g.DrawString(i.ToString(), f, Brushes.Black, _rect.X + _padding.Left - 4 - (int)_size.Width, yscale - (_size.Height / 2));
                }
            }
            g.DrawLine(Pens.Black, _rect.X + _padding.Left, _rect.Y + _padding.Top, _rect.X + _padding.Left, _rect.Y + y_height + _padding.Top);
            g.DrawLine(Pens.Black, _rect.X + _padding.Left, _rect.Y + y_height + _padding.Top, _rect.X + _padding.Left + x_width, _rect.Y + y_height + _padding.Top);
            for (int r = 0; r < source.Rows.Count; r++)
            {
                for (int c = 1; c <= cols; c++)
                {
                    int value = int.Parse(source.Rows[r][c].ToString()!);
                    int height = (int)(value * yfactor);
                    // A bar starts half a slot before the slot of column c in its group. With
                    // 20-pixel slots, row 1 column 1 starts at left + 60 + 20 - 10 = left + 70.
                    double x = _rect.X + _padding.Left - (xwfactor / 2) + (r * (cols + 1) * xwfactor) + (c * xwfactor);
                    g.FillRectangle(ChartBrushes[(c - 1) % ChartBrushes.Length], (int)x, yzero - height, (int)xwfactor, height);
                    g.DrawRectangle(Pens.Black, (int)x, yzero - height, (int)xwfactor, height);
                    tSize = g.MeasureString(value.ToString(), f);
                    int vwidth = (int)tSize.Width;
                    // The value label sits 3 pixels above the bar top and is centered on the bar,
                    // even when it is wider than the bar.
                    int yvalue = yzero - height - 3;
                    tSize = g.MeasureString(value.ToString(), f);
                    yvalue -= (int)tSize.Height;
                    int xvalue = (int)x;
                    if (vwidth > xwfactor)
                    {
                        xvalue -= (int)((vwidth - xwfactor) / 2);
                    }
                    else if (vwidth < xwfactor)
                    {
                        xvalue += (int)((xwfactor - vwidth) / 2);
                    }
                    g.DrawString(value.ToString(), f, Brushes.Black, xvalue, yvalue);
                }
                string text = source.Rows[r][0].ToString()!;
                tSize = g.MeasureString(text, f);
                int textwidth = (int)tSize.Width;
                // Here xtext holds the vertical position, 5 pixels below the axis, and ytext the
                // horizontal one, and DrawString receives them in that order.
                int xtext = yzero + 5;
                int ytext = (int)(_rect.X + _padding.Left - (xwfactor / 2) + (r * (cols + 1) * xwfactor) + xwfactor);
                // A category label wider than its group is centered on the group, and on odd rows
                // it is pushed one line lower so neighbouring labels stagger. A narrower label is
                // centered across the cols bars.
                if (textwidth > (cols + 1) * xwfactor)
                {
                    ytext -= (int)((textwidth - ((cols + 1) * xwfactor)) / 2);
                    xtext += ((r % 2) * (1 + (int)tSize.Height));
                }
                else if (textwidth < (cols + 1) * xwfactor)
                {
                    ytext += (int)((cols * xwfactor - textwidth) / 2);
                }
                g.DrawString(text, f, Brushes.Black, ytext, xtext);
            }
            #endregion
        }
        catch (Exception ex)
        {
            //Chart-Error
            string msg = ex.Message;
            SizeF _size = g.MeasureString(msg, f);
            g.DrawString(msg, f, Brushes.Black, ((Width - _size.Width) / 2), ((Height - _size.Height) / 2));
        }
    }

    private PrintDocument? _print_doc = null;
    private void PrintDoc_PrintPage(object? sender, PrintPageEventArgs e)
    {
        // Draws into the area the caller chose, using the on-screen margins. HasMorePages is never
        // set, so one page results.
        PaintChart(e.Graphics!, printArea, PAINT_SPACING);
    }
    /// <summary>
    /// Shows a maximized preview, then releases the dialog and document when it closes.
    /// </summary>
    public void ShowPrintPreview(IWin32Window owner, Rectangle printArea)
    {
        this.printArea = printArea;
        _print_doc = new PrintDocument();
        _print_doc.PrintPage += PrintDoc_PrintPage;
        PrintPreviewDialog _print_dialog = new()
        {
            Document = _print_doc,
            WindowState = FormWindowState.Maximized
        };
        _print_dialog.ShowDialog(owner);
        _print_dialog.Dispose();
        _print_doc.Dispose();
        _print_doc = null;
    }
    /// <summary>
    /// Prints only when the user confirms the printer dialog with OK.
    /// </summary>
    public void Print(IWin32Window owner, Rectangle printArea)
    {
        this.printArea = printArea;
        _print_doc = new PrintDocument();
        _print_doc.PrintPage += PrintDoc_PrintPage;
        PrintDialog _print_dialog = new()
        {
            Document = _print_doc,
            AllowSomePages = true
        };
        if (_print_dialog.ShowDialog(owner) == DialogResult.OK)
        {
            _print_doc.Print();
        }
        _print_dialog.Dispose();
        _print_doc.Dispose();
        _print_doc = null;
    }
}
