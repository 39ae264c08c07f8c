/*
 * Lists the contests that have a final, lets the user pick one, give a title and an optional start
 * time, then previews or prints one page of that final's starters. The constructor fills the list
 * with Contest objects and wires the single PrintDocument to Doc_PrintPage. Both buttons check
 * that a contest is ticked, store the title in the settings and then render through that same
 * document. While drawing, the page handler reads the form's current controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.Final;

public class FinalStarterDialog : Form
{
	/// <summary>
	/// Print dialog bound to pdDoc in the constructor, so the printer the user picks applies to
	/// that document.
	/// </summary>
	private readonly PrintDialog pdPrint;

	private readonly PrintPreviewDialog ppdPreview;

	private readonly PrintDocument pdDoc;

	/// <summary>
	/// Used for headings; boldFont is used for every starter row.
	/// </summary>
	private readonly Font titleFont = new Font("Arial", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);

	private readonly Font boldFont = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);

	private IContainer components;

	private Panel pControl;

	private Button cancelButton;

	private Button previewButton;

	private Button printButton;

	private Panel panel2;

	private CheckedListBox clbFinals;

	private Label label1;

	private TextBox tfTitle;

	private TextBox tbFinalTime;

	private CheckBox cbFinalTime;

	private Label label3;

	public FinalStarterDialog()
	{
		InitializeComponent();
		pControl.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		// Restores the title last stored by Preview_Click or Print_Click under the same settings
		// key.
		tfTitle.Text = DBAccess.Settings.GetString("startInfoPrintTitle");
		var contestIds = DB_Final.GetContestsWithFinal();
		foreach (int id in contestIds)
		{
			// Items are Contest objects, which Doc_PrintPage casts back to read Code, Label and
			// CON_ID.
			clbFinals.Items.Add(ContestControl.Get(id));
		}
		pdPrint = new PrintDialog();
		pdDoc = new PrintDocument();
		ppdPreview = new PrintPreviewDialog();
		pdPrint.Document = pdDoc;
		// Every render of pdDoc, whether previewed or printed, goes through Doc_PrintPage.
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

	private void CancelButton_Click(object sender, EventArgs e)
	{
		Dispose();
	}

	private void Preview_Click(object sender, EventArgs e)
	{
		// Doc_PrintPage reads CheckedItems[0], so it would fail if rendering began with nothing
		// ticked.
		if (clbFinals.CheckedItems.Count == 0)
		{
			ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Wählen Sie einen Wettkampf aus.");
			return;
		}
		// Stored before rendering, so the next dialog opens with this title.
		DBAccess.Settings.SetString("startInfoPrintTitle", tfTitle.Text);
		PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
		printPreviewDialog.Document = pdDoc;
		printPreviewDialog.WindowState = FormWindowState.Maximized;
		// Mono's preview leaves its controller on the document and Mono's print dialog wraps the
		// one it finds: each button starts from the standard controller, as on .NET.
		pdDoc.PrintController = new StandardPrintController();
		printPreviewDialog.ShowDialog(ModuleContext.Instance.Host.Form);
		printPreviewDialog.Dispose();
	}

	private void Print_Click(object sender, EventArgs e)
	{
		if (clbFinals.CheckedItems.Count == 0)
		{
			ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Wählen Sie einen Wettkampf aus.");
		}
		else
		{
			DBAccess.Settings.SetString("startInfoPrintTitle", tfTitle.Text);
			pdDoc.PrintController = new StandardPrintController();
			if (pdPrint.ShowDialog(ModuleContext.Instance.Host.Form) == DialogResult.OK)
			{
				// Prints only when the dialog returns OK; cancelling prints nothing.
				pdDoc.Print();
			}
		}
	}

	private void Doc_PrintPage(object sender, PrintPageEventArgs e)
	{
		Graphics graphics = e.Graphics;
		// Mono's printer page (libgdiplus) places text in points whatever the page unit: all in points, scaled to Display's 1/100 inch
		if (graphics.VisibleClipBounds.IsEmpty) { graphics.PageUnit = GraphicsUnit.Point; graphics.ScaleTransform(0.72f, 0.72f); }
		// Only the first ticked contest is printed.
		Contest contest = clbFinals.CheckedItems[0] as Contest;
		int width = e.PageBounds.Width;
		int y = 65;
		// Text starts at x = 50, and lines and right-aligned text end at width - 70.
		int x = 50;
		Templates.DrawFooter(e);
		graphics.DrawString(tfTitle.Text, titleFont, Brushes.Black, x, y);
		y += 25;
		graphics.DrawString("Final-Teilnehmer", titleFont, Brushes.Black, x, y);
		if (cbFinalTime.Checked && tbFinalTime.Text.Length > 0)
		{
			// Right-aligns the start time so it ends where the rules end. With width 850 and text
			// 200 wide, it is drawn at 580 and ends at 780 = 850 - 70.
			graphics.DrawString("Beginn Finale: " + tbFinalTime.Text + " Uhr", titleFont, Brushes.Black, width - (int)graphics.MeasureString("Beginn Finale: " + tbFinalTime.Text + " Uhr", titleFont).Width - 70, y);
		}
		y += 35;
		graphics.DrawLine(Pens.Black, x, y, width - 70, y);
		y += 10;
		graphics.DrawString(contest.Code + " " + contest.Label, titleFont, Brushes.Black, x, y);
		y += 25;
		graphics.DrawLine(Pens.Black, x, y, width - 70, y);
		y += 30;
		// Rank is the row position plus one, so the row order of this table decides the printed
		// ranks.
		DataTable starterForPrinting = DB_Final.GetStarterForPrinting(((Contest)clbFinals.CheckedItems[0]).CON_ID);
		int rank = 1;
		foreach (DataRow row in starterForPrinting.Rows)
		{
			graphics.DrawString(rank + ".", boldFont, Brushes.Black, x, y);
			// Name and club are indented to 100; x goes back to 50 for the next rank number.
			x = 100;
			graphics.DrawString(row["FULLNAME"].ToString(), boldFont, Brushes.Black, x, y);
			graphics.DrawString(row["result"].ToString(), boldFont, Brushes.Black, width - (int)graphics.MeasureString(row["result"].ToString(), boldFont).Width - 70, y);
			y += 25;
			graphics.DrawString(row["CLUB_NAME"].ToString(), boldFont, Brushes.Black, x, y);
			// Each starter takes 55 units: 25 between the name line and the club line, then 30
			// before the next rank.
			y += 30;
			rank++;
			x = 50;
		}
	}

	private void FinalTime_CheckedChanged(object sender, EventArgs e)
	{
		// The time box is only editable while ticked; Doc_PrintPage also checks
		// cbFinalTime.Checked, so text left in a disabled box is not printed.
		if (cbFinalTime.Checked)
		{
			tbFinalTime.Enabled = true;
		}
		else
		{
			tbFinalTime.Enabled = false;
		}
	}

	private void Finals_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Unticks every item and then ticks the newly selected one, so a new selection replaces
		// the earlier choice.
		for (int i = 0; i < clbFinals.Items.Count; i++)
		{
			clbFinals.SetItemChecked(i, false);
		}
		clbFinals.SetItemCheckState(clbFinals.SelectedIndex, CheckState.Checked);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.pControl = new System.Windows.Forms.Panel();
		this.cancelButton = new System.Windows.Forms.Button();
		this.previewButton = new System.Windows.Forms.Button();
		this.printButton = new System.Windows.Forms.Button();
		this.panel2 = new System.Windows.Forms.Panel();
		this.cbFinalTime = new System.Windows.Forms.CheckBox();
		this.label3 = new System.Windows.Forms.Label();
		this.tbFinalTime = new System.Windows.Forms.TextBox();
		this.tfTitle = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.clbFinals = new System.Windows.Forms.CheckedListBox();
		this.pControl.SuspendLayout();
		this.panel2.SuspendLayout();
		base.SuspendLayout();
		this.pControl.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
		this.pControl.Controls.Add(this.cancelButton);
		this.pControl.Controls.Add(this.previewButton);
		this.pControl.Controls.Add(this.printButton);
		this.pControl.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pControl.Location = new System.Drawing.Point(0, 527);
		this.pControl.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.pControl.Name = "pControl";
		this.pControl.Size = new System.Drawing.Size(915, 83);
		this.pControl.TabIndex = 1;
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cancelButton.Location = new System.Drawing.Point(619, 17);
		this.cancelButton.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(277, 50);
		this.cancelButton.TabIndex = 2;
		this.cancelButton.Text = "Abbrechen";
		this.cancelButton.Click += new System.EventHandler(CancelButton_Click);
		this.previewButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.previewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.previewButton.Location = new System.Drawing.Point(35, 19);
		this.previewButton.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.previewButton.Name = "previewButton";
		this.previewButton.Size = new System.Drawing.Size(277, 50);
		this.previewButton.TabIndex = 0;
		this.previewButton.Text = "Vorschau";
		this.previewButton.Click += new System.EventHandler(Preview_Click);
		this.printButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.printButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.printButton.Location = new System.Drawing.Point(325, 19);
		this.printButton.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.printButton.Name = "printButton";
		this.printButton.Size = new System.Drawing.Size(280, 50);
		this.printButton.TabIndex = 1;
		this.printButton.Text = "Drucken";
		this.printButton.Click += new System.EventHandler(Print_Click);
		this.panel2.BackColor = System.Drawing.Color.White;
		this.panel2.Controls.Add(this.cbFinalTime);
		this.panel2.Controls.Add(this.label3);
		this.panel2.Controls.Add(this.tbFinalTime);
		this.panel2.Controls.Add(this.tfTitle);
		this.panel2.Controls.Add(this.label1);
		this.panel2.Controls.Add(this.clbFinals);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel2.Location = new System.Drawing.Point(0, 0);
		this.panel2.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(915, 527);
		this.panel2.TabIndex = 0;
		this.cbFinalTime.AutoSize = true;
		this.cbFinalTime.Location = new System.Drawing.Point(29, 83);
		this.cbFinalTime.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.cbFinalTime.Name = "cbFinalTime";
		this.cbFinalTime.Size = new System.Drawing.Size(312, 36);
		this.cbFinalTime.TabIndex = 2;
		this.cbFinalTime.Text = "Beginn Final drucken:";
		this.cbFinalTime.UseVisualStyleBackColor = true;
		this.cbFinalTime.CheckedChanged += new System.EventHandler(FinalTime_CheckedChanged);
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(629, 86);
		this.label3.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(59, 32);
		this.label3.TabIndex = 4;
		this.label3.Text = "Uhr";
		this.label3.UseMnemonic = false;
		this.tbFinalTime.Enabled = false;
		this.tbFinalTime.Location = new System.Drawing.Point(389, 79);
		this.tbFinalTime.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.tbFinalTime.Name = "tbFinalTime";
		this.tbFinalTime.Size = new System.Drawing.Size(217, 38);
		this.tbFinalTime.TabIndex = 3;
		this.tfTitle.Location = new System.Drawing.Point(307, 17);
		this.tfTitle.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.tfTitle.Name = "tfTitle";
		this.tfTitle.Size = new System.Drawing.Size(583, 38);
		this.tfTitle.TabIndex = 1;
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(21, 24);
		this.label1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(236, 32);
		this.label1.TabIndex = 0;
		this.label1.Text = "Titel / Überschrift:";
		this.label1.UseMnemonic = false;
		this.clbFinals.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.clbFinals.CheckOnClick = true;
		this.clbFinals.ColumnWidth = 150;
		this.clbFinals.FormattingEnabled = true;
		this.clbFinals.Location = new System.Drawing.Point(0, 143);
		this.clbFinals.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		this.clbFinals.MultiColumn = true;
		this.clbFinals.Name = "clbFinals";
		this.clbFinals.Size = new System.Drawing.Size(908, 334);
		this.clbFinals.TabIndex = 5;
		this.clbFinals.ThreeDCheckBoxes = true;
		this.clbFinals.SelectedIndexChanged += new System.EventHandler(Finals_SelectedIndexChanged);
		base.AutoScaleDimensions = new System.Drawing.SizeF(16f, 31f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.CancelButton = this.cancelButton;
		base.ClientSize = new System.Drawing.Size(915, 610);
		base.Controls.Add(this.panel2);
		base.Controls.Add(this.pControl);
		base.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "FinalStarterDialog";
		base.ShowIcon = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "Final-Starter drucken";
		this.pControl.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		base.ResumeLayout(false);
	}
}
