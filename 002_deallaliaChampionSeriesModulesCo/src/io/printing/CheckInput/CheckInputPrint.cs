/*
 * Prints or previews the rows of a message panel's table as numbered pages of up to 39 rows each.
 * Print and Preview both call InitPrinting first, which stores the panel and its table, computes
 * the page count and resets the page cursor. Both then hand the one shared PrintDocument to a
 * dialog. Each PrintPage event draws a header, then that page's rows, then advances actual_page,
 * resetting it to 0 after the last page so another run starts at page one.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.Libraries.Components.Messaging;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.CheckInput
{
    public class CheckInputPrint
    {
        MessagePanel message_panel;

        private PrintPreviewDialog ppdPreview;
        private PrintDialog pdPrint;
        private readonly PrintDocument pdDoc;

        DataTable table;

        private readonly int rows_per_page = 39;
        private readonly int w_row1 = 85;

        private int page_count;
        private int actual_page;
        String row2;

        private readonly Font tableFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, (byte)0);


        public CheckInputPrint()
        {
            pdDoc = new PrintDocument();
            // Subscribed once here; the state each run needs comes from InitPrinting, so Print or
            // Preview must be called before the document is printed.
            pdDoc.PrintPage += Doc_PrintPage;
        }

        private void InitPrinting(MessagePanel _message_panel)
        {
            this.message_panel = _message_panel;
            table = _message_panel.Table;
            // Ceiling division: 80 rows gives 2 + 1 = 3 pages, while 0 rows gives 0 pages.
            page_count = ((table.Rows.Count / rows_per_page) + ((table.Rows.Count % rows_per_page) > 0 ? 1 : 0));
            actual_page = 0;
            // Requires the table to have at least two columns; the message text of each row is
            // read through this column name.
            row2 = table.Columns[1].ColumnName;
        }

        public void Print(MessagePanel _message_panel)
        {
            InitPrinting(_message_panel);
            pdPrint = new PrintDialog();
            pdPrint.Document = pdDoc;
            if (pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
                pdDoc.Print();
        }
        public void Preview(MessagePanel _message_panel)
        {
            InitPrinting(_message_panel);
            ppdPreview = new PrintPreviewDialog();
            ppdPreview.Document = pdDoc;
            ppdPreview.WindowState = FormWindowState.Maximized;
            ppdPreview.ShowDialog(ModuleContext.Instance.Host.Form);
        }

        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Mono's printer page (libgdiplus) places text in points whatever the page unit: all in points, scaled to Display's 1/100 inch
            if (g.VisibleClipBounds.IsEmpty) { g.PageUnit = GraphicsUnit.Point; g.ScaleTransform(0.72f, 0.72f); }

            // Puts the cursor back on the first page if it has run past the page count.
            if (actual_page > page_count)
                actual_page = 0;

            // Header

            int y = 45;
            int x = 50;
            string text = ChampionshipControl.Instance.ProjectInfo.Title;
            SizeF stringSize = g.MeasureString(text, tableFont);
            int width = (int)stringSize.Width;
            g.DrawString(text, tableFont, Brushes.Black, x, y);
            text = "Überprüfung";
            int middle = e.PageBounds.Width / 2;
            stringSize = g.MeasureString(text, tableFont);
            x = middle - (int)stringSize.Width / 2;
            // If the centred heading would overlap the title, it moves to 15 units after the
            // title's end. With a title 400 wide, middle 413 and heading 80 wide, x = 373 is below
            // 450, so x becomes 465.
            x = x < (50 + width) ? 50 + width + 15 : x;
            g.DrawString(text, tableFont, Brushes.Black, x, y);
            // An empty table still shows "1/1", because page_count 0 is printed as 1.
            text = (actual_page + 1).ToString() + "/" + ((page_count == 0) ? 1 : page_count).ToString();
            stringSize = g.MeasureString(text, tableFont);
            x = e.PageBounds.Width - (int)stringSize.Width - 50;
            g.DrawString(text, tableFont, Brushes.Black, x, y);

            // Table Header

            x = 50;
            y += 25;
            g.DrawString("F/W", tableFont, Brushes.Black, x, y);
            x = w_row1;
            g.DrawString("Meldung", tableFont, Brushes.Black, x, y);

            y += 25;
            Templates.DrawHeaderLine(e, y);

            y += 25;
            // Covers the rows of the current page, for example rows 39 to 77 when actual_page is
            // 1; the check below stops early on a short last page.
            for (int i = (actual_page * rows_per_page); i < ((actual_page + 1) * rows_per_page); i++)
            {
                if (i >= table.Rows.Count)
                    break;
                var row = table.Rows[i];
                x = 50;
                // The panel's image index for the row picks the marker: 0 prints W, 1 prints F,
                // and any other value prints a blank.
                switch (message_panel.GetImageIndexForRow(i))
                {
                    case 0:
                        text = "W";
                        break;
                    case 1:
                        text = "F";
                        break;
                    default:
                        text = " ";
                        break;
                }
                g.DrawString(text, tableFont, Brushes.Black, x, y);
                x = w_row1;
                g.DrawString(row[row2].ToString(), tableFont, Brushes.Black, x, y);
                y += 25;
            }
            Templates.DrawFooterWithLine(e);

            // With page_count 3, pages 0 and 1 ask for another page; page 2 resets the cursor and
            // ends the job.
            if (actual_page + 1 < page_count)
            {
                actual_page++;
                e.HasMorePages = true;
            }
            else
            {
                actual_page = 0;
                e.HasMorePages = false;
            }
        }

        public void Dispose()
        {
            tableFont.Dispose();
            pdDoc.Dispose();
            // The dialogs exist only after Print or Preview has run, so they may still be null.
            pdPrint?.Dispose();
            ppdPreview?.Dispose();
        }
    }
}
