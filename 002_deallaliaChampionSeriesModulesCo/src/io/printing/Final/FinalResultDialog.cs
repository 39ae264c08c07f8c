/*
 * Lets the user tick one contest that has a final, edit a print title kept in the settings store,
 * and preview or print a sheet of that contest's finalists. The constructor fills the list from
 * DB_Final and hooks Doc_PrintPage onto the shared PrintDocument. Both buttons refuse to run with
 * nothing ticked, then save the title, reset the document's print controller and open a dialog,
 * after which the framework calls Doc_PrintPage to draw. The sheet shows either empty boxes for
 * noting final shots or the recorded shots and results, depending on the checkbox.
 * Finals_SelectedIndexChanged keeps one contest ticked, and drawing reads only the first ticked
 * item.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Final
{
    public class FinalResultDialog : Form
    {
        private readonly PrintDialog pdPrint;
        private readonly PrintPreviewDialog ppdPreview;
        private readonly PrintDocument pdDoc;
        /// <summary>
        /// The three fonts are created once per dialog and reused for every page drawn; their sizes
        /// are given in points.
        /// </summary>
        private readonly Font titleFont = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point, 0);
        private readonly Font boldFont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point, 0);
        private readonly Font clubFont = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point, 0);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pControl;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button previewButton;
        private System.Windows.Forms.Button printButton;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckedListBox clbFinals;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tfTitle;
        private System.Windows.Forms.CheckBox cbFinalResult;

        public FinalResultDialog()
        {
            InitializeComponent();

            // The panel colour follows the module's shared control colour, replacing the value the
            // designer code sets.
            pControl.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            // Get text info
            tfTitle.Text = DBAccess.Settings.GetString("startInfoPrintTitle");

            // Show Finals
            foreach (int contestId in DB_Final.GetContestsWithFinal())
            {
                // Items are the objects ContestControl.Get returns; Doc_PrintPage casts the ticked
                // item back to Contest and draws nothing if that cast yields null.
                clbFinals.Items.Add(ContestControl.Get(contestId));
            }

            // Init printing
            pdPrint = new PrintDialog();
            pdDoc = new PrintDocument();
            ppdPreview = new PrintPreviewDialog();
            pdPrint.Document = pdDoc;
            // Doc_PrintPage is the only PrintPage handler, so preview and print both render
            // through it.
            pdDoc.PrintPage += Doc_PrintPage;
            ppdPreview.AutoScrollMargin = new Size(0, 0);
            ppdPreview.AutoScrollMinSize = new Size(0, 0);
            ppdPreview.ClientSize = new Size(400, 300);
            ppdPreview.Document = pdDoc;
            ppdPreview.Enabled = true;
            ppdPreview.Location = new Point(137, 25);
            ppdPreview.MinimumSize = new Size(375, 250);
            ppdPreview.Name = "ppdPreview";
            ppdPreview.TransparencyKey = Color.Empty;
            ppdPreview.Visible = false;
        }

        /// <summary>
        /// Cancel
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Disposing closes the form and releases its controls, so this instance is not shown
            // again afterwards.
            this.Dispose();
        }

        /// <summary>
        /// Preview
        /// </summary>
        private void PreviewButton_Click(object sender, EventArgs e)
        {
            // Check if selected
            if (clbFinals.CheckedItems.Count == 0)
            {
                // The title is not saved and no preview opens until a contest is ticked.
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Wählen Sie einen Wettkampf aus.");
                return;
            }

            // Save title
            DBAccess.Settings.SetString("startInfoPrintTitle", tfTitle.Text);

            // Show print preview dialog
            PrintPreviewDialog p = new PrintPreviewDialog();
            // A new preview window is built for each click and disposed once it closes; it shares
            // pdDoc, so it renders through Doc_PrintPage.
            p.Document = pdDoc;
            p.WindowState = FormWindowState.Maximized;
            // Mono's preview leaves its controller on the document and Mono's print dialog wraps
            // the one it finds: each button starts from the standard controller, as on .NET.
            pdDoc.PrintController = new StandardPrintController();
            p.ShowDialog(ModuleContext.Instance.Host.Form);
            p.Dispose();
        }

        /// <summary>
        /// Print
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            // Check if selected
            if (clbFinals.CheckedItems.Count == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Wählen Sie einen Wettkampf aus.");
                return;
            }

            // Save title
            DBAccess.Settings.SetString("startInfoPrintTitle", tfTitle.Text);

            // Show print dialog
            pdDoc.PrintController = new StandardPrintController();
            // Printing starts only if the user confirms the printer dialog; cancelling sends
            // nothing.
            if (pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
            {
                pdDoc.Print();
            }
        }

        /// <summary>
        /// Print page rendering
        /// </summary>
        private void Doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Mono's printer page (libgdiplus) places text in points whatever the page unit: all in points, scaled to Display's 1/100 inch
            if (g.VisibleClipBounds.IsEmpty) { g.PageUnit = GraphicsUnit.Point; g.ScaleTransform(0.72f, 0.72f); }
            // Only the first ticked contest is printed; Finals_SelectedIndexChanged normally keeps
            // it the only one ticked.
            Contest contest = clbFinals.CheckedItems[0] as Contest;
            if (contest != null)
            {
                // Page with
                int width = e.PageBounds.Width;

                // Paint header
                int y = 65;
                // The layout is fixed in page units: the title at y=65, "Final-Ergebnisse" at 90,
                // a rule at 125, the contest line at 135, a second rule at 160 and the first
                // starter row at 176. Rules end 70 units before the right page edge.
                int x = 50;

                Templates.DrawFooter(e);
                g.DrawString(tfTitle.Text, titleFont, Brushes.Black, x, y);

                y += 25;
                g.DrawString("Final-Ergebnisse", titleFont, Brushes.Black, x, y);
                y += 35;
                g.DrawLine(Pens.Black, x, y, width - 70, y);
                y += 10;

                // Contest
                g.DrawString(contest.Code + " " + contest.Label, titleFont, Brushes.Black, x, y);
                y += 25;
                g.DrawLine(Pens.Black, x, y, width - 70, y);
                y += 16;

                // Get starters
                DataTable starters = DB_Final.GetStarterForPrinting(contest.CON_ID);
                // The shot count sets how many empty boxes each starter gets when results are not
                // printed.
                int shots = DB_Final.GetShotCount(contest.CON_ID);

                int i = 1;
                foreach (DataRow starter in starters.Rows)
                {
                    // Print order number
                    g.DrawString(i.ToString() + ".", boldFont, Brushes.Black, x, y);
                    // The name, club and shot row start at x=100, to the right of the order number
                    // at x=50; x goes back to 50 after each starter.
                    x = 100;

                    // Print name
                    g.DrawString(starter["FULLNAME"].ToString(), boldFont, Brushes.Black, x, y);

                    // Print club and pre-result
                    g.DrawString(starter["CLUB_NAME"].ToString(), clubFont, Brushes.Black, x + (int)g.MeasureString(starter["FULLNAME"].ToString(), boldFont).Width + 10, y + 3);
                    // The pre-result is right-aligned so its text ends at width - 70. The club
                    // before it starts 10 units after the measured name width and sits 3 units
                    // lower to suit the smaller font.
                    g.DrawString("Vorergebnis: " + starter["result"].ToString(), clubFont, Brushes.Black,
                        width - 70 - (int)g.MeasureString("Vorergebnis: " + starter["result"].ToString(), clubFont).Width, y);
                    y += 25;


                    // With results, each starter takes 25 + 26 + 44 = 95 units of height; with
                    // blank boxes, 25 + 50 = 75.
                    if (cbFinalResult.Checked)
                    {
                        // Finalshots holds one '$'-separated string; each piece is drawn 50 units
                        // further right, so "a$b" puts a at x=100 and b at x=150.
                        foreach(string val in starter["Finalshots"].ToString().Split('$'))
                        {
                            g.DrawString(val, boldFont, Brushes.Black, x, y);
                            x += 50;
                        }
                        g.DrawString(starter["finalresult"].ToString(), boldFont, Brushes.Black, 
                            width - 75 - (int)g.MeasureString(starter["finalresult"].ToString(), boldFont).Width, y);
                        y += 26;
                        g.DrawString("Gesamtergebnis: " + starter["fullresult"].ToString(), boldFont, Brushes.Black, 
                            width - 70 - (int)g.MeasureString("Gesamtergebnis: " + starter["fullresult"].ToString(), boldFont).Width, y);
                        y += 44;
                    }
                    else
                    {
                        // Print shot fields
                        for (int s = 0; s < shots; s++)
                        {
                            // Each box is 45×35 with a 10-unit gap, so with 3 shots the boxes
                            // start at x=100, 155 and 210; the sum box sits at width - 140 and
                            // ends at width - 70.
                            g.DrawRectangle(Pens.Black, x, y, 45, 35);
                            x += 45 + 10;
                        }

                        // Print sum field
                        g.DrawRectangle(new Pen(Brushes.Black, 2), width - 140, y, 70, 35);

                        y += 50;
                    }

                    // Next
                    i++;
                    x = 50;
                }
            }
        }

        /// <summary>
        /// You could only check one contest
        /// </summary>
        private void Finals_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unticks every item, then ticks the selected one, so a click on any entry leaves only
            // that entry ticked.
            for (int i = 0; i < clbFinals.Items.Count; i++)
            {
                clbFinals.SetItemChecked(i, false);
            }
            clbFinals.SetItemCheckState(clbFinals.SelectedIndex, CheckState.Checked);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when called through Dispose(), then lets Form
            // release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf mit dem Code-Editor nicht geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            pControl = new Panel();
            cancelButton = new Button();
            previewButton = new Button();
            printButton = new Button();
            panel2 = new Panel();
            cbFinalResult = new CheckBox();
            tfTitle = new TextBox();
            label1 = new Label();
            clbFinals = new CheckedListBox();
            pControl.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // pControl
            // 
            pControl.BackColor = Color.FromArgb(192, 255, 192);
            pControl.Controls.Add(cancelButton);
            pControl.Controls.Add(previewButton);
            pControl.Controls.Add(printButton);
            pControl.Dock = DockStyle.Bottom;
            pControl.Location = new Point(0, 527);
            pControl.Margin = new Padding(8, 7, 8, 7);
            pControl.Name = "pControl";
            pControl.Size = new Size(915, 83);
            pControl.TabIndex = 1;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.FlatStyle = FlatStyle.Flat;
            cancelButton.Location = new Point(619, 17);
            cancelButton.Margin = new Padding(8, 7, 8, 7);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(277, 50);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "Abbrechen";
            cancelButton.Click += CancelButton_Click;
            // 
            // previewButton
            // 
            previewButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            previewButton.FlatStyle = FlatStyle.Flat;
            previewButton.Location = new Point(35, 19);
            previewButton.Margin = new Padding(8, 7, 8, 7);
            previewButton.Name = "previewButton";
            previewButton.Size = new Size(277, 50);
            previewButton.TabIndex = 0;
            previewButton.Text = "Vorschau";
            previewButton.Click += PreviewButton_Click;
            // 
            // printButton
            // 
            printButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            printButton.FlatStyle = FlatStyle.Flat;
            printButton.Location = new Point(325, 19);
            printButton.Margin = new Padding(8, 7, 8, 7);
            printButton.Name = "printButton";
            printButton.Size = new Size(280, 50);
            printButton.TabIndex = 1;
            printButton.Text = "Drucken";
            printButton.Click += PrintButton_Click;
            // 
            // panel2
            // 
            panel2.BackColor = Color.White;
            panel2.Controls.Add(cbFinalResult);
            panel2.Controls.Add(tfTitle);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(clbFinals);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 0);
            panel2.Margin = new Padding(8, 7, 8, 7);
            panel2.Name = "panel2";
            panel2.Size = new Size(915, 527);
            panel2.TabIndex = 0;
            // 
            // cbFinalResult
            // 
            cbFinalResult.AutoSize = true;
            cbFinalResult.Location = new Point(29, 83);
            cbFinalResult.Margin = new Padding(8, 7, 8, 7);
            cbFinalResult.Name = "cbFinalResult";
            cbFinalResult.Size = new Size(445, 36);
            cbFinalResult.TabIndex = 2;
            cbFinalResult.Text = "vorhandene Ergebnisse drucken";
            cbFinalResult.UseVisualStyleBackColor = true;
            // 
            // tfTitle
            // 
            tfTitle.Location = new Point(307, 17);
            tfTitle.Margin = new Padding(8, 7, 8, 7);
            tfTitle.Name = "tfTitle";
            tfTitle.Size = new Size(583, 38);
            tfTitle.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(21, 24);
            label1.Margin = new Padding(8, 0, 8, 0);
            label1.Name = "label1";
            label1.Size = new Size(236, 32);
            label1.TabIndex = 0;
            label1.Text = "Titel / Überschrift:";
            label1.UseMnemonic = false;
            // 
            // clbFinals
            // 
            clbFinals.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            clbFinals.CheckOnClick = true;
            clbFinals.ColumnWidth = 150;
            clbFinals.FormattingEnabled = true;
            clbFinals.Location = new Point(0, 143);
            clbFinals.Margin = new Padding(8, 7, 8, 7);
            clbFinals.MultiColumn = true;
            clbFinals.Name = "clbFinals";
            clbFinals.Size = new Size(908, 334);
            clbFinals.TabIndex = 3;
            clbFinals.ThreeDCheckBoxes = true;
            clbFinals.SelectedIndexChanged += Finals_SelectedIndexChanged;
            // 
            // FinalResultDialog
            // 
            AutoScaleDimensions = new SizeF(16F, 31F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(915, 610);
            Controls.Add(panel2);
            Controls.Add(pControl);
            Margin = new Padding(8, 7, 8, 7);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FinalResultDialog";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Final-Ergebnisse drucken";
            pControl.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
