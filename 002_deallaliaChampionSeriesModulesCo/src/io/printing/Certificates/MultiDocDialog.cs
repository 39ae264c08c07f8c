/*
 * Builds certificates from a chosen template and prints or previews them, either for checked clubs
 * and contests (first tab) or for one member's contests (second tab). Print_Click and
 * Preview_Click check the active tab's inputs, then call CreateCertifications. That method builds
 * a SingleDataFactory and a print factory from the template and stores them in fields that the
 * shared PrintDocument's handlers read. BeginPrint resets the page counters, and each PrintPage
 * event asks the print factory for one page until the requested range or the document count is
 * reached. A template must be loaded into docSingle first; it is also drawn into the small preview
 * box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;

using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput;
using de.allalia.Framework.Licence;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.Certification.IO;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates;
using Document = de.allalia.Certification.IO.Document;


namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates
{
    public partial class MultiDocDialog : Form
    {
        /// <summary>
        /// Used only for its width/height ratio, which sizes the preview box like an upright
        /// A-series page (841 by 1189).
        /// </summary>
        readonly Size DIN_A4 = new Size(841, 1189);

        /// <summary>
        /// Template loaded by ChooseSingleDoc_Click. It stays null until a file opens successfully,
        /// and it is disposed whenever another file is chosen.
        /// </summary>
        Document docSingle = null;
        /// <summary>
        /// Both factories are replaced on every CreateCertifications call. The print handlers read
        /// them, so a print job is only started after CreateCertifications has returned true.
        /// </summary>
        private SingleDataFactory dataFactorySingle;
        private IPrintFactory printFactorySingle;
        /// <summary>
        /// One document is reused for every print and preview, so its event handlers are attached
        /// once, in the constructor.
        /// </summary>
        readonly PrintDocument printDocument;

        /// <summary>
        /// actualPage is the zero-based page index passed to the print factory. pagesPrinted counts
        /// pages already emitted in a page-range job. BeginPrint resets both for each job.
        /// </summary>
        private int actualPage,
                    pagesPrinted;

        public MultiDocDialog()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            this.Icon = Icon.FromHandle(Resources.printer.GetHicon());
            // PrintDocument erzeugen + Event für das Drucken anmelden
            this.printDocument = new PrintDocument();
            // Every preview and every print is a separate job that raises BeginPrint once and then
            // PrintPage once per page.
            this.printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            this.printDocument.BeginPrint += new PrintEventHandler(this.PrintDocument_BeginPrint);

            //Clubs
            foreach (Framework.Objects.StaticData.Club club in db.DB_Clubs.GetAllFromChampionship())
                this.clbClubs.Items.Add(club, false);

            // Keeps the designer height and derives the width from the page ratio, e.g. height 184
            // gives 841 * (184 / 1189) ≈ 130.1, truncated to 130.
            this.pbPreview.Width = (int)(this.DIN_A4.Width * ((double)this.pbPreview.Height / this.DIN_A4.Height));
            this.pbPreview.Paint += new PaintEventHandler(this.Preview_Paint);

            // Theme colours from the module context replace the fixed green set in the designer.
            this.pNav.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.pNav.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btSearchMember.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.bSelectAllClubs.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btDisziChooser.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btSearchMember.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btDisziChooserSingle.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btChooseSingleDoc.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            // The radio button shows a membership-number label instead of "WKP-Nr:" when the
            // licence's association compares equal (CompareTo returns 0) to one specific value.
            this.rbWKP.Text = (LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0) ? "Mitgliedsnr.:" : "WKP-Nr:";
        }

        /// <summary>
        /// Only checks items; nothing here clears the selection again.
        /// </summary>
        void SelectAllClubs_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.clbClubs.Items.Count; i++)
            {
                this.clbClubs.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Resolves a WKP, either by a name lookup through MemberChoice or straight from the WKP
        /// box. It then shows that member's name and WKP. The filled wkpLabel is what the single
        /// tab later treats as the chosen member.
        /// </summary>
        void Search_Click(object sender, EventArgs e)
        {
            string wkp;
            if (this.rbName.Checked)
            {
                MemberChoice memberChoice = new MemberChoice();
                wkp = memberChoice.GetWKP(this.tbName.Text, this.tbFirstName.Text);

                // "CANCEL" and "NONE" are marker strings returned by GetWKP. In both cases the
                // name field is reselected and the labels keep their previous member.
                if (wkp == "CANCEL")
                {
                    this.tbName.SelectAll();
                    this.tbName.Focus();
                    return;
                }
                else if (wkp == "NONE")
                {
                    this.tbName.SelectAll();
                    this.tbName.Focus();
                    ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Keine passenden Mitglieder gefunden.");
                    return;
                }
            }
            else
            {
                wkp = this.tbWKP.Text;
            }

            Framework.Objects.StaticData.Member member = db.DB_Members.GetMemberByWKP(wkp);
            this.nameLabel.Text = member.Name;
            this.wkpLabel.Text = member.WKP;
        }

        /// <summary>
        /// Switching modes raises CheckedChanged on both radio buttons, so this handler and
        /// WKP_CheckedChanged each apply the same state. Only the input belonging to the checked
        /// mode is enabled.
        /// </summary>
        void Name_CheckedChanged(object sender, EventArgs e)
        {
            //tbName changed
            if (this.rbName.Checked)
            {
                this.tbWKP.Enabled = false;
                this.tbName.Enabled = true;
                this.tbFirstName.Enabled = true;
                this.tbName.Focus();
                this.tbName.SelectAll();
            }
            else
            {
                this.tbWKP.Enabled = true;
                this.tbWKP.Focus();
                this.tbWKP.SelectAll();
                this.tbName.Enabled = false;
                this.tbFirstName.Enabled = false;
            }
        }

        void WKP_CheckedChanged(object sender, EventArgs e)
        {
            //tbWKP changed
            if (this.rbWKP.Checked)
            {
                this.tbWKP.Enabled = true;
                this.tbWKP.Focus();
                this.tbWKP.SelectAll();
                this.tbName.Enabled = false;
                this.tbFirstName.Enabled = false;
            }
            else
            {
                this.tbWKP.Enabled = false;
                this.tbName.Enabled = true;
                this.tbFirstName.Enabled = true;
                this.tbName.Focus();
                this.tbName.SelectAll();
            }
        }

        /// <summary>
        /// Replaces the first tab's list with the chooser's contests, all checked. The items stay
        /// Contest objects and are converted to ContestStartplan at print time.
        /// </summary>
        void DisziChooser_Click(object sender, EventArgs e)
        {
            ContestChooser contestChooser = new ContestChooser(view.controlforms.conteschooser.CurrentProjectModel.Instance, true);

            List<Contest> contestList = contestChooser.GetContests();
            this.clbContests.Items.Clear();
            foreach (Contest contest in contestList)
                this.clbContests.Items.Add(contest, true);
        }

        /// <summary>
        /// Unlike the first tab, this list holds ContestStartplan objects built from CON_ID, which
        /// is why Print_Click casts these items directly.
        /// </summary>
        void DisziChooserSingle_Click(object sender, EventArgs e)
        {
            ContestChooser contestChooser = new ContestChooser(view.controlforms.conteschooser.CurrentProjectModel.Instance, true);

            List<Contest> contestList = contestChooser.GetContests();
            this.clbContests2.Items.Clear();
            foreach (Contest contest in contestList)
                this.clbContests2.Items.Add(new ContestStartplan(contest.CON_ID), true);
        }



        /// <summary>
        /// Disposes any earlier template before opening a new one. If the file can't be opened,
        /// docSingle is left null, so CreateCertifications later refuses with an alert.
        /// </summary>
        void ChooseSingleDoc_Click(object sender, EventArgs e)
        {
            if (this.docSingle != null)
            {
                this.docSingle.Dispose();
                this.docSingle = null;
            }

            this.docSingle = new Document();
            if (!this.docSingle.ChooseFile(this))
            {
                this.docSingle.Dispose();
                this.docSingle = null;
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Datei konnte nicht geöffnet werden!");
            }
            // Repaints the preview box, showing the new template or nothing if loading failed.
            this.pbPreview.Refresh();
            GC.Collect();
        }

        /// <summary>
        /// Draws the template scaled to the box height. With no template loaded, the box stays
        /// blank.
        /// </summary>
        void Preview_Paint(object sender, PaintEventArgs e)
        {
            this.docSingle?.CreatePreview(e.Graphics, this.pbPreview.Height);
        }

        /// <summary>
        /// Tab index 0 is the club tab and any other index is the single-member tab. Each branch
        /// checks its inputs, builds the certificates, and only then opens the print dialog on the
        /// shared document.
        /// </summary>
        void Print_Click(object sender, EventArgs e)
        {
            if (this.tcPrintOption.SelectedIndex == 0)
            {
                //Checks
                if (this.clbClubs.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Verein aus!");
                    return;
                }
                if (this.clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                // Converts each checked Contest into a ContestStartplan by its CON_ID. This branch
                // passes the club list and a null WKP; the single branch does the reverse.
                List<ContestStartplan> contestList = this.clbContests.CheckedItems.Cast<Contest>().ToList().Select(contest => new ContestStartplan(contest.CON_ID)).ToList();
                List<Framework.Objects.StaticData.Club> clubList = this.clbClubs.CheckedItems.Cast<Framework.Objects.StaticData.Club>().ToList();

                if (this.CreateCertifications(contestList, clubList, null))
                {
                    PrintDialog printDialog = new PrintDialog();
                    printDialog.Document = this.printDocument;
                    // Lets the user pick a page range, which PrintDocument_PrintPage reads through
                    // PrintRange.SomePages.
                    printDialog.AllowSomePages = true;

                    if (printDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.printDocument.Print();
                    }
                    printDialog.Dispose();
                }
            }
            else
            {
                // A member counts as chosen only once Search_Click has filled wkpLabel. Typing a
                // WKP without searching is not enough.
                if (this.wkpLabel.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie zuerst ein Mitglied aus!");
                    return;
                }
                if (this.clbContests2.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                List<ContestStartplan> contestList = this.clbContests2.CheckedItems.Cast<ContestStartplan>().ToList();

                if (this.CreateCertifications(contestList, null, this.wkpLabel.Text))
                {
                    PrintDialog printDialog = new PrintDialog();
                    printDialog.Document = this.printDocument;
                    printDialog.AllowSomePages = true;

                    if (printDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.printDocument.Print();
                    }
                    printDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Same checks and build steps as Print_Click, but the result goes to a maximized preview.
        /// The preview runs its own BeginPrint/PrintPage job over the same factories.
        /// </summary>
        void Preview_Click(object sender, EventArgs e)
        {
            if (this.tcPrintOption.SelectedIndex == 0)
            {
                //Checks
                if (this.clbClubs.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Verein aus!");
                    return;
                }
                if (this.clbContests.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                List<ContestStartplan> contestList = this.clbContests.CheckedItems.Cast<Contest>().ToList().Select(contest => new ContestStartplan(contest.CON_ID)).ToList(); ;
                List<Framework.Objects.StaticData.Club> clubList = this.clbClubs.CheckedItems.Cast<Framework.Objects.StaticData.Club>().ToList();

                if (this.CreateCertifications(contestList, clubList, null))
                {
                    PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                    printPreviewDialog.Document = this.printDocument;
                    printPreviewDialog.WindowState = FormWindowState.Maximized;
                    printPreviewDialog.ShowDialog(this);
                    printPreviewDialog.Dispose();
                }
            }
            else
            {
                if (this.wkpLabel.Text.Length == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie zuerst ein Mitglied aus.");
                    return;
                }
                if (this.clbContests2.CheckedItems.Count == 0)
                {
                    ModuleContext.Instance.MessageBoxes.ShowInfo("Wählen Sie mindestens einen Wettkampf aus!");
                    return;
                }

                List<ContestStartplan> contestList = this.clbContests2.CheckedItems.Cast<ContestStartplan>().ToList(); ;

                if (this.CreateCertifications(contestList, null, this.wkpLabel.Text))
                {
                    PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
                    printPreviewDialog.Document = this.printDocument;
                    printPreviewDialog.WindowState = FormWindowState.Maximized;
                    printPreviewDialog.ShowDialog(this);
                    printPreviewDialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Erstellt die Urkunden (Singleurkunden).
        /// </summary>
        /// <returns>False, wenn keine Urkunden gedruckt werden sollen, da keine Ergebnisse gefunden wurden.</returns>
        public bool CreateCertifications(List<ContestStartplan> contestList, List<Framework.Objects.StaticData.Club> clubList, string wkp)
        {
            // Without a template there is no print factory, so the caller gets false and opens no
            // dialog.
            if (this.docSingle == null)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde keine Urkunde ausgewählt!!");
                return false;
            }

            // Progress is sized by the number of contests in the list.
            Monitor monitor = new Monitor();
            monitor.Init("Druckinhalte werden erstellt...", contestList.Count, this);
            monitor.Show();
            monitor.Refresh();

            // The places count must parse as an integer, otherwise nothing is printed. The
            // designer starts it at 3.
            if (!int.TryParse(this.tfSinglePlaces.Text, out int places))
            {
                // The monitor is disposed on this early exit as well as after Create.
                monitor.Dispose();
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Ungültige Anzahl Plätze!");
                return false;
            }
            this.dataFactorySingle = new SingleDataFactory(contestList, places);
            this.printFactorySingle = this.docSingle.GetPrintFactory(this.dataFactorySingle);
            // Mono's preview leaves its controller on the document and Mono's print dialog wraps
            // the one it finds: each print or preview starts from the standard controller, as on .NET.
            this.printDocument.PrintController = new StandardPrintController();
            // Fills the data factory with one document per certificate. The flags come from the
            // option checkboxes (final, hidden multi flag, class name), and the selection is
            // either the club list or the single WKP.
            this.dataFactorySingle.Create(monitor, this.printFactorySingle, this.cbFinal.Checked, this.cbMulti.Checked, this.cbPrintClass.Checked, clubList, wkp);
            monitor.Dispose();

            // An empty result returns false, so neither the print dialog nor the preview opens.
            if (this.dataFactorySingle.GetDocumentCount() == 0)
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurden keine Ergebnisse gefunden,\nes kann keine Urkunde gedruckt werden!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// cbMulti is hidden in the designer, so this property is the only way to change the flag
        /// passed to Create. Setting it also switches the window title between the multi and single
        /// wording.
        /// </summary>
        public bool MultiDocEnabled
        {
            get => this.cbMulti.Checked;
            set
            {
                this.cbMulti.Checked = value;
                if (value)
                    this.Text = "Multi-Urkunden-Ausdruck";
                else
                    this.Text = "Einzel-Urkunden-Ausdruck";
            }
        }

        //######################Printing
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Each job starts from page index 0. A job with no documents is cancelled before any
            // page is requested.
            this.actualPage = 0;
            this.pagesPrinted = 0;

            if (this.dataFactorySingle.GetDocumentCount() == 0)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Prints one page per call. Example with pages 2 to 4 requested and 5 documents: calls
        /// print indices 1, 2 and 3. After the third call actualPage is 4, which equals toPage, so
        /// the job stops.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            int maxPages = this.dataFactorySingle.GetDocumentCount();
            int fromPage = e.PageSettings.PrinterSettings.FromPage;
            int toPage = e.PageSettings.PrinterSettings.ToPage;

            bool printPageRange = e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages;
            if (printPageRange)
            {
                // A range past the document count, or starting at 0, cancels the job with a
                // message naming the bad value.
                if (toPage > maxPages || fromPage == 0)
                {
                    string msg = null;
                    if (toPage > maxPages)
                        msg = "Seite " + toPage + " kann nicht gedruckt werden,\nes existieren lediglich " + maxPages + " Seiten.";
                    else if (fromPage == 0)
                        msg = "Seite 0 existiert nicht.";
                    ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Falsche Eingabe:\n" + msg);
                    e.Cancel = true;
                    return;
                }

                // In range mode the index is recomputed on every call from the range start plus
                // the pages already printed. The post-increment advances pagesPrinted for the next
                // call.
                this.actualPage = fromPage - 1 + this.pagesPrinted++;

            }

            IPrintFactory printFactory = this.printFactorySingle;
            int nextPageNumber = this.actualPage;
            try
            {
                printFactory.PrintDocument(e, nextPageNumber);
                this.actualPage++;

                //end printing...
                if ((printPageRange && this.actualPage == toPage) || (this.actualPage == maxPages))
                {
                    e.HasMorePages = false;
                    // Restores the print range to all pages when the job ends, so a later job
                    // started from the same settings does not reuse the old range.
                    e.PageSettings.PrinterSettings.PrintRange = PrintRange.AllPages;
                    return;
                }

                e.HasMorePages = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged under this class name. HasMorePages keeps its default
                // (false), so the job ends on that page.
                de.allalia.Libraries.IO.Log.Err.WriteLine(this.GetType().Name, ex.Message);
            }
        }
    }
}
