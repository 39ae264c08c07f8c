/*
 * Lets the user pick contests, choose a single and a team certificate template, and then preview
 * or print the certificates for the top places of each contest. Choose_Click fills the checked
 * contest list, and the two template buttons load a Document each and show its image.
 * CreateCertifications checks the inputs and fills a data factory and a print factory per
 * certificate type. One shared PrintDocument then prints them. Its BeginPrint and PrintPage
 * handlers walk a single running page index, first across all single certificates and then across
 * all team certificates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System.Drawing.Printing;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Certification.IO;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.IO;
using de.allalia.Certification.Components;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.Libraries.Utils;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates
{
	/// <summary>
	/// Summary description for CertificateOverview.
	/// </summary>
	public class CertificateOverview : Form
	{

		/// <summary>
		/// Template documents owned by this form: each is disposed before it is replaced, and it
		/// stays null until a file has been opened.
		/// </summary>
		private Document docSingle;
		private Document docTeam;
		private IPrintFactory printFactorySingle;
		private IPrintFactory printFactoryTeam;
		private SingleDataFactory dataFactorySingle;
		private TeamDataFactory dataFactoryTeam;
		private readonly PrintDocument printDocument;
		private Button bCancel;
		private Panel pHelp;
		private RichTextBox tbHelp;
		private Label lHelp;
		private readonly Container components;
		private Button bPreviewPrint;
		private GradientPanel pButtons;
		private Button bChoose;
		private CheckedListBox lbContests;
		private CheckBox cbSingle;
		private CheckBox cbTeams;
		private Button btChooseSingleDoc;
		private Label label2;
		private TextBox tfSinglePlaces;
		private Label label1;
		private GroupBox gbSinglePreview;
		private PictureBox pbPreview;
		private CheckBox cbFinal;
		private GroupBox gbTeamPreview;
		private PictureBox pbPrev_Teams;
		private Button btChooseTeamDoc;
		private Label label3;
		private TextBox tfTeamPlaces;
		private Label label4;
		private GroupBox gbChoice;
		private GroupBox gbSingleOpts;
		private GroupBox gbTeamOpts;
		private Button btTeamPreview;
		private Button btSinglePreview;
		private CheckBox cbMulti;
		private Button bPrint;
		/// <summary>
		/// Zero-based index of the next page across single pages followed by team pages; reset in
		/// BeginPrint.
		/// </summary>
		private int actualPage;
		/// <summary>
		/// Pages already printed in the current run, used only to step through a user-chosen page
		/// range.
		/// </summary>
		private int pagesPrinted;

		/// <summary>
		/// Only the ratio of these values is used, to give the preview boxes the page's
		/// proportions.
		/// </summary>
		private readonly Size DIN_A4 = new Size(841, 1189);

		private readonly ContestChooser contestChooser = new ContestChooser(CurrentProjectModel.Instance, true);
		private List<Contest> contests = new List<Contest>();

		public CertificateOverview()
		{
			InitializeComponent();

			Icon = Icon.FromHandle(Resources.printer.GetHicon());

			if (ModuleContext.Instance.IsVMReport)
			{
				string quickDir = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Help.Quick");
				RTFUtil.LoadFile(tbHelp, quickDir + @"\certfovw_vm.csht");
			}
			else
			{
				string quickDir = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Help.Quick");
				RTFUtil.LoadFile(tbHelp, quickDir + @"\certfovw.csht");
			}


			// Keeps the box height and derives the width from the page ratio, e.g. height 184
			// gives 841 * 184 / 1189 = 130.15, truncated to 130.
			pbPreview.Width = (int)(DIN_A4.Width * ((double)pbPreview.Height / DIN_A4.Height)); 
			pbPreview.Paint += new PaintEventHandler(Preview_Paint);

			pbPrev_Teams.Width = (int)(DIN_A4.Width * ((double)pbPrev_Teams.Height / DIN_A4.Height)); 
			pbPrev_Teams.Paint += new PaintEventHandler(Prev_Teams_Paint);

			printDocument = new PrintDocument();
			printDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
			printDocument.BeginPrint += new PrintEventHandler(PrintDocument_BeginPrint);

			// The club variant fixes the window size and hides every team control and the final
			// option, so only single certificates can be made.
			if (ModuleContext.Instance.IsChampionClub)
			{
				Size = new Size(400, 600);
				MinimumSize = new Size(400, 600);
				MaximumSize = new Size(400, 600);
				Size = new Size(400, 600);
				gbSingleOpts.Width = gbChoice.Width;
				gbSinglePreview.Width = gbChoice.Width;
				cbTeams.Visible = false; // hide teams function for the club version
				gbTeamOpts.Visible = false;
				gbTeamPreview.Visible = false;
				cbFinal.Visible = false;
			}

			// The report variant keeps its window size and the final option but also hides the
			// team controls.
			if (ModuleContext.Instance.IsVMReport)
			{
				cbTeams.Visible = false;
				gbTeamOpts.Visible = false;
				gbTeamPreview.Visible = false;
			}

			pButtons.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
			pButtons.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;

			btSinglePreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btTeamPreview.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			bCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			bChoose.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			btChooseSingleDoc.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			bPreviewPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
			bPrint.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateOverview));
			this.pButtons = new GradientPanel();
			this.bCancel = new Button();
			this.bPreviewPrint = new Button();
			this.bPrint = new Button();
			this.pHelp = new Panel();
			this.tbHelp = new RichTextBox();
			this.lHelp = new Label();
			this.gbChoice = new GroupBox();
			this.bChoose = new Button();
			this.lbContests = new CheckedListBox();
			this.cbSingle = new CheckBox();
			this.cbTeams = new CheckBox();
			this.gbSingleOpts = new GroupBox();
			this.cbMulti = new CheckBox();
			this.cbFinal = new CheckBox();
			this.btChooseSingleDoc = new Button();
			this.label2 = new Label();
			this.tfSinglePlaces = new TextBox();
			this.label1 = new Label();
			this.gbSinglePreview = new GroupBox();
			this.btSinglePreview = new Button();
			this.pbPreview = new PictureBox();
			this.gbTeamPreview = new GroupBox();
			this.btTeamPreview = new Button();
			this.pbPrev_Teams = new PictureBox();
			this.gbTeamOpts = new GroupBox();
			this.btChooseTeamDoc = new Button();
			this.label3 = new Label();
			this.tfTeamPlaces = new TextBox();
			this.label4 = new Label();
			this.pButtons.SuspendLayout();
			this.pHelp.SuspendLayout();
			this.gbChoice.SuspendLayout();
			this.gbSingleOpts.SuspendLayout();
			this.gbSinglePreview.SuspendLayout();
			((ISupportInitialize)(this.pbPreview)).BeginInit();
			this.gbTeamPreview.SuspendLayout();
			((ISupportInitialize)(this.pbPrev_Teams)).BeginInit();
			this.gbTeamOpts.SuspendLayout();
			this.SuspendLayout();
			// 
			// pButtons
			// 
			this.pButtons.BorderStyle = BorderStyle.FixedSingle;
			this.pButtons.Controls.Add(this.bCancel);
			this.pButtons.Controls.Add(this.bPreviewPrint);
			this.pButtons.Controls.Add(this.bPrint);
			this.pButtons.Dock = DockStyle.Bottom;
			this.pButtons.GradientColorTwo = Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
			this.pButtons.Location = new Point(0, 622);
			this.pButtons.Name = "pButtons";
			this.pButtons.Size = new Size(638, 40);
			this.pButtons.TabIndex = 5;
			// 
			// bCancel
			// 
			this.bCancel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Right))));
			this.bCancel.DialogResult = DialogResult.Cancel;
			this.bCancel.FlatStyle = FlatStyle.Flat;
			this.bCancel.Location = new Point(508, 7);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new Size(120, 24);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "&Schließen";
			// 
			// bPreviewPrint
			// 
			this.bPreviewPrint.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Right))));
			this.bPreviewPrint.FlatStyle = FlatStyle.Flat;
			this.bPreviewPrint.Location = new Point(253, 7);
			this.bPreviewPrint.Name = "bPreviewPrint";
			this.bPreviewPrint.Size = new Size(120, 24);
			this.bPreviewPrint.TabIndex = 0;
			this.bPreviewPrint.Text = "&Vorschau";
			this.bPreviewPrint.Click += new EventHandler(this.PreviewPrint_Click);
			// 
			// bPrint
			// 
			this.bPrint.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Right))));
			this.bPrint.FlatStyle = FlatStyle.Flat;
			this.bPrint.Location = new Point(381, 7);
			this.bPrint.Name = "bPrint";
			this.bPrint.Size = new Size(120, 24);
			this.bPrint.TabIndex = 1;
			this.bPrint.Text = "&Drucken";
			this.bPrint.Click += new EventHandler(this.Print_Click);
			// 
			// pHelp
			// 
			this.pHelp.BorderStyle = BorderStyle.FixedSingle;
			this.pHelp.Controls.Add(this.tbHelp);
			this.pHelp.Controls.Add(this.lHelp);
			this.pHelp.Dock = DockStyle.Right;
			this.pHelp.Location = new Point(501, 0);
			this.pHelp.Name = "pHelp";
			this.pHelp.Size = new Size(137, 622);
			this.pHelp.TabIndex = 6;
			// 
			// tbHelp
			// 
			this.tbHelp.BackColor = Color.White;
			this.tbHelp.BorderStyle = BorderStyle.None;
			this.tbHelp.Cursor = Cursors.Default;
			this.tbHelp.Dock = DockStyle.Fill;
			this.tbHelp.ForeColor = Color.Gray;
			this.tbHelp.Location = new Point(0, 27);
			this.tbHelp.Name = "tbHelp";
			this.tbHelp.ReadOnly = true;
			this.tbHelp.Size = new Size(135, 593);
			this.tbHelp.TabIndex = 1;
			this.tbHelp.TabStop = false;
			this.tbHelp.Text = "";
			// 
			// lHelp
			// 
			this.lHelp.BackColor = Color.White;
			this.lHelp.Dock = DockStyle.Top;
			this.lHelp.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lHelp.ForeColor = Color.FromArgb(((byte)(128)), ((byte)(128)), ((byte)(255)));
			this.lHelp.Image = ((Image)(resources.GetObject("lHelp.Image")));
			this.lHelp.ImageAlign = ContentAlignment.TopLeft;
			this.lHelp.Location = new Point(0, 0);
			this.lHelp.Name = "lHelp";
			this.lHelp.Size = new Size(135, 27);
			this.lHelp.TabIndex = 0;
			this.lHelp.Text = "      Hinweise:";
			// 
			// gbChoice
			// 
			this.gbChoice.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.gbChoice.Controls.Add(this.bChoose);
			this.gbChoice.Controls.Add(this.lbContests);
			this.gbChoice.Location = new Point(8, 8);
			this.gbChoice.Name = "gbChoice";
			this.gbChoice.Size = new Size(484, 145);
			this.gbChoice.TabIndex = 0;
			this.gbChoice.TabStop = false;
			this.gbChoice.Text = "Auswahl";
			// 
			// bChoose
			// 
			this.bChoose.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.bChoose.BackColor = Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
			this.bChoose.FlatStyle = FlatStyle.Flat;
			this.bChoose.Location = new Point(7, 107);
			this.bChoose.Name = "bChoose";
			this.bChoose.Size = new Size(467, 24);
			this.bChoose.TabIndex = 1;
			this.bChoose.Text = "&Wettkampfauswahl";
			this.bChoose.UseVisualStyleBackColor = false;
			this.bChoose.Click += new EventHandler(this.Choose_Click);
			// 
			// lbContests
			// 
			this.lbContests.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.lbContests.BorderStyle = BorderStyle.FixedSingle;
			this.lbContests.CheckOnClick = true;
			this.lbContests.ColumnWidth = 80;
			this.lbContests.Location = new Point(7, 16);
			this.lbContests.MultiColumn = true;
			this.lbContests.Name = "lbContests";
			this.lbContests.Size = new Size(467, 62);
			this.lbContests.TabIndex = 0;
			this.lbContests.ThreeDCheckBoxes = true;
			// 
			// cbSingle
			// 
			this.cbSingle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.cbSingle.Checked = true;
			this.cbSingle.CheckState = CheckState.Checked;
			this.cbSingle.Location = new Point(16, 157);
			this.cbSingle.Name = "cbSingle";
			this.cbSingle.Size = new Size(277, 26);
			this.cbSingle.TabIndex = 2;
			this.cbSingle.Text = "Einzelurkunden drucken";
			this.cbSingle.CheckedChanged += new EventHandler(this.Single_CheckedChanged);
			// 
			// cbTeams
			// 
			this.cbTeams.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.cbTeams.Location = new Point(205, 161);
			this.cbTeams.Name = "cbTeams";
			this.cbTeams.Size = new Size(294, 19);
			this.cbTeams.TabIndex = 3;
			this.cbTeams.Text = "Mannschaftsurkunden drucken";
			this.cbTeams.CheckedChanged += new EventHandler(this.Teams_CheckedChanged);
			// 
			// gbSingleOpts
			// 
			this.gbSingleOpts.Controls.Add(this.cbMulti);
			this.gbSingleOpts.Controls.Add(this.cbFinal);
			this.gbSingleOpts.Controls.Add(this.btChooseSingleDoc);
			this.gbSingleOpts.Controls.Add(this.label2);
			this.gbSingleOpts.Controls.Add(this.tfSinglePlaces);
			this.gbSingleOpts.Controls.Add(this.label1);
			this.gbSingleOpts.Location = new Point(8, 189);
			this.gbSingleOpts.Name = "gbSingleOpts";
			this.gbSingleOpts.Size = new Size(184, 126);
			this.gbSingleOpts.TabIndex = 1;
			this.gbSingleOpts.TabStop = false;
			this.gbSingleOpts.Text = "Einzel-Optionen";
			// 
			// cbMulti
			// 
			this.cbMulti.Location = new Point(8, 96);
			this.cbMulti.Name = "cbMulti";
			this.cbMulti.Size = new Size(122, 24);
			this.cbMulti.TabIndex = 4;
			this.cbMulti.Text = "Multi-Urkunde";
			this.cbMulti.Visible = false;
			// 
			// cbFinal
			// 
			this.cbFinal.Location = new Point(8, 72);
			this.cbFinal.Name = "cbFinal";
			this.cbFinal.Size = new Size(122, 24);
			this.cbFinal.TabIndex = 4;
			this.cbFinal.Text = "Finale aktivieren";
			// 
			// btChooseSingleDoc
			// 
			this.btChooseSingleDoc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
			this.btChooseSingleDoc.BackColor = Color.FromArgb(((byte)(192)), ((byte)(255)), ((byte)(192)));
			this.btChooseSingleDoc.FlatStyle = FlatStyle.Flat;
			this.btChooseSingleDoc.Location = new Point(136, 43);
			this.btChooseSingleDoc.Name = "btChooseSingleDoc";
			this.btChooseSingleDoc.Size = new Size(40, 22);
			this.btChooseSingleDoc.TabIndex = 3;
			this.btChooseSingleDoc.Text = "...";
			this.btChooseSingleDoc.UseVisualStyleBackColor = false;
			this.btChooseSingleDoc.Click += new EventHandler(this.ChooseSingleDoc_Click);
			// 
			// label2
			// 
			this.label2.Location = new Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(120, 19);
			this.label2.TabIndex = 2;
			this.label2.Text = "Urkunden-Vorlage:";
			// 
			// tfSinglePlaces
			// 
			this.tfSinglePlaces.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
			this.tfSinglePlaces.Location = new Point(136, 16);
			this.tfSinglePlaces.Name = "tfSinglePlaces";
			this.tfSinglePlaces.Size = new Size(40, 20);
			this.tfSinglePlaces.TabIndex = 1;
			this.tfSinglePlaces.Text = "3";
			this.tfSinglePlaces.TextAlign = HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.Location = new Point(8, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(120, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Plazierungen drucken:";
			// 
			// gbSinglePreview
			// 
			this.gbSinglePreview.Controls.Add(this.btSinglePreview);
			this.gbSinglePreview.Controls.Add(this.pbPreview);
			this.gbSinglePreview.Location = new Point(8, 321);
			this.gbSinglePreview.Name = "gbSinglePreview";
			this.gbSinglePreview.Size = new Size(184, 208);
			this.gbSinglePreview.TabIndex = 3;
			this.gbSinglePreview.TabStop = false;
			this.gbSinglePreview.Text = "Vorschau";
			// 
			// btSinglePreview
			// 
			this.btSinglePreview.BackColor = Color.White;
			this.btSinglePreview.FlatStyle = FlatStyle.Flat;
			this.btSinglePreview.Image = ((Image)(resources.GetObject("btSinglePreview.Image")));
			this.btSinglePreview.Location = new Point(152, 176);
			this.btSinglePreview.Name = "btSinglePreview";
			this.btSinglePreview.Size = new Size(24, 24);
			this.btSinglePreview.TabIndex = 5;
			this.btSinglePreview.UseVisualStyleBackColor = false;
			this.btSinglePreview.Visible = false;
			this.btSinglePreview.Click += new EventHandler(this.SinglePrev_Click);
			// 
			// pbPreview
			// 
			this.pbPreview.Location = new Point(8, 16);
			this.pbPreview.Name = "pbPreview";
			this.pbPreview.Size = new Size(136, 184);
			this.pbPreview.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pbPreview.TabIndex = 0;
			this.pbPreview.TabStop = false;
			// 
			// gbTeamPreview
			// 
			this.gbTeamPreview.Controls.Add(this.btTeamPreview);
			this.gbTeamPreview.Controls.Add(this.pbPrev_Teams);
			this.gbTeamPreview.Location = new Point(202, 321);
			this.gbTeamPreview.Name = "gbTeamPreview";
			this.gbTeamPreview.Size = new Size(184, 208);
			this.gbTeamPreview.TabIndex = 4;
			this.gbTeamPreview.TabStop = false;
			this.gbTeamPreview.Text = "Vorschau";
			// 
			// btTeamPreview
			// 
			this.btTeamPreview.BackColor = Color.White;
			this.btTeamPreview.FlatStyle = FlatStyle.Flat;
			this.btTeamPreview.Image = ((Image)(resources.GetObject("btTeamPreview.Image")));
			this.btTeamPreview.Location = new Point(152, 176);
			this.btTeamPreview.Name = "btTeamPreview";
			this.btTeamPreview.Size = new Size(24, 24);
			this.btTeamPreview.TabIndex = 4;
			this.btTeamPreview.UseVisualStyleBackColor = false;
			this.btTeamPreview.Visible = false;
			this.btTeamPreview.Click += new EventHandler(this.TeamPrev_Click);
			// 
			// pbPrev_Teams
			// 
			this.pbPrev_Teams.Location = new Point(8, 16);
			this.pbPrev_Teams.Name = "pbPrev_Teams";
			this.pbPrev_Teams.Size = new Size(138, 184);
			this.pbPrev_Teams.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pbPrev_Teams.TabIndex = 0;
			this.pbPrev_Teams.TabStop = false;
			// 
			// gbTeamOpts
			// 
			this.gbTeamOpts.Controls.Add(this.btChooseTeamDoc);
			this.gbTeamOpts.Controls.Add(this.label3);
			this.gbTeamOpts.Controls.Add(this.tfTeamPlaces);
			this.gbTeamOpts.Controls.Add(this.label4);
			this.gbTeamOpts.Location = new Point(202, 189);
			this.gbTeamOpts.Name = "gbTeamOpts";
			this.gbTeamOpts.Size = new Size(184, 126);
			this.gbTeamOpts.TabIndex = 2;
			this.gbTeamOpts.TabStop = false;
			this.gbTeamOpts.Text = "Mannschafts-Optionen";
			// 
			// btChooseTeamDoc
			// 
			this.btChooseTeamDoc.BackColor = Color.LightGray;
			this.btChooseTeamDoc.Enabled = false;
			this.btChooseTeamDoc.FlatStyle = FlatStyle.Flat;
			this.btChooseTeamDoc.Location = new Point(136, 42);
			this.btChooseTeamDoc.Name = "btChooseTeamDoc";
			this.btChooseTeamDoc.Size = new Size(40, 22);
			this.btChooseTeamDoc.TabIndex = 3;
			this.btChooseTeamDoc.Text = "...";
			this.btChooseTeamDoc.UseVisualStyleBackColor = false;
			this.btChooseTeamDoc.Click += new EventHandler(this.ChooseTeamDoc_Click);
			// 
			// label3
			// 
			this.label3.Location = new Point(8, 48);
			this.label3.Name = "label3";
			this.label3.Size = new Size(120, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Urkunden-Vorlage:";
			// 
			// tfTeamPlaces
			// 
			this.tfTeamPlaces.Enabled = false;
			this.tfTeamPlaces.Location = new Point(136, 16);
			this.tfTeamPlaces.Name = "tfTeamPlaces";
			this.tfTeamPlaces.Size = new Size(40, 20);
			this.tfTeamPlaces.TabIndex = 1;
			this.tfTeamPlaces.Text = "3";
			this.tfTeamPlaces.TextAlign = HorizontalAlignment.Right;
			// 
			// label4
			// 
			this.label4.Location = new Point(8, 20);
			this.label4.Name = "label4";
			this.label4.Size = new Size(120, 28);
			this.label4.TabIndex = 0;
			this.label4.Text = "Plazierungen drucken:";
			// 
			// CertificateOverview
			// 
			this.AcceptButton = this.bPreviewPrint;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.BackColor = Color.White;
			this.CancelButton = this.bCancel;
			this.ClientSize = new Size(638, 662);
			this.Controls.Add(this.gbTeamOpts);
			this.Controls.Add(this.gbTeamPreview);
			this.Controls.Add(this.cbTeams);
			this.Controls.Add(this.cbSingle);
			this.Controls.Add(this.gbSinglePreview);
			this.Controls.Add(this.gbSingleOpts);
			this.Controls.Add(this.gbChoice);
			this.Controls.Add(this.pHelp);
			this.Controls.Add(this.pButtons);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CertificateOverview";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Urkunden-Ausdruck";
			this.pButtons.ResumeLayout(false);
			this.pHelp.ResumeLayout(false);
			this.gbChoice.ResumeLayout(false);
			this.gbSingleOpts.ResumeLayout(false);
			this.gbSingleOpts.PerformLayout();
			this.gbSinglePreview.ResumeLayout(false);
			((ISupportInitialize)(this.pbPreview)).EndInit();
			this.gbTeamPreview.ResumeLayout(false);
			((ISupportInitialize)(this.pbPrev_Teams)).EndInit();
			this.gbTeamOpts.ResumeLayout(false);
			this.gbTeamOpts.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		#region ContestChooser

		/// <summary>
		/// Replaces the whole list with the contests returned by the chooser, and adds each one
		/// checked so that all of them are selected at first.
		/// </summary>
		private void Choose_Click(object sender, EventArgs e)
		{
			contests = contestChooser.GetContests();
			lbContests.Items.Clear();
			foreach (Contest contest in contests)
				lbContests.Items.Add(contest, true);
		}

		#endregion

		#region Create Lists

		/// <summary>
		/// Rebuilds the contest list from the checked items only, so a contest the user unchecks
		/// after choosing is left out.
		/// </summary>
		private void CreateContestList()
		{
			contests.Clear();
			contests.AddRange(lbContests.CheckedItems.Cast<Contest>());
		}

		/// <summary>
		/// Each check stops at the first failure with an alert and returns false, so callers only
		/// open a dialog when the data is ready. Both places fields must hold whole numbers, even
		/// for a type that is not checked.
		/// </summary>
		public bool CreateCertifications()
		{
			if (!cbSingle.Checked && !cbTeams.Checked)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Urkunden-Typ (Einzel/Mannschaft) ausgewählt!");
				return false;
			}
			// wettkämpfe
			if (lbContests.CheckedItems.Count <= 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Wettkampf ausgewählt!!");
				return false;
			}
			// einzel doc
			if (cbSingle.Checked && docSingle is null)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde keine Einzel-Urkunde ausgewählt!!");

				return false;
			}
			// team doc
			if (cbTeams.Checked && docTeam is null)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde keine Mannschafts-Urkunde ausgewählt!!");
				return false;
			}
			// plazierungen
			if (!int.TryParse(tfSinglePlaces.Text, out int singlePlaces) || !int.TryParse(tfTeamPlaces.Text, out int teamPlaces))
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Die Anzahl der Plazierungen ist keine gültige Zahl!");
				return false;
			}

			CreateContestList();

			// Counts the checked types to size the progress monitor, e.g. 4 contests with both
			// types give 8 steps.
			int i = 0;
			if (cbSingle.Checked)
				i++;

			if (cbTeams.Checked)
				i++;

			Monitor monitor = new Monitor();
			monitor.Init("Druckinhalte werden erstellt...", contests.Count * i, this);
			monitor.Show();
			monitor.Refresh();

			// Both factories get the same list of start plans, one per chosen contest.
			List<ContestStartplan> list = new List<ContestStartplan>();

			foreach (Contest contest in contests)
				list.Add(new ContestStartplan(contest.CON_ID));

			// Both data factories are always created, even for an unchecked type, so that
			// GetDocumentCount can be summed here and in the print events without null checks.
			// Both places fields were checked to hold numbers before this point.
			dataFactorySingle = new SingleDataFactory(list, singlePlaces);
			if (cbSingle.Checked)
			{
				printFactorySingle = docSingle.GetPrintFactory(dataFactorySingle);
				dataFactorySingle.Create(monitor, printFactorySingle, cbFinal.Checked, cbMulti.Checked, false, null, null);
			}

			dataFactoryTeam = new TeamDataFactory(list, teamPlaces);
			if (cbTeams.Checked)
			{
				printFactoryTeam = docTeam.GetPrintFactory(dataFactoryTeam);
				dataFactoryTeam.Create(monitor, printFactoryTeam);
			}

			monitor.Dispose();
			// Mono's preview leaves its controller on the document and Mono's print dialog wraps
			// the one it finds: each print or preview starts from the standard controller, as on .NET.
			printDocument.PrintController = new StandardPrintController();

			// Even when every input is valid, contests without results can yield no pages, and
			// printing is refused.
			if ((dataFactorySingle.GetDocumentCount() + dataFactoryTeam.GetDocumentCount()) == 0)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurden keine Ergebnisse gefunden,\nes kann keine Urkunde gedruckt werden!");
				return false;
			}
			return true;
		}

		#endregion

		#region Print / PrintPreview

		/// <summary>
		/// The preview runs the same PrintDocument events as printing, so it shows exactly the
		/// pages a print would produce.
		/// </summary>
		private void PreviewPrint_Click(object sender, EventArgs e)
		{
			if (CreateCertifications())
			{
				PrintPreviewDialog ppDialog = new PrintPreviewDialog {Document = printDocument, WindowState = FormWindowState.Maximized};
				ppDialog.ShowDialog(this);
				ppDialog.Dispose();
			}
		}

		private void Print_Click(object sender, EventArgs e)
		{
			if (CreateCertifications())
			{
				// Allowing a page range lets the user enter From/To values, which PrintPage checks
				// against the number of certificates.
				PrintDialog pDialog = new PrintDialog {Document = printDocument, AllowSomePages = true};
				if (pDialog.ShowDialog(this) == DialogResult.OK)
				{
					printDocument.Print();
				}
				pDialog.Dispose();
			}
		}

		#endregion

		#region ChooseTemplate + Preview

		/// <summary>
		/// With no image for the template, a border is drawn so the empty box stays visible.
		/// </summary>
		private void LoadTemplate(Document doc, PictureBox pb)
		{
			pb.BorderStyle = BorderStyle.None;
			pb.Image = TemplateImages.Instance.GetImage(doc);
			if (pb.Image is null)
				pb.BorderStyle = BorderStyle.FixedSingle;
		}

		/// <summary>
		/// On failure the field is set back to null, so CreateCertifications keeps reporting that
		/// no single template was chosen.
		/// </summary>
		private void ChooseSingleDoc_Click(object sender, EventArgs e)
		{
			docSingle?.Dispose();
			docSingle = null;

			docSingle = new Document();

			if (docSingle.ChooseFile(this))
				LoadTemplate(docSingle, pbPreview);
			else
			{
				docSingle.Dispose();
				docSingle = null;
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Datei konnte nicht geöffnet werden!");
			}
			pbPreview.Refresh();
			GC.Collect();
		}

		/// <summary>
		/// Same flow as the single template, for the team template and its preview box.
		/// </summary>
		private void ChooseTeamDoc_Click(object sender, EventArgs e)
		{
			docTeam?.Dispose();
			docTeam = null;

			docTeam = new Document();

			if (docTeam.ChooseFile(this))
				LoadTemplate(docTeam, pbPrev_Teams);
			else
			{
				docTeam.Dispose();
				docTeam = null;
				ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Datei konnte nicht geöffnet werden!");
			}
			pbPrev_Teams.Refresh();
			GC.Collect();
		}

		/// <summary>
		/// Draws the template over the picture box on each repaint; nothing is drawn while no
		/// template is loaded.
		/// </summary>
		private void Preview_Paint(object sender, PaintEventArgs e)
		{
			docSingle?.CreatePreview(e.Graphics, pbPreview.Height);
		}

		private void Prev_Teams_Paint(object sender, PaintEventArgs e)
		{
			docTeam?.CreatePreview(e.Graphics, pbPreview.Height);
		}

		#endregion

		#region PrintDocument Events

		/// <summary>
		/// Resets the page counters so that every preview or print of the shared document starts at
		/// the first certificate.
		/// </summary>
		private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			actualPage = 0;
			pagesPrinted = 0;

			if ((dataFactorySingle.GetDocumentCount() + dataFactoryTeam.GetDocumentCount()) == 0)
				e.Cancel = true;
		}

		/// <summary>
		/// Maps the running index to a factory: with 5 single and 3 team pages, indexes 0 to 4
		/// print single pages 0 to 4, and 5 to 7 print team pages 0 to 2.
		/// </summary>
		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			int docTotal = dataFactorySingle.GetDocumentCount() + dataFactoryTeam.GetDocumentCount();
			int from = e.PageSettings.PrinterSettings.FromPage;
			int to = e.PageSettings.PrinterSettings.ToPage;

			bool hasPageRange = (e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages);
			IPrintFactory pf;
			int pageCurr;

			if (hasPageRange)
			{
				// FromPage and ToPage are 1-based; a page past the total or a From of 0 cancels
				// the job with a message.
				if (to > docTotal || from == 0)
				{
					string err = null;
					if (to > docTotal)
						err = "Seite " + to + " kann nicht gedruckt werden,\nes existieren lediglich " + docTotal + " Seiten.";
					else if (from == 0)
						err = "Seite 0 existiert nicht.";
					ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Falsche Eingabe:\n" + err);
					e.Cancel = true;
					return;
				}
				// Moves to the range start plus the pages done so far: From 4, To 6 gives indexes
				// 3, 4 and 5, and the run stops when the index after printing reaches 6.
				actualPage = from - 1 + pagesPrinted++;
			}

			if (actualPage < dataFactorySingle.GetDocumentCount())
			{
				pf = printFactorySingle;
				pageCurr = actualPage;
			}
			else
			{
				pf = printFactoryTeam;
				pageCurr = actualPage - dataFactorySingle.GetDocumentCount();
			}
			try
			{
				pf.PrintDocument(e, pageCurr);

				actualPage++;

				// The job ends at the range end or after the last certificate. The range is then
				// set back to all pages, so a later run of this shared document does not reuse it.
				if ((hasPageRange && actualPage == to) || (actualPage == docTotal))
				{
					e.HasMorePages = false;
					e.PageSettings.PrinterSettings.PrintRange = PrintRange.AllPages;
				}
				else
					e.HasMorePages = true;
			}
			catch (Exception ex)
			{
				Log.Err.WriteLine(GetType().Name, "ERROR: " + ex.Message);
			}
		}

		#endregion

		/// <summary>
		/// Opens the template's own preview, with this form as its owner.
		/// </summary>
		private void SinglePrev_Click(object sender, EventArgs e)
		{
			docSingle?.CreatePreview(this);
		}

		private void TeamPrev_Click(object sender, EventArgs e)
		{
			docTeam?.CreatePreview(this);
		}

		private void SinglePrint_Click(object sender, EventArgs e)
		{
			MultiDocDialog mdd = new MultiDocDialog();
			mdd.MultiDocEnabled = false;
			Dispose();

			mdd.ShowDialog(ChampionshipControl.Configurator);

		}

		/// <summary>
		/// Enables the single options only while single certificates are chosen, and greys the
		/// template button when they are not.
		/// </summary>
		private void Single_CheckedChanged(object sender, EventArgs e)
		{
			if (cbSingle.Checked)
			{
				tfSinglePlaces.Enabled = true;
				btChooseSingleDoc.Enabled = true;
				btChooseSingleDoc.BackColor = ModuleContext.Instance.ColorControl.BackColor;
				btSinglePreview.Enabled = true;
				cbFinal.Enabled = true;
			}
			else
			{
				tfSinglePlaces.Enabled = false;
				btChooseSingleDoc.Enabled = false;
				btChooseSingleDoc.BackColor = Color.LightGray;
				btSinglePreview.Enabled = false;
				cbFinal.Enabled = false;
			}
		}

		/// <summary>
		/// Mirrors the single handling for the team options; the designer starts these controls
		/// disabled to match the unchecked team box.
		/// </summary>
		private void Teams_CheckedChanged(object sender, EventArgs e)
		{
			if (cbTeams.Checked)
			{
				tfTeamPlaces.Enabled = true;
				btChooseTeamDoc.Enabled = true;
				btChooseTeamDoc.BackColor = ModuleContext.Instance.ColorControl.BackColor;
				btTeamPreview.Enabled = true;
			}
			else
			{
				tfTeamPlaces.Enabled = false;
				btChooseTeamDoc.Enabled = false;
				btChooseTeamDoc.BackColor = Color.LightGray;
				btTeamPreview.Enabled = false;
			}
		}
	}
}
