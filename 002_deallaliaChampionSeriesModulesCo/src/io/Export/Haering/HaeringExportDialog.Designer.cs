using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Database;
using de.allalia.Libraries.Components.DataGrid;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.Components.Textbox;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.Haering;

public class HaeringExportDialog : Form
{
	private Panel pOptionsAndHelp;

	private GroupBox gbPrintOptions;

	private CheckedListBox clbDiciplines;

	private CheckedListBox clbLocations;

	private Label lLocationTitle;

	private Label lDisciplineTitle;

	private GradientPanel pNavigation;

	private Button btExport;

	private Button btCancel;

	private DataGrid dgContestLists;

	private Button btSelectAllClubs;

	private Button btSelectAllDisz;

    private readonly DataTable dtOverview;

	private GroupBox gbHelp;

	private RichTextBox tbHelp;

	private Label lHelpInfo;

	private GroupBox gbOptions;

	private FolderBrowserDialog folderBrowser;

	private Label label3;

	private DigitTextBox tbProbeShots;

	private Label label4;

	private Label label2;

	private DigitTextBox tbLocStandNumber;

	private Label label1;

	private DigitTextBox tbPostitionCount;

	private Label label6;

	private System.ComponentModel.Container components = null;

	public HaeringExportDialog()
	{
		InitializeComponent();
		Icon = Icon.FromHandle(Resources.machine.GetHicon());
		dtOverview = DB_Startplan.GetExportOverview();
		dgContestLists.DataSource = dtOverview;
		DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
		bool flag = true;
		CurrencyManager currencyManager = (CurrencyManager)BindingContext[dgContestLists.DataSource];
		((DataView)currencyManager.List).AllowNew = false;
		((DataView)currencyManager.List).AllowDelete = false;
		PropertyDescriptorCollection itemProperties = currencyManager.GetItemProperties();
		PropertyDescriptor propertyDescriptor = itemProperties["Exportieren"];
		int num = 0;
		delegateGetRowColor delegateGetRowColor = GetRowColor;
		foreach (DataColumn column in dtOverview.Columns)
		{
			if (flag)
			{
				DataGridBoolColumn dataGridBoolColumn = new DataGridBoolColumn();
				dataGridBoolColumn.ReadOnly = false;
				dataGridBoolColumn.TrueValue = true;
				dataGridBoolColumn.FalseValue = false;
				dataGridBoolColumn.AllowNull = false;
				dataGridBoolColumn.HeaderText = column.ColumnName;
				dataGridBoolColumn.MappingName = column.ColumnName;
				DataGridBoolColumn gridColumnStyle = dataGridBoolColumn;
				dataGridTableStyle.GridColumnStyles.Add(gridColumnStyle);
				flag = false;
			}
			else
			{
				SuperClassTextColumn superClassTextColumn = new SuperClassTextColumn(delegateGetRowColor, num);
				superClassTextColumn.HeaderText = column.ColumnName;
				superClassTextColumn.MappingName = column.ColumnName;
				SuperClassTextColumn superClassTextColumn2 = superClassTextColumn;
				if (superClassTextColumn2.HeaderText.CompareTo("ID") == 0 || superClassTextColumn2.HeaderText.CompareTo("Parent") == 0)
				{
					superClassTextColumn2.Width = 0;
				}
				dataGridTableStyle.GridColumnStyles.Add(superClassTextColumn2);
			}
			num++;
		}
		dgContestLists.TableStyles.Add(dataGridTableStyle);
		dgContestLists.MouseUp += ContestLists_MouseUp;
		Utils.ResizeColumnsToMinWidth(dgContestLists, false);
		clbLocations.ItemCheck += Locations_ItemCheck;
		clbDiciplines.ItemCheck += Diciplines_ItemCheck;
		foreach (Location locationsWithStart in DB_Locations.GetLocationsWithStarts())
		{
			clbLocations.Items.Add(locationsWithStart.Label, isChecked: false);
		}
		pNavigation.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
		pNavigation.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
		dgContestLists.CaptionBackColor = ModuleContext.Instance.ColorControl.BackColor;
		btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		btExport.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		btSelectAllClubs.BackColor = ModuleContext.Instance.ColorControl.BackColor;
		btSelectAllDisz.BackColor = ModuleContext.Instance.ColorControl.BackColor;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
			if (dtOverview != null)
			{
				dtOverview.Clear();
				dtOverview.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HaeringExportDialog));
		this.pOptionsAndHelp = new System.Windows.Forms.Panel();
		this.gbOptions = new System.Windows.Forms.GroupBox();
		this.tbPostitionCount = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
		this.label6 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.tbProbeShots = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
		this.label4 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.tbLocStandNumber = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.gbHelp = new System.Windows.Forms.GroupBox();
		this.tbHelp = new System.Windows.Forms.RichTextBox();
		this.lHelpInfo = new System.Windows.Forms.Label();
		this.gbPrintOptions = new System.Windows.Forms.GroupBox();
		this.btSelectAllDisz = new System.Windows.Forms.Button();
		this.clbDiciplines = new System.Windows.Forms.CheckedListBox();
		this.clbLocations = new System.Windows.Forms.CheckedListBox();
		this.btSelectAllClubs = new System.Windows.Forms.Button();
		this.lLocationTitle = new System.Windows.Forms.Label();
		this.lDisciplineTitle = new System.Windows.Forms.Label();
		this.dgContestLists = new System.Windows.Forms.DataGrid();
		this.pNavigation = new de.allalia.Libraries.Components.Gradient.GradientPanel();
		this.btExport = new System.Windows.Forms.Button();
		this.btCancel = new System.Windows.Forms.Button();
		this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
		this.pOptionsAndHelp.SuspendLayout();
		this.gbOptions.SuspendLayout();
		this.gbHelp.SuspendLayout();
		this.gbPrintOptions.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.dgContestLists).BeginInit();
		((System.Windows.Forms.Control)(object)this.pNavigation).SuspendLayout();
		base.SuspendLayout();
		this.pOptionsAndHelp.BackColor = System.Drawing.Color.White;
		this.pOptionsAndHelp.Controls.Add(this.gbOptions);
		this.pOptionsAndHelp.Controls.Add(this.gbHelp);
		this.pOptionsAndHelp.Controls.Add(this.gbPrintOptions);
		this.pOptionsAndHelp.Dock = System.Windows.Forms.DockStyle.Top;
		this.pOptionsAndHelp.Location = new System.Drawing.Point(0, 0);
		this.pOptionsAndHelp.Name = "pOptionsAndHelp";
		this.pOptionsAndHelp.Size = new System.Drawing.Size(708, 314);
		this.pOptionsAndHelp.TabIndex = 17;
		this.gbOptions.Controls.Add(this.tbPostitionCount);
		this.gbOptions.Controls.Add(this.label6);
		this.gbOptions.Controls.Add(this.label3);
		this.gbOptions.Controls.Add(this.tbProbeShots);
		this.gbOptions.Controls.Add(this.label4);
		this.gbOptions.Controls.Add(this.label2);
		this.gbOptions.Controls.Add(this.tbLocStandNumber);
		this.gbOptions.Controls.Add(this.label1);
		this.gbOptions.Location = new System.Drawing.Point(7, 12);
		this.gbOptions.Name = "gbOptions";
		this.gbOptions.Size = new System.Drawing.Size(506, 94);
		this.gbOptions.TabIndex = 15;
		this.gbOptions.TabStop = false;
		this.gbOptions.Text = "Export-Optionen";
		this.tbPostitionCount.Digit = 1;
		((System.Windows.Forms.Control)(object)this.tbPostitionCount).Location = new System.Drawing.Point(122, 69);
		((System.Windows.Forms.Control)(object)this.tbPostitionCount).Name = "tbPostitionCount";
		((System.Windows.Forms.Control)(object)this.tbPostitionCount).Size = new System.Drawing.Size(27, 20);
		((System.Windows.Forms.Control)(object)this.tbPostitionCount).TabIndex = 7;
		((System.Windows.Forms.Control)(object)this.tbPostitionCount).Text = "1";
		this.tbPostitionCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.tbPostitionCount.Value = 1;
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point(7, 72);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(116, 13);
		this.label6.TabIndex = 6;
		this.label6.Text = "Anzahl der Stellungen: ";
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(155, 46);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(210, 13);
		this.label3.TabIndex = 5;
		this.label3.Text = "( unbegrenzt = 0: keine Probeschüsse = -1)";
		this.tbProbeShots.Digit = 0;
		((System.Windows.Forms.Control)(object)this.tbProbeShots).Location = new System.Drawing.Point(122, 43);
		((System.Windows.Forms.Control)(object)this.tbProbeShots).Name = "tbProbeShots";
		((System.Windows.Forms.Control)(object)this.tbProbeShots).Size = new System.Drawing.Size(27, 20);
		((System.Windows.Forms.Control)(object)this.tbProbeShots).TabIndex = 4;
		((System.Windows.Forms.Control)(object)this.tbProbeShots).Text = "0";
		this.tbProbeShots.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(7, 46);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(80, 13);
		this.label4.TabIndex = 3;
		this.label4.Text = "Probeschüsse: ";
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(155, 20);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(77, 13);
		this.label2.TabIndex = 2;
		this.label2.Text = "( Standard = 1)";
		this.tbLocStandNumber.Digit = 1;
		((System.Windows.Forms.Control)(object)this.tbLocStandNumber).Location = new System.Drawing.Point(122, 17);
		((System.Windows.Forms.Control)(object)this.tbLocStandNumber).Name = "tbLocStandNumber";
		((System.Windows.Forms.Control)(object)this.tbLocStandNumber).Size = new System.Drawing.Size(27, 20);
		((System.Windows.Forms.Control)(object)this.tbLocStandNumber).TabIndex = 1;
		((System.Windows.Forms.Control)(object)this.tbLocStandNumber).Text = "1";
		this.tbLocStandNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.tbLocStandNumber.Value = 1;
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(7, 20);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(109, 13);
		this.label1.TabIndex = 0;
		this.label1.Text = "Schießstandnummer: ";
		this.gbHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.gbHelp.Controls.Add(this.tbHelp);
		this.gbHelp.Controls.Add(this.lHelpInfo);
		this.gbHelp.Location = new System.Drawing.Point(519, 7);
		this.gbHelp.Name = "gbHelp";
		this.gbHelp.Size = new System.Drawing.Size(177, 299);
		this.gbHelp.TabIndex = 14;
		this.gbHelp.TabStop = false;
		this.tbHelp.BackColor = System.Drawing.Color.White;
		this.tbHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.tbHelp.Cursor = System.Windows.Forms.Cursors.Default;
		this.tbHelp.ForeColor = System.Drawing.Color.Gray;
		this.tbHelp.Location = new System.Drawing.Point(7, 37);
		this.tbHelp.Name = "tbHelp";
		this.tbHelp.ReadOnly = true;
		this.tbHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.tbHelp.Size = new System.Drawing.Size(164, 256);
		this.tbHelp.TabIndex = 12;
		this.tbHelp.TabStop = false;
		this.tbHelp.Text = resources.GetString("tbHelp.Text");
		this.lHelpInfo.BackColor = System.Drawing.Color.White;
		this.lHelpInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.lHelpInfo.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
		this.lHelpInfo.Image = (System.Drawing.Image)Modules.Configurator.Properties.Resources.vista_help;
		this.lHelpInfo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
		this.lHelpInfo.Location = new System.Drawing.Point(9, 14);
		this.lHelpInfo.Name = "lHelpInfo";
		this.lHelpInfo.Size = new System.Drawing.Size(100, 21);
		this.lHelpInfo.TabIndex = 6;
		this.lHelpInfo.Text = "      Hinweise:";
		this.gbPrintOptions.Controls.Add(this.btSelectAllDisz);
		this.gbPrintOptions.Controls.Add(this.clbDiciplines);
		this.gbPrintOptions.Controls.Add(this.clbLocations);
		this.gbPrintOptions.Controls.Add(this.btSelectAllClubs);
		this.gbPrintOptions.Controls.Add(this.lLocationTitle);
		this.gbPrintOptions.Controls.Add(this.lDisciplineTitle);
		this.gbPrintOptions.Location = new System.Drawing.Point(7, 110);
		this.gbPrintOptions.Name = "gbPrintOptions";
		this.gbPrintOptions.Size = new System.Drawing.Size(506, 196);
		this.gbPrintOptions.TabIndex = 9;
		this.gbPrintOptions.TabStop = false;
		this.gbPrintOptions.Text = "Auswahl";
		this.btSelectAllDisz.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.btSelectAllDisz.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
		this.btSelectAllDisz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btSelectAllDisz.Location = new System.Drawing.Point(267, 166);
		this.btSelectAllDisz.Name = "btSelectAllDisz";
		this.btSelectAllDisz.Size = new System.Drawing.Size(220, 24);
		this.btSelectAllDisz.TabIndex = 9;
		this.btSelectAllDisz.Text = "Alle auswählen";
		this.btSelectAllDisz.UseVisualStyleBackColor = false;
		this.btSelectAllDisz.Click += new System.EventHandler(SelectAllDisz_Click);
		this.clbDiciplines.BackColor = System.Drawing.Color.Gainsboro;
		this.clbDiciplines.CheckOnClick = true;
		this.clbDiciplines.Items.AddRange(new object[7] { "1 Gewehr", "2 Pistole", "3 Flinten", "4 Laufende Scheibe", "5 Armbrust", "6 Bogen", "7 Vorderlader" });
		this.clbDiciplines.Location = new System.Drawing.Point(267, 51);
		this.clbDiciplines.Name = "clbContests";
		this.clbDiciplines.Size = new System.Drawing.Size(220, 109);
		this.clbDiciplines.TabIndex = 2;
		this.clbLocations.CheckOnClick = true;
		this.clbLocations.Location = new System.Drawing.Point(19, 51);
		this.clbLocations.Name = "clbLocations";
		this.clbLocations.Size = new System.Drawing.Size(234, 109);
		this.clbLocations.TabIndex = 7;
		this.btSelectAllClubs.Anchor = System.Windows.Forms.AnchorStyles.Top;
		this.btSelectAllClubs.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
		this.btSelectAllClubs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btSelectAllClubs.Location = new System.Drawing.Point(19, 166);
		this.btSelectAllClubs.Name = "btSelectAllClubs";
		this.btSelectAllClubs.Size = new System.Drawing.Size(234, 24);
		this.btSelectAllClubs.TabIndex = 8;
		this.btSelectAllClubs.Text = "Alle auswählen";
		this.btSelectAllClubs.UseVisualStyleBackColor = false;
		this.btSelectAllClubs.Click += new System.EventHandler(SelectAllClubs_Click);
		this.lLocationTitle.Location = new System.Drawing.Point(17, 17);
		this.lLocationTitle.Name = "lLocationTitle";
		this.lLocationTitle.Size = new System.Drawing.Size(236, 31);
		this.lLocationTitle.TabIndex = 0;
		this.lLocationTitle.Text = "Standbelegungen für folgende Startorte exportieren:";
		this.lDisciplineTitle.Location = new System.Drawing.Point(264, 17);
		this.lDisciplineTitle.Name = "lDisciplineTitle";
		this.lDisciplineTitle.Size = new System.Drawing.Size(236, 31);
		this.lDisciplineTitle.TabIndex = 3;
		this.lDisciplineTitle.Text = "Standbelegungen für folgende Disziplingruppen exportieren:";
		this.lDisciplineTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.dgContestLists.CaptionBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
		this.dgContestLists.CaptionForeColor = System.Drawing.Color.Black;
		this.dgContestLists.CaptionText = "Zu exportierende Starterlisten";
		this.dgContestLists.DataMember = "";
		this.dgContestLists.Dock = System.Windows.Forms.DockStyle.Fill;
		this.dgContestLists.HeaderForeColor = System.Drawing.SystemColors.ControlText;
		this.dgContestLists.Location = new System.Drawing.Point(0, 314);
		this.dgContestLists.Name = "dgContestLists";
		this.dgContestLists.Size = new System.Drawing.Size(708, 247);
		this.dgContestLists.TabIndex = 20;
		((System.Windows.Forms.Control)(object)this.pNavigation).Controls.Add(this.btExport);
		((System.Windows.Forms.Control)(object)this.pNavigation).Controls.Add(this.btCancel);
		((System.Windows.Forms.Control)(object)this.pNavigation).Dock = System.Windows.Forms.DockStyle.Bottom;
		this.pNavigation.GradientColorTwo = System.Drawing.Color.FromArgb(192, 255, 192);
		((System.Windows.Forms.Control)(object)this.pNavigation).Location = new System.Drawing.Point(0, 561);
		((System.Windows.Forms.Control)(object)this.pNavigation).Name = "pNavigation";
		((System.Windows.Forms.Control)(object)this.pNavigation).Size = new System.Drawing.Size(708, 41);
		((System.Windows.Forms.Control)(object)this.pNavigation).TabIndex = 19;
		this.btExport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.btExport.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
		this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btExport.Location = new System.Drawing.Point(449, 10);
		this.btExport.Name = "btExport";
		this.btExport.Size = new System.Drawing.Size(112, 23);
		this.btExport.TabIndex = 6;
		this.btExport.Text = "&Exportieren";
		this.btExport.UseVisualStyleBackColor = false;
		this.btExport.Click += new System.EventHandler(Export);
		this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.btCancel.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
		this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btCancel.Location = new System.Drawing.Point(583, 10);
		this.btCancel.Name = "btCancel";
		this.btCancel.Size = new System.Drawing.Size(111, 23);
		this.btCancel.TabIndex = 9;
		this.btCancel.Text = "&Schließen";
		this.btCancel.UseVisualStyleBackColor = false;
		this.btCancel.Click += new System.EventHandler(Cancel_Click);
		base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		base.AutoSize = true;
		base.CancelButton = this.btCancel;
		base.ClientSize = new System.Drawing.Size(708, 602);
		base.Controls.Add(this.dgContestLists);
		base.Controls.Add(this.pNavigation);
		base.Controls.Add(this.pOptionsAndHelp);
		base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "HaeringExportDialog";
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Häring-Export";
		this.pOptionsAndHelp.ResumeLayout(false);
		this.gbOptions.ResumeLayout(false);
		this.gbOptions.PerformLayout();
		this.gbHelp.ResumeLayout(false);
		this.gbPrintOptions.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.dgContestLists).EndInit();
		((System.Windows.Forms.Control)(object)this.pNavigation).ResumeLayout(false);
		base.ResumeLayout(false);
	}

	private void Locations_ItemCheck(object sender, ItemCheckEventArgs e)
	{
		clbLocations.BackColor = Color.White;
		clbDiciplines.BackColor = Color.Gainsboro;
		foreach (DataRow row in dtOverview.Rows)
		{
			foreach (object item in clbLocations.Items)
			{
				if (item.ToString().CompareTo(row["Ort"].ToString()) == 0)
				{
					if (clbLocations.Items.IndexOf(item) == e.Index)
					{
						row[0] = e.NewValue;
					}
					else
					{
						row[0] = clbLocations.GetItemCheckState(clbLocations.Items.IndexOf(item));
					}
				}
			}
		}
		dgContestLists.CurrentCell = new DataGridCell(0, 0);
	}

	private void Diciplines_ItemCheck(object sender, ItemCheckEventArgs e)
	{
		clbLocations.BackColor = Color.Gainsboro;
		clbDiciplines.BackColor = Color.White;
		foreach (DataRow row in dtOverview.Rows)
		{
			foreach (object item in clbDiciplines.Items)
			{
				if (item.ToString().Substring(0, 1).CompareTo(row["Disziplin"].ToString().Substring(0, 1)) == 0)
				{
					if (clbDiciplines.Items.IndexOf(item) == e.Index)
					{
						row[0] = e.NewValue;
					}
					else
					{
						row[0] = clbDiciplines.GetItemCheckState(clbDiciplines.Items.IndexOf(item));
					}
				}
			}
		}
		dgContestLists.CurrentCell = new DataGridCell(0, 0);
	}

	private void SelectAllClubs_Click(object sender, EventArgs e)
	{
		if (btSelectAllClubs.Text.CompareTo("Alle auswählen") == 0)
		{
			clbLocations.SetItemChecked(0, value: false);
			for (int i = 0; i < clbLocations.Items.Count; i++)
			{
				clbLocations.SetItemChecked(i, value: true);
			}
			btSelectAllClubs.Text = "Auswahl aufheben";
			return;
		}
		clbLocations.SetItemChecked(0, value: true);
		for (int j = 0; j < clbLocations.Items.Count; j++)
		{
			clbLocations.SetItemChecked(j, value: false);
		}
		btSelectAllClubs.Text = "Alle auswählen";
	}

	private void SelectAllDisz_Click(object sender, EventArgs e)
	{
		if (btSelectAllDisz.Text.CompareTo("Alle auswählen") == 0)
		{
			clbDiciplines.SetItemChecked(0, value: false);
			for (int i = 0; i < clbDiciplines.Items.Count; i++)
			{
				clbDiciplines.SetItemChecked(i, value: true);
			}
			btSelectAllDisz.Text = "Auswahl aufheben";
			return;
		}
		clbDiciplines.SetItemChecked(0, value: true);
		for (int j = 0; j < clbDiciplines.Items.Count; j++)
		{
			clbDiciplines.SetItemChecked(j, value: false);
		}
		btSelectAllDisz.Text = "Alle auswählen";
	}

	private void ContestLists_MouseUp(object sender, MouseEventArgs e)
	{
		DataGrid.HitTestInfo hitTestInfo = dgContestLists.HitTest(e.X, e.Y);
		try
		{
			if (hitTestInfo.Type == DataGrid.HitTestType.Cell && hitTestInfo.Column == 0)
			{
				dgContestLists[hitTestInfo.Row, hitTestInfo.Column] = !(bool)dgContestLists[hitTestInfo.Row, hitTestInfo.Column];
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.ToString());
		}
		dgContestLists.CurrentCell = new DataGridCell(hitTestInfo.Row, hitTestInfo.Column + 1);
		dgContestLists.CurrentCell = new DataGridCell(hitTestInfo.Row, hitTestInfo.Column);
	}

	private Color GetRowColor(int row, int column)
	{
		if ((bool)dtOverview.Rows[row][0])
		{
			return ModuleContext.Instance.ColorControl.BackColor;
		}
		return ModuleContext.Instance.ColorControl.DesktopColor;
	}

	public void Export(object sender, EventArgs e)
	{
		string text = "";
		StreamWriter streamWriter = null;
		if (folderBrowser.ShowDialog(this) != DialogResult.OK)
		{
			return;
		}
		if (!Directory.Exists(folderBrowser.SelectedPath))
		{
			Directory.CreateDirectory(folderBrowser.SelectedPath);
		}
		List<int> list = new List<int>();
		foreach (DataRow row in dtOverview.Rows)
		{
			if ((bool)row[0])
			{
				int @int = db.DBObjects.GetInt(row["ID"]);
				list.Add(DB_Startplan.GetSuperContest(@int));
			}
		}
		if (list.Count == 0)
		{
			ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Wettkampf ausgewählt!");
			return;
		}
		view.monitoring.Monitor monitor = new view.monitoring.Monitor();
		monitor.Init("Export wird erstellt", list.Count + 1, this);
		monitor.Show();
		monitor.Refresh();
		foreach (int item in list)
		{
			ContestStartplan contestStartplan = new ContestStartplan(item);
			monitor.AddText(0, "Export wird erstellt: " + ((de.allalia.ChampionSeries.Framework.Objects.Rules.BaseContest)contestStartplan).Code, false);
			monitor.Refresh();
			List<de.allalia.ChampionSeries.Framework.Objects.ShootingData.Start2> allStarts = DB_Startplan.GetAllStarts(item, false, true, false, false);
			if (allStarts.Count == 0)
			{
				continue;
			}
			try
			{
				int num = int.Parse(((Control)tbPostitionCount).Text);
				if (contestStartplan.ShotCount % num != 0)
				{
					ModuleContext.Instance.MessageBoxes.ShowAlert(monitor, "Wettkampf " + ((de.allalia.ChampionSeries.Framework.Objects.Rules.BaseContest)contestStartplan).Code + " kann nicht exportiert werden,\ndie Schussanzahl (" + contestStartplan.ShotCount.ToString() + ") pro Stellung (" + ((Control)tbPostitionCount).Text + ") ergibt keinen gültigen Wert. Bitte überprüfen Sie die Angaben.");
					continue;
				}
			}
			catch (Exception)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(monitor, "Wettkampf " + ((de.allalia.ChampionSeries.Framework.Objects.Rules.BaseContest)contestStartplan).Code + " kann nicht exportiert werden,\ndie Schussanzahl (" + contestStartplan.ShotCount.ToString() + ") pro Stellung (" + ((Control)tbPostitionCount).Text + ") ergibt keinen gültigen Wert. Bitte überprüfen Sie die Angaben.");
				continue;
			}
			try
			{
				if (contestStartplan.SeriesCount < 1)
				{
					ModuleContext.Instance.MessageBoxes.ShowAlert(monitor, "Wettkampf " + ((de.allalia.ChampionSeries.Framework.Objects.Rules.BaseContest)contestStartplan).Code + " kann nicht exportiert werden,\ndie Serienanzahl (" + contestStartplan.SeriesCount.ToString() + ") ist kein gültiger Wert. Bitte überprüfen Sie die Angaben.");
					continue;
				}
				if (contestStartplan.ShotCount % contestStartplan.SeriesCount != 0)
				{
					ModuleContext.Instance.MessageBoxes.ShowAlert(monitor, "Wettkampf " + ((de.allalia.ChampionSeries.Framework.Objects.Rules.BaseContest)contestStartplan).Code + " kann nicht exportiert werden,\ndie Schussanzahl pro Serie (Gesamtschussanzahl = " + contestStartplan.ShotCount.ToString() + ", Serienanzahl = " + contestStartplan.SeriesCount.ToString() + ") ergibt keinen gültigen Wert. Bitte überprüfen Sie die Angaben.");
					continue;
				}
			}
			catch (Exception)
			{
				ModuleContext.Instance.MessageBoxes.ShowAlert(monitor, "Wettkampf " + ((de.allalia.ChampionSeries.Framework.Objects.Rules.BaseContest)contestStartplan).Code + " kann nicht exportiert werden,\ndie Schussanzahl pro Serie (Gesamtschussanzahl = " + contestStartplan.ShotCount.ToString() + ", Serienanzahl = " + contestStartplan.SeriesCount.ToString() + ") ergibt keinen gültigen Wert. Bitte überprüfen Sie die Angaben.");
				continue;
			}
			if (streamWriter != null)
			{
				streamWriter.Flush();
				streamWriter.Close();
				streamWriter = null;
			}
			foreach (de.allalia.ChampionSeries.Framework.Objects.ShootingData.Start2 item2 in allStarts)
			{
				if (text.CompareTo(item2.Time) != 0 || streamWriter == null)
				{
					if (streamWriter != null)
					{
						streamWriter.Flush();
						streamWriter.Close();
					}
					string text2 = folderBrowser.SelectedPath + "\\" + ((de.allalia.ChampionSeries.Framework.Objects.Rules.BaseContest)contestStartplan).Code + "_Durchgang" + item2.Time.Replace(":", "") + ".csv";
					if (File.Exists(text2))
					{
						File.Delete(text2);
					}
					streamWriter = new StreamWriter(File.OpenWrite(text2), System.Text.Encoding.GetEncoding(28591));
					text = item2.Time;
				}
				streamWriter.Write(((Control)tbLocStandNumber).Text + ";");
				streamWriter.Write(item2.Stand + ";");
				streamWriter.Write(item2.SID + ";");
				streamWriter.Write(item2.Name.Replace(",", "") + ";");
				streamWriter.Write(item2.Contest.Class.Code + ";");
				streamWriter.Write(item2.Contest.Discipline.Code + ";");
				streamWriter.Write(item2.Contest.Discipline.Label + ";");
				streamWriter.Write(((Control)tbPostitionCount).Text + ";");
				streamWriter.Write("0;");
				streamWriter.Write((contestStartplan.ShotCount / int.Parse(((Control)tbPostitionCount).Text)).ToString() + ";");
				streamWriter.Write(contestStartplan.ElectronicTargetDuration + ";");
				streamWriter.Write((contestStartplan.ShotCount / contestStartplan.SeriesCount).ToString() + ";");
				streamWriter.Write(((Control)tbProbeShots).Text);
				streamWriter.Write("\r\n");
				streamWriter.Flush();
			}
			monitor.PerformStep();
		}
		try
		{
			streamWriter.Flush();
			streamWriter.Close();
		}
		catch (Exception)
		{
		}
		streamWriter?.Dispose();
		monitor.AddText(0, "Export fertiggestellt...", true);
		monitor.Refresh();
		Thread.Sleep(3000);
		monitor.Finish();
	}

	private void Cancel_Click(object sender, EventArgs e)
	{
		Dispose();
	}
}
