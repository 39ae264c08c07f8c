/*
 * Lets the user create, configure, list and delete finals for contests, and drives a presentation
 * window while a final runs. The left list holds contests that already have a final, loaded from
 * DB_Final when the panel is built. Creating a final adds and selects a contest and stores default
 * settings; accepting stores the edited settings, picks the finalists and builds one
 * FinalStarterRow per finalist under the settings box. Selecting a contest reloads its stored
 * durations, counts and finalists. Rows call NextFocus to move input across starters and shots,
 * and the timer and refresh buttons work on the presentation frame opened by StartPres_Click.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms;
using de.allalia.ChampionSeries.Modules.Configurator.view.controlforms.conteschooser;
using de.allalia.ChampionSeries.Modules.Configurator.view.presentation;
using de.allalia.Libraries.Components.Screen;
using de.allalia.Libraries.IO.Output;
using System.ComponentModel;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput
{
	public class FinalPanel : System.Windows.Forms.UserControl
	{
        private Panel choosePanel;
        private Panel pOverview;
        private GroupBox groupBox1;
        private Button btAcceptPreferences;
        private Label label2;
        private DateTimePicker dtpShot;
        private DateTimePicker dtpVorbereitung;
        private DateTimePicker dtpProbe;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label1;
        private Panel panel7;
        private Panel panel10;
        private Button btCreateFinale;
        private NumericUpDown udtbFinalShots;
        private NumericUpDown udtbFinalStarter;
        private de.allalia.Libraries.Components.Gradient.GradientButton btStartPres;
        private de.allalia.Libraries.Components.Gradient.GradientButton btShowPreTimer;
        private de.allalia.Libraries.Components.Gradient.GradientButton btShowTrialTimer;
        private de.allalia.Libraries.Components.Gradient.GradientButton btRefreshPres;
        private de.allalia.Libraries.Components.Gradient.GradientButton btShowShotTimer;
        private System.Windows.Forms.GroupBox gbPresentation;
        /// <summary>
        /// Null until a presentation is started, and set back to null when a new final is created.
        /// </summary>
        private de.allalia.ChampionSeries.Modules.Configurator.view.presentation.FinalFrame presentationFrame;
        /// <summary>
        /// Items are Contest objects; the other handlers cast SelectedItem back to Contest.
        /// </summary>
        private System.Windows.Forms.ListBox lbContests;
        private System.Windows.Forms.Label label15;
        private Button btDeleteFinal;
        private readonly System.ComponentModel.Container components;

        /// <summary>
        /// Set by CreateFinale_Click and by selecting a list entry; AcceptPreferences_Click reads
        /// CON_ID from it, so it must be set before that button is enabled.
        /// </summary>
        private Contest CurrentContest
        {
            get;
            set;
        }
    	
    	public FinalPanel()
		{
    		InitializeComponent();
            // Fills the list with every contest that already has a final.
            foreach (int conId in DB_Final.GetContestsWithFinal())
            {
                lbContests.Items.Add(controls.ContestControl.Get(conId));
            }
            // These colours replace the fixed colours set by InitializeComponent, so the order
            // after it matters.
            this.BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            this.ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            this.btCreateFinale.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btDeleteFinal.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btAcceptPreferences.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            this.btRefreshPres.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.btRefreshPres.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btRefreshPres.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btShowPreTimer.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.btShowPreTimer.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btShowPreTimer.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btShowShotTimer.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.btShowShotTimer.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btShowShotTimer.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btShowTrialTimer.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.btShowTrialTimer.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btShowTrialTimer.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            this.btStartPres.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
            this.btStartPres.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
            this.btStartPres.GradientColorActive = ModuleContext.Instance.ColorControl.BackColor;
            // Puts in the default durations and counts and disables every presentation button;
            // nothing is selected yet.
            this.Reset();
		}
    	
    	/// <summary>
    	/// Hooked to each new frame, so the timer and refresh buttons go dead once the frame is
    	/// disposed; the start button stays enabled so a new frame can be opened.
    	/// </summary>
    	void PresentationFrame_Disposed(object sender, System.EventArgs e)
    	{
    		this.btRefreshPres.Enabled = false;
            this.btShowPreTimer.Enabled = false;
            this.btShowShotTimer.Enabled = false;
            this.btShowTrialTimer.Enabled = false;
    	}


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }


		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.btCreateFinale = new System.Windows.Forms.Button();
			this.choosePanel = new System.Windows.Forms.Panel();
			this.lbContests = new System.Windows.Forms.ListBox();
			this.label15 = new System.Windows.Forms.Label();
			this.btDeleteFinal = new System.Windows.Forms.Button();
			this.pOverview = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btAcceptPreferences = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.udtbFinalShots = new System.Windows.Forms.NumericUpDown();
			this.dtpShot = new System.Windows.Forms.DateTimePicker();
			this.dtpVorbereitung = new System.Windows.Forms.DateTimePicker();
			this.dtpProbe = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.udtbFinalStarter = new System.Windows.Forms.NumericUpDown();
			this.gbPresentation = new System.Windows.Forms.GroupBox();
			this.btStartPres = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.btRefreshPres = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.btShowTrialTimer = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.btShowShotTimer = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.btShowPreTimer = new de.allalia.Libraries.Components.Gradient.GradientButton();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.choosePanel.SuspendLayout();
			this.pOverview.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udtbFinalShots)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udtbFinalStarter)).BeginInit();
			this.gbPresentation.SuspendLayout();
			this.SuspendLayout();
			// 
			// btCreateFinale
			// 
			this.btCreateFinale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btCreateFinale.Dock = System.Windows.Forms.DockStyle.Top;
			this.btCreateFinale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCreateFinale.Location = new System.Drawing.Point(0, 0);
			this.btCreateFinale.Name = "btCreateFinale";
			this.btCreateFinale.Size = new System.Drawing.Size(148, 24);
			this.btCreateFinale.TabIndex = 1;
			this.btCreateFinale.Text = "Finale erstellen";
			this.btCreateFinale.UseVisualStyleBackColor = false;
			this.btCreateFinale.Click += new System.EventHandler(this.CreateFinale_Click);
			// 
			// choosePanel
			// 
			this.choosePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.choosePanel.Controls.Add(this.lbContests);
			this.choosePanel.Controls.Add(this.label15);
			this.choosePanel.Controls.Add(this.btDeleteFinal);
			this.choosePanel.Controls.Add(this.btCreateFinale);
			this.choosePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.choosePanel.Location = new System.Drawing.Point(0, 0);
			this.choosePanel.Name = "choosePanel";
			this.choosePanel.Size = new System.Drawing.Size(152, 568);
			this.choosePanel.TabIndex = 5;
			// 
			// lbContests
			// 
			this.lbContests.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbContests.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbContests.Location = new System.Drawing.Point(0, 88);
			this.lbContests.Name = "lbContests";
			this.lbContests.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lbContests.Size = new System.Drawing.Size(148, 468);
			this.lbContests.TabIndex = 6;
			this.lbContests.SelectedIndexChanged += new System.EventHandler(this.Contests_SelectedIndexChanged);
			// 
			// label15
			// 
			this.label15.Dock = System.Windows.Forms.DockStyle.Top;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(0, 48);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(148, 40);
			this.label15.TabIndex = 5;
			this.label15.Text = "Vorhandene Finale:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btDeleteFinal
			// 
			this.btDeleteFinal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btDeleteFinal.Dock = System.Windows.Forms.DockStyle.Top;
			this.btDeleteFinal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btDeleteFinal.Location = new System.Drawing.Point(0, 24);
			this.btDeleteFinal.Name = "btDeleteFinal";
			this.btDeleteFinal.Size = new System.Drawing.Size(148, 24);
			this.btDeleteFinal.TabIndex = 4;
			this.btDeleteFinal.Text = "Finale löschen";
			this.btDeleteFinal.UseVisualStyleBackColor = false;
			this.btDeleteFinal.Click += new System.EventHandler(this.DeleteFinal_Click);
			// 
			// pOverview
			// 
			this.pOverview.AutoScroll = true;
			this.pOverview.Controls.Add(this.groupBox1);
			this.pOverview.Controls.Add(this.gbPresentation);
			this.pOverview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pOverview.Location = new System.Drawing.Point(152, 0);
			this.pOverview.Name = "pOverview";
			this.pOverview.Size = new System.Drawing.Size(660, 568);
			this.pOverview.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btAcceptPreferences);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.udtbFinalShots);
			this.groupBox1.Controls.Add(this.dtpShot);
			this.groupBox1.Controls.Add(this.dtpVorbereitung);
			this.groupBox1.Controls.Add(this.dtpProbe);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.udtbFinalStarter);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(640, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Einstellungen";
			// 
			// btAcceptPreferences
			// 
			this.btAcceptPreferences.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btAcceptPreferences.Enabled = false;
			this.btAcceptPreferences.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAcceptPreferences.Location = new System.Drawing.Point(368, 112);
			this.btAcceptPreferences.Name = "btAcceptPreferences";
			this.btAcceptPreferences.Size = new System.Drawing.Size(176, 24);
			this.btAcceptPreferences.TabIndex = 4;
			this.btAcceptPreferences.Text = "Übernehmen";
			this.btAcceptPreferences.UseVisualStyleBackColor = false;
			this.btAcceptPreferences.Click += new System.EventHandler(this.AcceptPreferences_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 24);
			this.label2.TabIndex = 33;
			this.label2.Text = "Anzahl Schüsse: ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// udtbFinalShots
			// 
			this.udtbFinalShots.Enabled = false;
			this.udtbFinalShots.Location = new System.Drawing.Point(160, 56);
			this.udtbFinalShots.Maximum = new decimal(new int[] {
									10,
									0,
									0,
									0});
			this.udtbFinalShots.Minimum = new decimal(new int[] {
									1,
									0,
									0,
									0});
			this.udtbFinalShots.Name = "udtbFinalShots";
			this.udtbFinalShots.Size = new System.Drawing.Size(64, 20);
			this.udtbFinalShots.TabIndex = 32;
			this.udtbFinalShots.Value = new decimal(new int[] {
									10,
									0,
									0,
									0});
			// 
			// dtpShot
			// 
			this.dtpShot.CustomFormat = "mm:ss";
			this.dtpShot.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtpShot.Enabled = false;
			this.dtpShot.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpShot.Location = new System.Drawing.Point(472, 77);
			this.dtpShot.Name = "dtpShot";
			this.dtpShot.ShowUpDown = true;
			this.dtpShot.Size = new System.Drawing.Size(72, 20);
			this.dtpShot.TabIndex = 31;
			this.dtpShot.Value = new System.DateTime(2006, 1, 8, 0, 0, 0, 0);
			// 
			// dtpVorbereitung
			// 
			this.dtpVorbereitung.CustomFormat = "mm:ss";
			this.dtpVorbereitung.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtpVorbereitung.Enabled = false;
			this.dtpVorbereitung.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpVorbereitung.Location = new System.Drawing.Point(472, 29);
			this.dtpVorbereitung.Name = "dtpVorbereitung";
			this.dtpVorbereitung.ShowUpDown = true;
			this.dtpVorbereitung.Size = new System.Drawing.Size(72, 20);
			this.dtpVorbereitung.TabIndex = 30;
			this.dtpVorbereitung.TabStop = false;
			this.dtpVorbereitung.Value = new System.DateTime(2006, 1, 8, 0, 0, 0, 0);
			// 
			// dtpProbe
			// 
			this.dtpProbe.CustomFormat = "mm:ss";
			this.dtpProbe.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
			this.dtpProbe.Enabled = false;
			this.dtpProbe.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpProbe.Location = new System.Drawing.Point(472, 53);
			this.dtpProbe.Name = "dtpProbe";
			this.dtpProbe.ShowUpDown = true;
			this.dtpProbe.Size = new System.Drawing.Size(72, 20);
			this.dtpProbe.TabIndex = 29;
			this.dtpProbe.Value = new System.DateTime(2006, 1, 8, 0, 0, 0, 0);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(264, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(200, 24);
			this.label6.TabIndex = 6;
			this.label6.Text = "Dauer Vorbereitungszeit: ";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(264, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(200, 24);
			this.label5.TabIndex = 5;
			this.label5.Text = "Dauer Probeschießen:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(264, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 24);
			this.label4.TabIndex = 4;
			this.label4.Text = "Dauer für Schußabgabe:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 24);
			this.label1.TabIndex = 8;
			this.label1.Text = "Finalschützen: ";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// udtbFinalStarter
			// 
			this.udtbFinalStarter.Enabled = false;
			this.udtbFinalStarter.Location = new System.Drawing.Point(160, 32);
			this.udtbFinalStarter.Maximum = new decimal(new int[] {
									10,
									0,
									0,
									0});
			this.udtbFinalStarter.Minimum = new decimal(new int[] {
									1,
									0,
									0,
									0});
			this.udtbFinalStarter.Name = "udtbFinalStarter";
			this.udtbFinalStarter.Size = new System.Drawing.Size(64, 20);
			this.udtbFinalStarter.TabIndex = 0;
			this.udtbFinalStarter.Value = new decimal(new int[] {
									8,
									0,
									0,
									0});
			// 
			// gbPresentation
			// 
			this.gbPresentation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.gbPresentation.Controls.Add(this.btStartPres);
			this.gbPresentation.Controls.Add(this.btRefreshPres);
			this.gbPresentation.Controls.Add(this.btShowTrialTimer);
			this.gbPresentation.Controls.Add(this.btShowShotTimer);
			this.gbPresentation.Controls.Add(this.btShowPreTimer);
			this.gbPresentation.Location = new System.Drawing.Point(8, 464);
			this.gbPresentation.Name = "gbPresentation";
			this.gbPresentation.Size = new System.Drawing.Size(640, 96);
			this.gbPresentation.TabIndex = 237;
			this.gbPresentation.TabStop = false;
			this.gbPresentation.Text = "Bildschirm-Präsentation";
			// 
			// btStartPres
			// 
			this.btStartPres.Active = false;
			this.btStartPres.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btStartPres.Enabled = false;
			this.btStartPres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btStartPres.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btStartPres.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btStartPres.Location = new System.Drawing.Point(6, 32);
			this.btStartPres.Name = "btStartPres";
			this.btStartPres.Size = new System.Drawing.Size(120, 48);
			this.btStartPres.TabIndex = 236;
			this.btStartPres.Text = "Präsentation starten";
			this.btStartPres.UseVisualStyleBackColor = false;
			this.btStartPres.Click += new System.EventHandler(this.StartPres_Click);
			// 
			// btRefreshPres
			// 
			this.btRefreshPres.Active = false;
			this.btRefreshPres.Enabled = false;
			this.btRefreshPres.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btRefreshPres.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btRefreshPres.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btRefreshPres.Location = new System.Drawing.Point(514, 32);
			this.btRefreshPres.Name = "btRefreshPres";
			this.btRefreshPres.Size = new System.Drawing.Size(120, 48);
			this.btRefreshPres.TabIndex = 233;
			this.btRefreshPres.Text = "Ansicht aktualisieren";
			this.btRefreshPres.UseVisualStyleBackColor = false;
			this.btRefreshPres.Click += new System.EventHandler(this.RefreshPres_Click);
			// 
			// btShowTrialTimer
			// 
			this.btShowTrialTimer.Active = false;
			this.btShowTrialTimer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowTrialTimer.Enabled = false;
			this.btShowTrialTimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btShowTrialTimer.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowTrialTimer.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowTrialTimer.Location = new System.Drawing.Point(258, 32);
			this.btShowTrialTimer.Name = "btShowTrialTimer";
			this.btShowTrialTimer.Size = new System.Drawing.Size(124, 48);
			this.btShowTrialTimer.TabIndex = 234;
			this.btShowTrialTimer.Text = "Probeschießen starten";
			this.btShowTrialTimer.UseVisualStyleBackColor = false;
			this.btShowTrialTimer.Click += new System.EventHandler(this.ShowTrialTimer_Click);
			// 
			// btShowShotTimer
			// 
			this.btShowShotTimer.Active = false;
			this.btShowShotTimer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowShotTimer.Enabled = false;
			this.btShowShotTimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btShowShotTimer.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowShotTimer.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowShotTimer.Location = new System.Drawing.Point(388, 32);
			this.btShowShotTimer.Name = "btShowShotTimer";
			this.btShowShotTimer.Size = new System.Drawing.Size(120, 48);
			this.btShowShotTimer.TabIndex = 222;
			this.btShowShotTimer.Text = "Nächsten Schuß starten";
			this.btShowShotTimer.UseVisualStyleBackColor = false;
			this.btShowShotTimer.Click += new System.EventHandler(this.ShowShotTimer_Click);
			// 
			// btShowPreTimer
			// 
			this.btShowPreTimer.Active = false;
			this.btShowPreTimer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowPreTimer.Enabled = false;
			this.btShowPreTimer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btShowPreTimer.GradientColorActive = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowPreTimer.GradientColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btShowPreTimer.Location = new System.Drawing.Point(132, 32);
			this.btShowPreTimer.Name = "btShowPreTimer";
			this.btShowPreTimer.Size = new System.Drawing.Size(120, 48);
			this.btShowPreTimer.TabIndex = 235;
			this.btShowPreTimer.Text = "Vorbereitung starten";
			this.btShowPreTimer.UseVisualStyleBackColor = false;
			this.btShowPreTimer.Click += new System.EventHandler(this.ShowPreTimer_Click);
			// 
			// panel10
			// 
			this.panel10.Location = new System.Drawing.Point(0, 32);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(400, 32);
			this.panel10.TabIndex = 97;
			// 
			// panel7
			// 
			this.panel7.Location = new System.Drawing.Point(0, 32);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(400, 32);
			this.panel7.TabIndex = 95;
			// 
			// FinalPanel
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pOverview);
			this.Controls.Add(this.choosePanel);
			this.Name = "FinalPanel";
			this.Size = new System.Drawing.Size(812, 568);
			this.choosePanel.ResumeLayout(false);
			this.pOverview.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udtbFinalShots)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udtbFinalStarter)).EndInit();
			this.gbPresentation.ResumeLayout(false);
			this.ResumeLayout(false);
		}

        void AcceptPreferences_Click(object sender, EventArgs e)
        {
            // Only minute and second of each picker count, so a picker showing 01:15 gives 75
            // seconds.
            int timeProbe = this.dtpProbe.Value.Minute * 60 + this.dtpProbe.Value.Second;
            int timePre = this.dtpVorbereitung.Value.Minute * 60 + this.dtpVorbereitung.Value.Second;
            int timeShot = this.dtpShot.Value.Minute * 60 + this.dtpShot.Value.Second;

            // Asks for up to the chosen number of finalists; with 8 finalist places and only 6
            // eligible starters, 6 come back.
            List<Starter2> finalists = DB_Final.GetStarterForFinale(this.CurrentContest.CON_ID, int.Parse(this.udtbFinalStarter.Value.ToString()));
            // Fewer finalists than places only warns; answering Yes goes on with the shorter list.
            if ((finalists.Count < int.Parse(this.udtbFinalStarter.Value.ToString())))
            {
                if (MessageBox.Show(this, "Es sind nicht genügend Starter vorhanden um alle Finalplätze zu belegen. Möchten Sie die Finalerstellung fortsetzen?", 
                    "Warnung", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }

            DB_Final.ChangeFinal(CurrentContest.CON_ID, this.udtbFinalStarter.Value.ToString(), this.udtbFinalShots.Value.ToString(),
                timePre, timeProbe, timeShot);

            // Starter and shot counts are locked once the finalists are fixed; the duration
            // pickers stay editable.
            this.udtbFinalShots.Enabled = false;
            this.udtbFinalStarter.Enabled = false;
            
            int index = 0;
            // Rows start at 176, just under groupBox1, which ends at 168, and step by 30 pixels,
            // so the third row sits at 236.
            int top = 176;
            foreach (Starter2 starter in finalists)
            {
                FinalStarterRow fc = new FinalStarterRow(index, int.Parse(this.udtbFinalShots.Value.ToString()), starter, this);
                fc.Location = new Point(8, top);
                // The Tag holds the row index that NextFocus uses to find the next starter.
                fc.Tag = index;

                this.pOverview.Controls.Add(fc);
                top += 30;
                index++;
                // Each finalist is stored for the contest, so a later selection can rebuild the
                // rows from DB_Final.GetFinalists.
                DB_Final.SetFinalStarter(this.CurrentContest.CON_ID, starter.SID.ToString());
            }
            this.btStartPres.Enabled = true;
            // Turns the contest list back on after CreateFinale_Click disabled it, so a new final
            // must be accepted before another contest can be picked.
            this.lbContests.Enabled = true;
            this.btAcceptPreferences.Enabled = false;
        }

        void CreateFinale_Click(object sender, EventArgs e)
        {
            ContestChooser chooser = new ContestChooser(CurrentProjectModel.Instance, true);
            List<Contest> contests = chooser.GetContests();
            Contest contest = null;
            // With several contests chosen, the first one that has no final in the list yet and
            // has at least one eligible starter is used.
            if (contests.Count > 1)
            {
                foreach (Contest c in contests)
                {
                    // Checks the list by CON_ID rather than by object.
                    if (!(from Contest cnt in lbContests.Items
                         select cnt.CON_ID).Contains(c.CON_ID))
                    {
                        if (DB_Final.CountStarterForFinale(c.CON_ID) > 0)
                        {
                            contest = c;
                            break; //berschreiten einzelner Wettkmpfe werden nicht bercksichtigt
                        }
                    }
                }
                if (contest == null)
                {
                    string msg = "Finale kann nicht erstellt werden: " +
                        "Entweder es wurde bereits ein Finale erstellt oder es existieren nicht ausreichend Starter für ein Finale!";
                    ModuleContext.Instance.MessageBoxes.ShowWarning(msg);
                    return;
                }

                ModuleContext.Instance.MessageBoxes.ShowInfo(
                    "Sie haben mehrere Wettkämpfe ausgewählt, das Finale wird für den Wettkmapf "+contest+" erstellt.");
            }
            // If the chooser returns no contests, nothing changes.
            if (contests.Count > 0)
            {
                //Wenn kein Wettkampf kopierbar ist, so wird nur der erste genommen
                if (contest == null)
                {
                    contest = contests[0];

                    // Here the check is Items.Contains, which compares the list objects with this
                    // Contest object instead of by CON_ID.
                    if (this.lbContests.Items.Contains(contest))
                    {
                        ModuleContext.Instance.MessageBoxes.ShowWarning(
                                "Für den Wettkampf " + contest + " wurde bereits ein Finale erstellt!");
                        return;
                    }
                    else
                    {
                        if (DB_Final.CountStarterForFinale(contest.CON_ID) == 0)
                        {
                            ModuleContext.Instance.MessageBoxes.ShowWarning("Finale kann nicht erstellt werden, es " +
                                "existieren nicht ausreichend Starter für ein Finale!");
                            return;
                        }
                    }
                }
                
                // The list stays disabled until AcceptPreferences_Click enables it again.
                this.lbContests.Enabled = false;
                this.lbContests.Items.Add(contest);
                // Setting the selection raises SelectedIndexChanged, which loads values for this
                // contest; the Reset below then brings back the defaults before SetFinal stores
                // them.
                this.lbContests.SelectedItem = contest;
                this.CurrentContest = contest;

                // A frame showing the previous final is closed so it cannot run against the new
                // contest.
                if (presentationFrame != null)
                {
                    presentationFrame.Close();
                    presentationFrame = null;
                }
                this.Reset();

                // Right after Reset these come to 300, 180 and 75 seconds.
                int timeProbe = this.dtpProbe.Value.Minute * 60 + this.dtpProbe.Value.Second;
                int timePre = this.dtpVorbereitung.Value.Minute * 60 + this.dtpVorbereitung.Value.Second;
                int timeShot = this.dtpShot.Value.Minute * 60 + this.dtpShot.Value.Second;

                this.udtbFinalShots.Enabled = true;
                this.udtbFinalStarter.Enabled = true;
                this.dtpProbe.Enabled = true;
                this.dtpVorbereitung.Enabled = true;
                this.dtpShot.Enabled = true;
                this.btStartPres.Enabled = true;

                // Stores the new final with the default settings at once, so it exists even if the
                // user never presses Accept.
                DB_Final.SetFinal(this.CurrentContest.CON_ID, int.Parse(this.udtbFinalStarter.Value.ToString()), int.Parse(this.udtbFinalShots.Value.ToString()),
                    timePre, timeProbe, timeShot);
                this.btAcceptPreferences.Enabled = true;
            }
        }

        void Reset()
        {
            // Only minute and second matter: 1:15, 3:00 and 5:00, which are 75, 180 and 300
            // seconds. 10 shots and 8 finalists are the default counts.
            this.dtpShot.Value = new DateTime(1900, 1, 1, 1, 1, 15);
            this.dtpProbe.Value = new DateTime(1900, 1, 1, 1, 3, 0);
            this.dtpVorbereitung.Value = new DateTime(1900, 1, 1, 1, 5, 0);
            this.udtbFinalShots.Value = new decimal(10);
            this.udtbFinalStarter.Value = new decimal(8);

            // Walks backwards so removing a row does not shift controls still to be visited; it
            // stops before index 0, which is groupBox1, the first control added to pOverview.
            for (int i = this.pOverview.Controls.Count - 1; i > 0; i--)
            {
                Control c = this.pOverview.Controls[i];

                if (c is FinalStarterRow)
                {
                    pOverview.Controls.Remove(c);
                    c.Dispose();
                }
            }
            
            // This also disables the start button; callers enable it again where a final is
            // selected.
            foreach (object o in this.gbPresentation.Controls)
            {
                ((Control)o).Enabled = false;
            }
        }

        void Contests_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected, for example after the selected item is
            // removed.
            if(this.lbContests.SelectedIndex < 0)
                return;
      
            this.Reset();
            this.CurrentContest = this.lbContests.SelectedItem as Contest;
            // Stored seconds are split back into minutes and seconds, so 75 gives 1:15. A value of
            // 3600 or more gives a minute above 59, which the DateTime constructor rejects with an
            // exception.
            int seconds = DB_Final.GetFinalShotTime(this.CurrentContest.CON_ID);
            int m = seconds / 60;
            int s = seconds % 60;
            this.dtpShot.Value = new DateTime(1900, 1, 1, 1, m, s);

            seconds = DB_Final.GetPreperationTime(this.CurrentContest.CON_ID);
            m = seconds / 60;
            s = seconds % 60;
            this.dtpVorbereitung.Value = new DateTime(1900, 1, 1, 1, m, s);

            seconds = DB_Final.GetTrialTime(this.CurrentContest.CON_ID);
            m = seconds / 60;
            s = seconds % 60;
            this.dtpProbe.Value = new DateTime(1900, 1, 1, 1, m, s);

            // Stored counts must fit the spinners' range of 1 to 10, or setting Value throws.
            this.udtbFinalStarter.Value = DB_Final.GetStarterCount(this.CurrentContest.CON_ID);
            this.udtbFinalShots.Value = DB_Final.GetShotCount(this.CurrentContest.CON_ID);

            // Rows are rebuilt from the finalists already stored, not chosen again from the
            // starters.
            List<Starter2> finalists = DB_Final.GetFinalists(this.CurrentContest.CON_ID);
            int index = 0;
            int top = 176;
            foreach (Starter2 starter in finalists)
            {
                FinalStarterRow fc = new FinalStarterRow(index, int.Parse(this.udtbFinalShots.Value.ToString()), starter, this);
                fc.Tag = index;
                fc.Location = new Point(8, top);

                this.pOverview.Controls.Add(fc);
                top += 30;
                index++;
            }
            // The count spinners stay disabled, so a stored final keeps its starter and shot
            // counts; only durations can be changed and accepted.
            this.dtpProbe.Enabled = true;
            this.dtpShot.Enabled = true;
            this.dtpVorbereitung.Enabled = true;
            this.btStartPres.Enabled = true;
            this.btAcceptPreferences.Enabled = true;
        }

        void StartPres_Click(object sender, EventArgs e)
        {
        	// Disposing the old frame runs PresentationFrame_Disposed, which disables buttons that
        	// are enabled again below.
        	if(presentationFrame != null)
        		presentationFrame.Dispose();
        	
            ScreenChooser choose = new ScreenChooser();
            choose.SingleChoice = true;
            System.Windows.Forms.Screen[] result = choose.ShowScreenChooser();
            // A null result means the screen choice was cancelled, and the old frame, if any, is
            // already gone.
            if (result == null)
                return;

            // The frame opens 100 pixels right of the chosen screen's working area, so a screen
            // starting at X = 1920 gives 2020.
            int left = result[0].WorkingArea.X + 100;
            this.btRefreshPres.Enabled = true;
            this.btShowPreTimer.Enabled = true;
            this.btShowShotTimer.Enabled = true;
            this.btShowTrialTimer.Enabled = true;
            this.btRefreshPres.Enabled = true;
            this.presentationFrame = new FinalFrame(left, this.CurrentContest);
            // Links the button state to the frame's lifetime through PresentationFrame_Disposed.
            presentationFrame.Disposed += new EventHandler(PresentationFrame_Disposed);
            this.presentationFrame.StartPresentation();
        }

        void ShowPreTimer_Click(object sender, EventArgs e)
        {
            // The preparation button passes 0, the trial button 1 and the shot button 2; these
            // buttons are only enabled while a frame exists.
            this.presentationFrame.ShowTimer(0);
        }

        void ShowTrialTimer_Click(object sender, EventArgs e)
        {
            this.presentationFrame.ShowTimer(1);
        }

        void ShowShotTimer_Click(object sender, EventArgs e)
        {
            this.presentationFrame.ShowTimer(2);
        }

        void RefreshPres_Click(object sender, EventArgs e)
        {
            this.presentationFrame.Reload();
        }

        /// <summary>
        /// Called with the row index and shot number that just got input; moves focus to the row
        /// whose Tag is one higher. With 8 rows tagged 0 to 7, NextFocus(7, 3) finds no tag 8,
        /// maxPID is 7, so it calls NextFocus(-1, 4) and focus goes to row 0, shot 4.
        /// </summary>
        public void NextFocus(int panelNumber, int shotNumber)
        {
            int maxPID = 0;
            foreach (object o in this.pOverview.Controls)
            {
                FinalStarterRow panel = (Control)o as FinalStarterRow;
                if (panel != null)
                {
                    // Tag is the int index set when the row was built.
                    int pID = int.Parse(panel.Tag.ToString());
                    if (pID > maxPID)
                        maxPID = pID;

                    if (pID == panelNumber + 1) //panel wurde in der Reihe gefunden
                    {
                        //wenn Focus erfolgreich gesetzt wurde
                        if (panel.SetFocus(shotNumber))
                        {
                            FinalFrame fr = this.presentationFrame;
                            // The frame is reloaded only when focus actually moved and a
                            // presentation is open.
                            if (fr != null)
                                fr.Reload();
                        }

                        // Returns once the next row is found even if SetFocus fails, so focus does
                        // not skip further.
                        return;
                    }
                }
            }

            //Wenn Fokus letzter Schtze war, wird bei erster Schtze in der zweiten Runde begonnen.
            if (maxPID <= panelNumber)
                NextFocus(-1, shotNumber + 1);
        }

        void DeleteFinal_Click(object sender, EventArgs e)
        {
            // The final is only deleted after a selection and a Yes to the question.
            if (this.lbContests.SelectedItem != null)
            {
                if (ModuleContext.Instance.MessageBoxes.ShowQuestion("Möchten Sie das Finale für den Wettkampf " + this.lbContests.SelectedItem.ToString() + " mit allen Finalergebnissen wirklich löschen?") == DialogResult.Yes)
                {
                    if (this.lbContests.SelectedItem != null)
                    {
                        // Rows and settings are cleared before the stored final is deleted and its
                        // entry removed from the list.
                        this.Reset();
                        DB_Final.DeleteFinal(((Contest)this.lbContests.SelectedItem).CON_ID);
                        this.lbContests.Items.Remove(this.lbContests.SelectedItem);
                    }
                }
            }
            else
            {
                ModuleContext.Instance.MessageBoxes.ShowWarning("Kein Finale ausgewählt!");
            }
        }
	}
}
