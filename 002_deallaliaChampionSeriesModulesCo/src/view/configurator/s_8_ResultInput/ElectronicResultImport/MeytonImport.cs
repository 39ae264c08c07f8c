/*
 * Loads a Meyton result export into a grid of ResultImportStarter rows and writes the chosen rows
 * to the database. The export can be a tab-separated text file or an XML result list. Each
 * record's start ID is looked up with DB_Starter.GetStart. If that lookup or the series count
 * query throws, a placeholder start named "Startnummer nicht vorhanden!" is used instead, and both
 * the row colouring and the commit step recognise placeholders by that name. Records whose start
 * ID is not an integer are collected and shown in one error box after loading.
 */
using C1.Win.C1TrueDBGrid;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.Components.Gradient;
using de.allalia.Libraries.MachineCom;
using de.allalia.Libraries.MachineCom.data;
using de.allalia.Libraries.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport {

  public class MeytonImport : Form {

    /// <summary>
    /// Created on the first committed row that has shots and reused for the rows after it; it opens
    /// machinecom.db in the championship location.
    /// </summary>
    private ShotPicDataSource shotpicDataSource;
    private System.ComponentModel.IContainer components;
    private de.allalia.Libraries.Components.Gradient.GradientPanel controlPanel;
    private System.Windows.Forms.Panel optionPanel;
    private System.Windows.Forms.Panel dataPanel;
    private System.Windows.Forms.RadioButton rbCSV;
    private System.Windows.Forms.RadioButton rbXML;
    private System.Windows.Forms.Button btFileChooser;
    private System.Windows.Forms.TextBox tbPath;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btCommit;
    private System.Windows.Forms.Button btAbort;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.BindingSource resultImportStarterBindingSource;
    private C1.Win.C1TrueDBGrid.C1TrueDBGrid dataGrid;
    private System.Windows.Forms.Label label2;

    public MeytonImport() {
      InitializeComponent();

      BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
      ForeColor = ModuleContext.Instance.ColorControl.FontColor;
      controlPanel.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
      dataGrid.Style.BackColor = ModuleContext.Instance.ColorControl.BackColor;
      dataGrid.Styles["Normal"].BackColor = ModuleContext.Instance.ColorControl.BackColor;
      dataGrid.Styles["Editor"].BackColor = ModuleContext.Instance.ColorControl.BackColor;
      dataGrid.Styles["OddRow"].BackColor = ModuleContext.Instance.ColorControl.BackColor;
      dataGrid.Styles["FilterBar"].BackColor = ModuleContext.Instance.ColorControl.BackColor;

      // Until a file is read, the grid's source is this binding source, so BtCommit_Click finds no
      // list and returns without closing the form.
      dataGrid.SetDataBinding(resultImportStarterBindingSource, "", true);
    }

    private void BtFileChooser_Click(object sender, EventArgs e) {
      if (openFileDialog1.ShowDialog() == DialogResult.OK) {

        if (!File.Exists(openFileDialog1.FileName)) {

          MessageBox.Show(this,
              "Datei nicht vorhanden!",
              "Datei-Auswahl",
              MessageBoxButtons.OK,
              MessageBoxIcon.Error);

          return;
        }

        tbPath.Text = openFileDialog1.FileName;

        // Both radio buttons sit in the same panel, so only one can be checked, and CSV is checked
        // by default, so one reader runs.
        if (rbCSV.Checked) {
          ReadCSVFile(openFileDialog1.FileName);
        }

        if (rbXML.Checked) {
          ReadXMLFile(openFileDialog1.FileName);
        }

        FormatDataGrid();
      }
    }

    /// <summary>
    /// Reads one record per line, splitting each line on tabs. The total depends on the
    /// discipline's valuation type: 300 keeps the lowest series, 200 sums decimal values, and any
    /// other type sums the integer part of each value.
    /// </summary>
    private void ReadCSVFile(string sFile) {
      List<ResultImportStarter> starters = new List<ResultImportStarter>();

      StreamReader s_data = new StreamReader(sFile);
      string recordLine;
      List<decimal> series;
      int nSeriesCount;
      decimal fResult;

      string notFullyProcessedDatasets = "";

      while (s_data.Peek() >= 0) {
        recordLine = s_data.ReadLine();

        Start2 start;

        string[] fields = recordLine.Split('\u0009');

        int sid;
        // A first field that is not an integer, such as a header line, sends the whole line to the
        // error list instead of the grid.
        if (Int32.TryParse(fields[0], out sid)) {

          try {

            start = DB_Starter.GetStart(sid, false);

            nSeriesCount = DB_Disciplines.GetSeriesCount(((BaseContest)start.Contest).CON_ID);

          } catch (System.Exception) {
            // Placeholder start for an ID that the database lookup could not resolve; commit skips
            // it because of its name.
            start = new Start2();
            start.SID = sid;
            start.Name = "Startnummer nicht vorhanden!";
            start.Club = new Club(-1, "-", Club.Associations.UNDEFINED);
            start.WKP = "-";
            Contest unknownContest = new Contest();
            unknownContest.CON_ID = -1;
            unknownContest.DIS_ID = -1;
            unknownContest.CLA_ID = -1;
            unknownContest.Code = "?.??.??";
            start.Contest = unknownContest;

            nSeriesCount = 12; // Hardcoded as 'good guess', not quite pretty, but hey...
          }
        }
        else {
          notFullyProcessedDatasets += recordLine + "\r\n\r\n";
          continue;
        }

        series = new List<decimal>();
        fResult = 0;

        // Values (timer = decimal, numeric value = integer...)
        bool bTimer;
        bool bDaggerTimer;
        // For example, type 200 with series 9.5 and 10.2 gives 19.7, while any type other than 200
        // or 300 takes the integer path below.
        int valuationType = start.Contest.Discipline.ValuationType;
        if (valuationType == 300 || valuationType == 200) {
          bTimer = true;

          if (valuationType == 300) {
            bDaggerTimer = true;
            // Starting at MaxValue lets the first parsed series always win; for example, 12.5 then
            // 11.8 gives 11.8. With no series, or none that parses, the result stays MaxValue.
            fResult = decimal.MaxValue;
          }
          else {
            bDaggerTimer = false;
          }
        }
        else {
          bTimer = false;
          bDaggerTimer = false;
        }

        // Field 0 is the start ID and fields 1 and 2 are not read; with 10 series, fields 3 to 12
        // are read.
        for (int i = 3; i < nSeriesCount + 3; i++) {
          if (bTimer) {

            decimal temp;
            // Points become commas so a comma-decimal culture parses "12.5" as 12.5; a field that
            // fails to parse counts as 0 and is left out of the lowest series.
            bool bParsed = decimal.TryParse(fields[i].Replace(".", ","), out temp);
            series.Add(temp);

            if (bDaggerTimer) {
              fResult = (bParsed && temp < fResult) ? temp : fResult;
            }
            else {
              fResult += temp;
            }
          }
          else {

            // Cut off the decimal part of the value
            if (fields[i].Contains(".")) {
              // For example, "97.6" becomes "97", so 97 is added to the total with no rounding.
              fields[i] = fields[i].Substring(0, fields[i].IndexOf("."));
            }

            Int32.TryParse(fields[i], out sid);

            series.Add(sid);
            fResult += sid;
          }
        }

        starters.Add(new ResultImportStarter(start, series, fResult));
      }

      dataGrid.DataSource = starters;

      notFullyProcessedDatasets = notFullyProcessedDatasets.Trim();
      if (notFullyProcessedDatasets.Length > 0) {
        MessageBox.Show(this,
                notFullyProcessedDatasets,
                "Nicht erkannte Datensätze",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Reads every ResultRecord under the root ResultList element. The start ID comes from the
    /// StartID attribute, the series and total are the file's values divided by 10, and each shot
    /// is read with its coordinates.
    /// </summary>
    private void ReadXMLFile(string sFile) {
      List<ResultImportStarter> starters = new List<ResultImportStarter>();

      XmlDocument file = new XmlDocument();
      file.Load(sFile);
      XmlNamespaceManager mgr = new XmlNamespaceManager(file.NameTable);
      // Only the root element is matched in this namespace; the ResultRecord step and the relative
      // paths below carry no prefix, so they match elements in no namespace.
      mgr.AddNamespace("rl", "http://meyton.org/2011/Schema/ResultList");

      string notFullyProcessedDatasets = "";

      foreach (XmlNode record in file.SelectNodes("/rl:ResultList/ResultRecord", mgr)) {

        string recordLine = record.OuterXml;
        List<decimal> series = new List<decimal>();
        List<XShot> shotset = new List<XShot>();

        int sid;
        Start2 start;
        if (Int32.TryParse(record.Attributes["StartID"].InnerText, out sid)) {

          try {

            start = DB_Starter.GetStart(sid, false);

            // Its result is not used; the call matters only because an exception from it, like one
            // from GetStart, switches the record to the placeholder start.
            DB_Disciplines.GetSeriesCount(((BaseContest)start.Contest).CON_ID);

          } catch (System.Exception) {
            start = new Start2();
            start.SID = sid;
            start.Name = "Startnummer nicht vorhanden!";
            start.Club = new Club(-1, "-", Club.Associations.UNDEFINED);
            start.WKP = "-";
            Contest unknownContest = new Contest();
            unknownContest.CON_ID = -1;
            unknownContest.DIS_ID = -1;
            unknownContest.CLA_ID = -1;
            unknownContest.Code = "?.??.??";
            start.Contest = unknownContest;
          }
        }
        else {
          notFullyProcessedDatasets += recordLine + "\r\n\r\n";
          continue;
        }

        foreach (XmlNode seriesValue in record.SelectNodes("./Aimings/AimingData/Series")) {
          // For example, a series value of 984 is stored as 98.4.
          series.Add(decimal.Parse(seriesValue["ValueSerie"]["Result"].InnerText) / 10);
        }

        foreach (XmlNode shotValue in record.SelectNodes("./Aimings/AimingData/Shot")) {

          decimal calibre = 0.0M;
          // The RingValue whose Unit child is 'Teiler' becomes the shot's calibre as read, with no
          // scaling; if there is none, it stays 0.
          XmlNode rawRingValue = shotValue.SelectSingleNode("./RingValue[Unit='Teiler']");
          if (rawRingValue != null) {
            calibre = decimal.Parse(rawRingValue["Result"].InnerText);
          }

          decimal ringValue = 0.0M;
          // Tenth-ring values are divided by 10, so 104 gives 10.4; if there is none, the ring
          // value is 0.
          XmlNode rawTenthRingValue = shotValue.SelectSingleNode("./RingValue[Unit='ZehntelRing']");
          if (rawTenthRingValue != null) {
            ringValue = decimal.Parse(rawTenthRingValue["Result"].InnerText) / 10;
          }

          // Coordinates are scaled by 10/25 in integer arithmetic, which truncates toward zero,
          // and Y is negated: X 137 gives 1370 / 25 = 54, and Y 137 gives 1370 / -25 = -54.
          XShot tempShot = new XShot(
              Int32.Parse(shotValue.Attributes["ShotID"].InnerText),
              ringValue,
              Int32.Parse(shotValue["Coordinate"]["CCoordinate"]["X"].InnerText) * 10 / 25,
              Int32.Parse(shotValue["Coordinate"]["CCoordinate"]["Y"].InnerText) * 10 / -25,
              calibre,
              false, // Not an inner 10er
              MachineConfig.MachineType.MEYTO);

          shotset.Add(tempShot);
        }

        // The total comes from the record's own Total element, not from the series read above;
        // 1968 becomes 196.8.
        decimal result = decimal.Parse(record["Total"]["Result"].InnerText) / 10;

        starters.Add(new ResultImportStarter(start, series, result, shotset));
      }

      dataGrid.DataSource = starters;

      notFullyProcessedDatasets = notFullyProcessedDatasets.Trim();
      if (notFullyProcessedDatasets.Length > 0) {
        MessageBox.Show(this,
                notFullyProcessedDatasets,
                "Nicht erkannte Datensätze",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Sizes the first seven columns to their content and locks columns 1 to 6, so column 0 stays
    /// editable. It then switches on FetchRowStyle so that DataGrid_FetchRowStyle colours the rows.
    /// </summary>
    private void FormatDataGrid() {

      dataGrid.Splits[0].DisplayColumns[0].AutoSize();
      dataGrid.Splits[0].DisplayColumns[1].AutoSize();
      dataGrid.Splits[0].DisplayColumns[2].AutoSize();
      dataGrid.Splits[0].DisplayColumns[3].AutoSize();
      dataGrid.Splits[0].DisplayColumns[4].AutoSize();
      dataGrid.Splits[0].DisplayColumns[5].AutoSize();
      dataGrid.Splits[0].DisplayColumns[6].AutoSize();

      dataGrid.Splits[0].DisplayColumns[1].Locked = true;
      dataGrid.Splits[0].DisplayColumns[2].Locked = true;
      dataGrid.Splits[0].DisplayColumns[3].Locked = true;
      dataGrid.Splits[0].DisplayColumns[4].Locked = true;
      dataGrid.Splits[0].DisplayColumns[5].Locked = true;
      dataGrid.Splits[0].DisplayColumns[6].Locked = true;

      dataGrid.FetchRowStyles = true;
    }

    /// <summary>
    /// Rows not marked in "Übernehmen" turn grey with white text. Placeholder rows turn red, and
    /// because that check runs second, red wins for an unmarked placeholder.
    /// </summary>
    private void DataGrid_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e) {
      if (!((bool)dataGrid[e.Row, "Übernehmen"])) {
        e.CellStyle.ForeColor = Color.White;
        e.CellStyle.BackColor = Color.Gray;
      }
      if (dataGrid[e.Row, "Name"].ToString().CompareTo("Startnummer nicht vorhanden!") == 0) {
        e.CellStyle.ForeColor = Color.White;
        e.CellStyle.BackColor = Color.Red;
      }
    }

    private void BtAbort_Click(object sender, EventArgs e) {
      // Escape also triggers this, since the designer sets this button as the form's CancelButton.
      this.DialogResult = DialogResult.Abort;

      Close();
    }

    /// <summary>
    /// Writes each row marked for transfer through DB_Starter.SetResult and counts a return value
    /// above 0 as success. Placeholder rows count toward the total but are neither written nor
    /// listed as failed: with 5 marked rows, 1 placeholder and 1 failed write, the message reads "3
    /// / 5".
    /// </summary>
    private void BtCommit_Click(object sender, EventArgs e) {
      List<ResultImportStarter> allStarters = dataGrid.DataSource as List<ResultImportStarter>;
      if (allStarters == null) {
        return;
      }

      int datasetsTotalCount = 0;
      int datasetsCommitedCount = 0;

      string notCommited = "";

      foreach (ResultImportStarter rowData in allStarters) {
        if (rowData.Commit) {
          datasetsTotalCount++;

          if (rowData.Name.CompareTo("Startnummer nicht vorhanden!") == 0) {
            continue;
          }

          // The total is written with a point as the decimal separator: a culture that prints
          // 196,8 yields "196.8".
          if (DB_Starter.SetResult(rowData.SID, rowData.SeriesStringForDB, rowData.Result.ToString().Replace(",", ".")) > 0) {

            if (rowData.Shots != null) {
              if (shotpicDataSource == null) {
                shotpicDataSource = new ShotPicDataSource(ChampionshipControl.Instance.Location + "\\machinecom.db", true);
              }
              shotpicDataSource.SetShotPic(rowData.Shots, rowData.WKPNr, ((BaseContest)rowData.Contest).Code);
            }

            datasetsCommitedCount++;
          } else {
            notCommited += rowData.SID + ", ";
          }
        }
      }

      // For failed IDs 12 and 15, the text "12, 15, " loses its last character here and becomes
      // "12, 15,".
      if (notCommited.Length > 1) {
        notCommited = "Fehlgeschlagene Datensätze (Startnummern): " + notCommited.Substring(0, notCommited.Length - 1);
      }

      MessageBox.Show(this, datasetsCommitedCount.ToString() + " / " + datasetsTotalCount.ToString() + " Datensätze importiert\n\r" + notCommited,
          "Import abgeschlossen",
          MessageBoxButtons.OK,
          MessageBoxIcon.Information);
      
      this.DialogResult = DialogResult.OK;

      Close();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout, with the options at the top, the grid filling the middle and the buttons at
    /// the bottom; it also wires the click handlers and FetchRowStyle.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeytonImport));
      this.optionPanel = new System.Windows.Forms.Panel();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.btFileChooser = new System.Windows.Forms.Button();
      this.tbPath = new System.Windows.Forms.TextBox();
      this.rbCSV = new System.Windows.Forms.RadioButton();
      this.rbXML = new System.Windows.Forms.RadioButton();
      this.dataPanel = new System.Windows.Forms.Panel();
      this.dataGrid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
      this.controlPanel = new de.allalia.Libraries.Components.Gradient.GradientPanel();
      this.btCommit = new System.Windows.Forms.Button();
      this.btAbort = new System.Windows.Forms.Button();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.resultImportStarterBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.optionPanel.SuspendLayout();
      this.dataPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
      this.controlPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.resultImportStarterBindingSource)).BeginInit();
      this.SuspendLayout();
      // 
      // optionPanel
      // 
      this.optionPanel.BackColor = System.Drawing.Color.White;
      this.optionPanel.Controls.Add(this.label2);
      this.optionPanel.Controls.Add(this.label1);
      this.optionPanel.Controls.Add(this.btFileChooser);
      this.optionPanel.Controls.Add(this.tbPath);
      this.optionPanel.Controls.Add(this.rbCSV);
      this.optionPanel.Controls.Add(this.rbXML);
      this.optionPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.optionPanel.Location = new System.Drawing.Point(0, 0);
      this.optionPanel.Name = "optionPanel";
      this.optionPanel.Size = new System.Drawing.Size(1028, 70);
      this.optionPanel.TabIndex = 1;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 39);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(35, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "Datei:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(13, 15);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(42, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "Format:";
      // 
      // btFileChooser
      // 
      this.btFileChooser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btFileChooser.Location = new System.Drawing.Point(625, 34);
      this.btFileChooser.Name = "btFileChooser";
      this.btFileChooser.Size = new System.Drawing.Size(38, 23);
      this.btFileChooser.TabIndex = 3;
      this.btFileChooser.Text = "...";
      this.btFileChooser.UseVisualStyleBackColor = true;
      this.btFileChooser.Click += new System.EventHandler(this.BtFileChooser_Click);
      // 
      // tbPath
      // 
      this.tbPath.Enabled = false;
      this.tbPath.Location = new System.Drawing.Point(100, 36);
      this.tbPath.Name = "tbPath";
      this.tbPath.Size = new System.Drawing.Size(527, 20);
      this.tbPath.TabIndex = 2;
      // 
      // rbCSV
      // 
      this.rbCSV.AutoSize = true;
      this.rbCSV.Checked = true;
      this.rbCSV.Location = new System.Drawing.Point(100, 13);
      this.rbCSV.Name = "rbCSV";
      this.rbCSV.Size = new System.Drawing.Size(46, 17);
      this.rbCSV.TabIndex = 1;
      this.rbCSV.TabStop = true;
      this.rbCSV.Text = "CSV";
      this.rbCSV.UseVisualStyleBackColor = true;
      // 
      // rbXML
      // 
      this.rbXML.AutoSize = true;
      this.rbXML.Location = new System.Drawing.Point(168, 13);
      this.rbXML.Name = "rbXML";
      this.rbXML.Size = new System.Drawing.Size(47, 17);
      this.rbXML.TabIndex = 0;
      this.rbXML.Text = "XML";
      this.rbXML.UseVisualStyleBackColor = true;
      // 
      // dataPanel
      // 
      this.dataPanel.BackColor = System.Drawing.Color.White;
      this.dataPanel.Controls.Add(this.dataGrid);
      this.dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataPanel.Location = new System.Drawing.Point(0, 70);
      this.dataPanel.Name = "dataPanel";
      this.dataPanel.Size = new System.Drawing.Size(1028, 315);
      this.dataPanel.TabIndex = 2;
      // 
      // dataGrid
      // 
      this.dataGrid.DataSource = this.resultImportStarterBindingSource;
      this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGrid.GroupByCaption = "Drag a column header here to group by that column";
      this.dataGrid.Images.Add(((System.Drawing.Image)(resources.GetObject("dataGrid.Images"))));
      this.dataGrid.Location = new System.Drawing.Point(0, 0);
      this.dataGrid.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.HighlightRow;
      this.dataGrid.Name = "dataGrid";
      this.dataGrid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.dataGrid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.dataGrid.PreviewInfo.ZoomFactor = 75D;
      this.dataGrid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("dataGrid.PrintInfo.PageSettings")));
      this.dataGrid.RowHeight = 18;
      this.dataGrid.Size = new System.Drawing.Size(1028, 315);
      this.dataGrid.TabIndex = 0;
      this.dataGrid.Text = "c1TrueDBGrid1";
      this.dataGrid.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.DataGrid_FetchRowStyle);
      this.dataGrid.PropBag = resources.GetString("dataGrid.PropBag");
      // 
      // controlPanel
      // 
      this.controlPanel.Controls.Add(this.btCommit);
      this.controlPanel.Controls.Add(this.btAbort);
      this.controlPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.controlPanel.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
      this.controlPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      this.controlPanel.Location = new System.Drawing.Point(0, 385);
      this.controlPanel.Name = "controlPanel";
      this.controlPanel.Size = new System.Drawing.Size(1028, 50);
      this.controlPanel.TabIndex = 0;
      // 
      // btCommit
      // 
      this.btCommit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btCommit.Location = new System.Drawing.Point(826, 15);
      this.btCommit.Name = "btCommit";
      this.btCommit.Size = new System.Drawing.Size(85, 23);
      this.btCommit.TabIndex = 6;
      this.btCommit.Text = "Übernehmen";
      this.btCommit.UseVisualStyleBackColor = true;
      this.btCommit.Click += new System.EventHandler(this.BtCommit_Click);
      // 
      // btAbort
      // 
      this.btAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btAbort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btAbort.Location = new System.Drawing.Point(924, 15);
      this.btAbort.Name = "btAbort";
      this.btAbort.Size = new System.Drawing.Size(85, 23);
      this.btAbort.TabIndex = 5;
      this.btAbort.Text = "Abbrechen";
      this.btAbort.UseVisualStyleBackColor = true;
      this.btAbort.Click += new System.EventHandler(this.BtAbort_Click);
      // 
      // resultImportStarterBindingSource
      // 
      this.resultImportStarterBindingSource.DataSource = typeof(de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.ElectronicResultImport.ResultImportStarter);
      // 
      // MeytonImport
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btAbort;
      this.ClientSize = new System.Drawing.Size(1028, 435);
      this.Controls.Add(this.dataPanel);
      this.Controls.Add(this.optionPanel);
      this.Controls.Add(this.controlPanel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MeytonImport";
      this.Text = "Meyton-Ergebnisimport";
      this.optionPanel.ResumeLayout(false);
      this.optionPanel.PerformLayout();
      this.dataPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
      this.controlPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.resultImportStarterBindingSource)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
