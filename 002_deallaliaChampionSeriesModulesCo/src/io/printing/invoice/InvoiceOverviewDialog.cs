/*
 * A Windows Forms dialog that lets the user pick clubs and disciplines, totals each club's entry
 * fees and stored bookings, and lays those totals out as numbered pages for preview, printing or
 * PDF export. Each output button calls PreparateCreation, which saves the nzQ setting, copies the
 * checked list items into the two ArrayList fields and passes them to getPrintPages. getPrintPages
 * shows a progress monitor and builds one summary booking per club. It merges faulty entries by
 * CON_ID and lets InvoiceErrorDialog decide whether to go on; a null result means the user stopped
 * there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Framework.Objects.accounting;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.data.invoice;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice
{
	public class InvoiceOverviewDialog : Form
	{
		private Panel pNavigation;
		private Button btClose;
		private Button btPreview;
		private Button btPrint;

		/// <summary>
		/// Shared renderer for preview, print and PDF export; the PDF path must call
		/// InitializePdfPrint before its Doc_PrintPage calls.
		/// </summary>
		private InvoiceOverviewPrint calcPrint = new InvoiceOverviewPrint();
		private Container components;
		private Panel pContent;
		private GroupBox gbChoice;
		private Label lChoiceTitle;
		private CheckedListBox clbClubs;
		private Button bSelectAll;

		/// <summary>
		/// Supplies the discipline names that btSelectContests_Click loads into clbDiciplines,
		/// which starts out empty.
		/// </summary>
		DiszChooser disciplineChooser = new DiszChooser();
		private CheckedListBox clbDiciplines;
		private Label lChoiceDisciplines;
		private Button btSelectContests;
		private Button btPdfPrint;
		private CheckBox cbNoNzQCalculation;

		/// <summary>
		/// Both lists are cleared and refilled from the checked items on every output request, and
		/// hold display strings, not IDs.
		/// </summary>
		ArrayList alPrintDisz = new ArrayList();
		ArrayList alPrintClubs = new ArrayList();

		public InvoiceOverviewDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.Icon = System.Drawing.Icon.FromHandle(Resources.money.GetHicon());

			// Clubs are listed unchecked by their VID_LabelString; getPrintPages later recovers
			// the club name from this text.
			foreach (Club c in DB_Clubs.GetAllClubsAsObject())
				this.clbClubs.Items.Add(c.VID_LabelString, false);

			// Restores the stored state of the nzQ option; PreparateCreation writes it back before
			// each run.
			this.cbNoNzQCalculation.Checked = DB_Settings.GetBoolean("invoicePrintNoNzQCalculation");

			this.pNavigation.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.bSelectAll.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.btPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.btPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.btSelectContests.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			this.btPdfPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pNavigation = new System.Windows.Forms.Panel();
			this.btPdfPrint = new System.Windows.Forms.Button();
			this.btClose = new System.Windows.Forms.Button();
			this.btPreview = new System.Windows.Forms.Button();
			this.btPrint = new System.Windows.Forms.Button();
			this.pContent = new System.Windows.Forms.Panel();
			this.gbChoice = new System.Windows.Forms.GroupBox();
			this.btSelectContests = new System.Windows.Forms.Button();
			this.lChoiceTitle = new System.Windows.Forms.Label();
			this.clbClubs = new System.Windows.Forms.CheckedListBox();
			this.bSelectAll = new System.Windows.Forms.Button();
			this.clbDiciplines = new System.Windows.Forms.CheckedListBox();
			this.lChoiceDisciplines = new System.Windows.Forms.Label();
			this.cbNoNzQCalculation = new System.Windows.Forms.CheckBox();
			this.pNavigation.SuspendLayout();
			this.pContent.SuspendLayout();
			this.gbChoice.SuspendLayout();
			this.SuspendLayout();
			this.pNavigation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.pNavigation.Controls.Add(this.btPdfPrint);
			this.pNavigation.Controls.Add(this.btClose);
			this.pNavigation.Controls.Add(this.btPreview);
			this.pNavigation.Controls.Add(this.btPrint);
			this.pNavigation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pNavigation.Location = new System.Drawing.Point(0, 490);
			this.pNavigation.Name = "pNavigation";
			this.pNavigation.Size = new System.Drawing.Size(743, 45);
			this.pNavigation.TabIndex = 1;
			// 
			// btPdfPrint
			// 
			this.btPdfPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.btPdfPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btPdfPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btPdfPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPdfPrint.Image = global::de.allalia.ChampionSeries.Modules.Configurator.Properties.Resources.pdf;
			this.btPdfPrint.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.btPdfPrint.Location = new System.Drawing.Point(492, 8);
			this.btPdfPrint.Name = "btPdfPrint";
			this.btPdfPrint.Size = new System.Drawing.Size(112, 26);
			this.btPdfPrint.TabIndex = 13;
			this.btPdfPrint.Text = " &PDF-Ausdruck";
			this.btPdfPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btPdfPrint.UseVisualStyleBackColor = false;
			this.btPdfPrint.Click += new System.EventHandler(this.btPdfPrint_Click);
			// 
			// btClose
			// 
			this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btClose.Location = new System.Drawing.Point(631, 8);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(103, 26);
			this.btClose.TabIndex = 2;
			this.btClose.Text = "&Schließen";
			this.btClose.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// btPreview
			// 
			this.btPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPreview.Location = new System.Drawing.Point(246, 8);
			this.btPreview.Name = "btPreview";
			this.btPreview.Size = new System.Drawing.Size(105, 26);
			this.btPreview.TabIndex = 0;
			this.btPreview.Text = "&Vorschau";
			this.btPreview.Click += new System.EventHandler(this.createPreview);
			// 
			// btPrint
			// 
			this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPrint.Location = new System.Drawing.Point(356, 8);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(105, 26);
			this.btPrint.TabIndex = 1;
			this.btPrint.Text = "&Drucken";
			this.btPrint.Click += new System.EventHandler(this.createPrint);
			// 
			// pContent
			// 
			this.pContent.AutoScroll = true;
			this.pContent.Controls.Add(this.cbNoNzQCalculation);
			this.pContent.Controls.Add(this.gbChoice);
			this.pContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pContent.Location = new System.Drawing.Point(0, 0);
			this.pContent.Name = "pContent";
			this.pContent.Size = new System.Drawing.Size(743, 490);
			this.pContent.TabIndex = 0;
			// 
			// gbChoice
			// 
			this.gbChoice.Controls.Add(this.btSelectContests);
			this.gbChoice.Controls.Add(this.lChoiceTitle);
			this.gbChoice.Controls.Add(this.clbClubs);
			this.gbChoice.Controls.Add(this.bSelectAll);
			this.gbChoice.Controls.Add(this.clbDiciplines);
			this.gbChoice.Controls.Add(this.lChoiceDisciplines);
			this.gbChoice.Location = new System.Drawing.Point(10, 12);
			this.gbChoice.Name = "gbChoice";
			this.gbChoice.Size = new System.Drawing.Size(599, 398);
			this.gbChoice.TabIndex = 0;
			this.gbChoice.TabStop = false;
			this.gbChoice.Text = "Auswahl";
			// 
			// btSelectContests
			// 
			this.btSelectContests.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btSelectContests.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btSelectContests.Location = new System.Drawing.Point(317, 361);
			this.btSelectContests.Name = "btSelectContests";
			this.btSelectContests.Size = new System.Drawing.Size(264, 23);
			this.btSelectContests.TabIndex = 6;
			this.btSelectContests.Text = "Disziplinaus&wahl";
			this.btSelectContests.UseVisualStyleBackColor = false;
			this.btSelectContests.Click += new System.EventHandler(this.btSelectContests_Click);
			// 
			// lChoiceTitle
			// 
			this.lChoiceTitle.Location = new System.Drawing.Point(13, 21);
			this.lChoiceTitle.Name = "lChoiceTitle";
			this.lChoiceTitle.Size = new System.Drawing.Size(264, 30);
			this.lChoiceTitle.TabIndex = 0;
			this.lChoiceTitle.Text = "Bitte wählen Sie die Vereine aus, für die Rechnungen gedruckt werden sollen:";
			// 
			// clbClubs
			// 
			this.clbClubs.CheckOnClick = true;
			this.clbClubs.Location = new System.Drawing.Point(13, 51);
			this.clbClubs.Name = "clbClubs";
			this.clbClubs.Size = new System.Drawing.Size(264, 274);
			this.clbClubs.TabIndex = 1;
			// 
			// bSelectAll
			// 
			this.bSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.bSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bSelectAll.Location = new System.Drawing.Point(13, 361);
			this.bSelectAll.Name = "bSelectAll";
			this.bSelectAll.Size = new System.Drawing.Size(264, 23);
			this.bSelectAll.TabIndex = 2;
			this.bSelectAll.Text = "&Alle Vereine auswählen";
			this.bSelectAll.UseVisualStyleBackColor = false;
			this.bSelectAll.Click += new System.EventHandler(this.bSelectAll_Click);
			// 
			// clbDiciplines
			// 
			this.clbDiciplines.CheckOnClick = true;
			this.clbDiciplines.Location = new System.Drawing.Point(317, 51);
			this.clbDiciplines.Name = "clbDiciplines";
			this.clbDiciplines.Size = new System.Drawing.Size(264, 274);
			this.clbDiciplines.TabIndex = 4;
			// 
			// lChoiceDisciplines
			// 
			this.lChoiceDisciplines.Location = new System.Drawing.Point(314, 21);
			this.lChoiceDisciplines.Name = "lChoiceDisciplines";
			this.lChoiceDisciplines.Size = new System.Drawing.Size(160, 15);
			this.lChoiceDisciplines.TabIndex = 3;
			this.lChoiceDisciplines.Text = "Folgende Disziplinen drucken:";
			this.lChoiceDisciplines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbNoNzQCalculation
			// 
			this.cbNoNzQCalculation.AutoSize = true;
			this.cbNoNzQCalculation.Location = new System.Drawing.Point(12, 416);
			this.cbNoNzQCalculation.Name = "cbNoNzQCalculation";
			this.cbNoNzQCalculation.Size = new System.Drawing.Size(155, 17);
			this.cbNoNzQCalculation.TabIndex = 33;
			this.cbNoNzQCalculation.Text = "nzQ-Starts nicht berechnen";
			this.cbNoNzQCalculation.UseVisualStyleBackColor = true;
			// 
			// InvoiceOverviewDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(743, 535);
			this.Controls.Add(this.pContent);
			this.Controls.Add(this.pNavigation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InvoiceOverviewDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " Rechnungsübersicht";
			this.pNavigation.ResumeLayout(false);
			this.pContent.ResumeLayout(false);
			this.pContent.PerformLayout();
			this.gbChoice.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Disposes the form directly; btClose is also the form's CancelButton, so Escape takes the
		/// same path.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.Dispose();
		}

		#region					... new

		/// <summary>
		/// Checks every club; the discipline list is left as it is.
		/// </summary>
		private void bSelectAll_Click(object sender, EventArgs e)
		{
			for (int i=0; i<this.clbClubs.Items.Count; i++)
				this.clbClubs.SetItemChecked(i, true);
		}
		/// <summary>
		/// The setting is stored before building pages, so it persists even if the user then
		/// cancels in the error dialog.
		/// </summary>
		private List<InvoicePage> PreparateCreation()
		{
			DB_Settings.SetBoolean("invoicePrintNoNzQCalculation", this.cbNoNzQCalculation.Checked);

			this.alPrintClubs.Clear();
			this.alPrintDisz.Clear();

			foreach(object o in clbDiciplines.CheckedItems)
				alPrintDisz.Add(o.ToString());

			foreach(object o in clbClubs.CheckedItems)
				alPrintClubs.Add(o.ToString());
	
			return this.getPrintPages(alPrintDisz, alPrintClubs);
		}
		/// <summary>
		/// Null means the user stopped in the error dialog, so no message is shown; an empty list
		/// gets an info box instead.
		/// </summary>
		public void createPreview(object sender, EventArgs e)
		{	
			List<InvoicePage> pages = PreparateCreation();
			if (pages == null)
				return; 

			if (pages.Count == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Ihre Auswahl beinhaltet keine Datensätze!");       
				return;
			}

			this.calcPrint.Preview(pages);
		}
		public void createPrint(object sender, EventArgs e)
		{	
			List<InvoicePage> pages = PreparateCreation();
			if (pages == null)
				return; 

			if (pages.Count == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Ihre Auswahl beinhaltet keine Datensätze!");       
				return;
			}

			this.calcPrint.Print(pages);
		}

		private List<InvoicePage> getPrintPages(ArrayList alDisz, ArrayList alClubs)
		{
			Monitor monitor = new Monitor();
			monitor.Init("Druckinhalte werden erstellt", alDisz.Count + 1, this);
			monitor.Show();
			monitor.Refresh();

			List<InvoicePage> al = new List<InvoicePage>();

			Int32[] arInt = new Int32[2];
			Hashtable ht = new Hashtable();

			List<InvoiceBooking> bookings = new List<InvoiceBooking>();

			foreach (string club in alClubs)
			{
				// The label must have its first space at index 4 or 5, and the text after it is
				// the club name used to look up the VID; for "1234 Name", i is 4 and the name is
				// "Name". Otherwise an alert is logged and the exception leaves this method
				// uncaught.
				int i = club.IndexOf(' ');
				if (!(i == 4 || i == 5))
				{
					ModuleContext.Instance.HostMessageBoxes.LogAlert(this, "divifind vid|clu name failed.");
					throw new Exception("Could not identify club. Please contact support@vendor-support.example");
				}
				int vid = DB_Clubs.GetVID(club.Substring(i+1));
				// Only contests whose Discipline text matches a checked discipline are passed, so
				// with no discipline checked the list is empty.
				InvoiceCollection errors = DB_Entryfees.GetStartsForClub(vid, ContestControl.AllContests.FindAll(c => alDisz.Contains(c.Discipline.ToString())), false, false, this.cbNoNzQCalculation.Checked, 0);

				List<InvoiceBooking> active = errors.Bookings;
				List<InvoiceBooking> saved = DB_Invoices.GetBookingsForClub(vid);

				// One summary row per club: Count 1, Label the VID, and Value the sum of all
				// active starts plus all saved bookings.
				InvoiceBooking bookingForClub = new InvoiceBooking();
				bookingForClub.Count = 1;
				bookingForClub.Value = 0;
				bookingForClub.Label = vid.ToString();
				bookingForClub.ClubLabel = club.Substring(i+1);

				foreach (InvoiceBooking booking in active)
					bookingForClub.Value += booking.Sum();

				foreach (InvoiceBooking booking in saved)
					bookingForClub.Value += booking.Sum();

				foreach (InvoiceValues badBooking in errors.Errors.Values)
				{
					// Faulty entries are merged by CON_ID across all clubs. The first one is kept,
					// and a later one only supplies TeamValue while the kept one still holds -2.
					InvoiceValues vhtValues = ht[badBooking.CON_ID] as InvoiceValues;
					if(vhtValues == null)
					{
						vhtValues = badBooking;
						ht[vhtValues.CON_ID] = vhtValues;
					}
					else 
						if (vhtValues.TeamValue == -2)
						vhtValues.TeamValue = badBooking.TeamValue;
				}
				bookings.Add(bookingForClub);
				monitor.PerformStep();
			}

			// Ordered by InvoiceBooking's own comparison before being laid out on pages.
			bookings.Sort();

			monitor.AddText(-1, "Daten werden überprüft", false);
			
			InvoiceErrorDialog invoiceDialog = new InvoiceErrorDialog();

			// The merged faulty entries from all clubs are sorted and shown together; the monitor
			// is finished before the dialog opens.
			List<InvoiceValues> hashTableValuesList = new List<InvoiceValues>();
			foreach (InvoiceValues hashTableValue in ht.Values)
			{
				hashTableValuesList.Add(hashTableValue);
			}
			hashTableValuesList.Sort();
			invoiceDialog.ErroneousData = hashTableValuesList;

			monitor.Finish();

			System.Windows.Forms.DialogResult dlgResult = invoiceDialog.ContinuePrinting();

			invoiceDialog.Dispose();

			// Only OK or Yes build pages; any other result falls through to return null.
			switch(dlgResult)
			{
				case DialogResult.OK:
				case DialogResult.Yes:
				{
					//----- Seitenzahl berechnen ---------
					int footerHeight = 4;
					// Page count: rows are the bookings plus the info text lines plus a 4-row
					// footer. If the stored text is empty, Split yields one empty element, and
					// that line and the footer are taken off. Then 46 rows are removed per page:
					// with 50 bookings and 3 lines, 57 becomes 11 and then -35, giving two pages.
					string[] arStr = DB_Settings.GetString("InvoicePrintInfoTextOv").Split(new string[1]{"\r\n"}, StringSplitOptions.None);
					int pageCounter = 0;
					int remainingInvoicesToPrint = bookings.Count + arStr.Length + footerHeight;
					if (arStr.Length == 0 || arStr[0].Length == 0)
					{
						remainingInvoicesToPrint -= footerHeight;
						remainingInvoicesToPrint--;
					}
					while(remainingInvoicesToPrint > 0)
					{
						remainingInvoicesToPrint -= 46;
						pageCounter++;
					}
					//---------------------------------

					decimal sumValue = 0;
					// The grand total over all clubs is set on every page.
					foreach(InvoiceBooking currentBooking in bookings)
						sumValue += currentBooking.Sum();

					bool sumPrinted = false;
					bool textAlreadyBegun = false;

					// arInt[0] is a row cursor that runs across all pages; page i takes rows until
					// the cursor reaches PRINT_ROWS_PER_PAGE*i.
					for (int i=1; i<=pageCounter; i++)
					{
						InvoicePage page = new InvoicePage();
						page.SumValue = sumValue;
						page.Bookings = new List<InvoiceBooking>();
						while(arInt[0] < bookings.Count && arInt[0] < (InvoiceListPrint.PRINT_ROWS_PER_PAGE*i))
						{
							page.Bookings.Add(bookings[arInt[0]]);
							arInt[0]++;
						}
						// The sum takes two rows and goes on the first page where the cursor is
						// still at least two rows below that page's limit.
						if(!sumPrinted && arInt[0] <= (InvoiceListPrint.PRINT_ROWS_PER_PAGE*i)-2)
						{
							page.PrintSum = true;
							arInt[0] += 2;
							sumPrinted = true;
						}
						page.TextBegin = false;
						page.Text = new List<string>();
						// Text lines follow only once the sum is placed. On the first text row the
						// cursor jumps by footerHeight-2, so that pos starts at 0. With 10
						// bookings the cursor goes 10, then 12 after the sum and 14 after the
						// jump, and pos = 14-(10+4) = 0. The loop stops when pos reaches
						// arStr.Length.
						while (sumPrinted && arInt[0] < bookings.Count+(arStr.Length+footerHeight) && arInt[0] < (InvoiceListPrint.PRINT_ROWS_PER_PAGE*i))
						{
							if(!textAlreadyBegun)
							{
								page.TextBegin = true;
								arInt[0] += (footerHeight-2);
								textAlreadyBegun = true;
							}
							int pos = arInt[0]- (bookings.Count+footerHeight);
							page.Text.Add(arStr[pos]);
							arInt[0]++;
						}
						page.Page = i;
						page.PageCount = pageCounter;

						al.Add(page);
					}
					return al;
				}
			}
			al.Clear();
			al = null;  

			return null;
		}

		#endregion

		#region					... eventhandling

		/// <summary>
		/// Replaces the discipline list with the chooser's result, with every entry checked.
		/// </summary>
		private void btSelectContests_Click(object sender, System.EventArgs e)
		{

			ArrayList discs = this.disciplineChooser.getDisciplines();

			this.clbDiciplines.Items.Clear();
			foreach(string disc in discs)
			{
				this.clbDiciplines.Items.Add(disc, true);
			}
		}

		/// <summary>
		/// Runs the same page building and checks as preview and print before asking for a file
		/// name.
		/// </summary>
		private void btPdfPrint_Click(object sender, System.EventArgs e)
		{
			List<InvoicePage> pages = PreparateCreation();
			if (pages == null)
				return;

			if (pages.Count == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowInfo(this, "Ihre Auswahl beinhaltet keine Datensätze!");       
				return;
			}

			SaveFileDialog dialog = new SaveFileDialog();
			dialog.FileName = "Rechnungsübersicht";
			dialog.DefaultExt = "pdf";
			dialog.Filter = "PDF-Dateien (*.pdf)|*.pdf";
			dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
			{
				string filename = dialog.FileName;
				// Adds one A4 PDF page per InvoicePage and calls Doc_PrintPage once with each
				// page's graphics.
				PdfDocument pdDoc = new PdfDocument(filename);
				pdDoc.Info.Creator = "ChampionShot, www.shooting-app.example";
				pdDoc.Info.CreationDate = DateTime.Now;
				this.calcPrint.InitializePdfPrint(pages);
				for(int i=0;i<pages.Count;i++)
				{
					PdfPage curPage = pdDoc.AddPage();
					curPage.Size = PageSize.A4;
					XGraphics graph = XGraphics.FromPdfPage(curPage);
					graph = this.calcPrint.Doc_PrintPage(graph);
				}
				// With pages, the file is closed and its name handed to Process.Start. Otherwise a
				// blank page is added before closing and an error box is shown.
				if(pdDoc.PageCount>0)
				{
					pdDoc.Close();
					Process.Start(filename);
				}
				else
				{
					PdfPage curPage = pdDoc.AddPage();
					curPage.Size = PageSize.A4;
					pdDoc.Close();
					MessageBox.Show(this, "Es konnten keine Daten für den Ausdruck gefunden werden!", "Keine Daten vorhanden", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		}
		#endregion

	}
}
