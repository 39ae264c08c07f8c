/*
 * A quick-search side panel with three lookups: by competition pass number, by start number and by
 * team number. Pressing Return in a box clicks the box's button, so both paths run the same
 * checks. The pass lookup fills the labels of a hidden group box and shows it. It also stores the
 * found person's id and padded number, which the Pass and member-manager buttons inside that box
 * later use. The start and team lookups each run a count query to confirm the record exists. They
 * then load the details and show them in a message.
 */
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.membermanager;
using de.allalia.Framework.Modules;
using de.allalia.Libraries.Utils;
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.help.infobar.panels
{
	/// <summary>
	/// Panel, um schnell auf die Datenbestände zuzugreifen.
	/// </summary>
	public class QuickPanel : InfoPanel
	{
		private System.Windows.Forms.TextBox tbStartNo;
		private System.Windows.Forms.TextBox tbWKPNo;
		private System.Windows.Forms.TextBox tbTeamNo;
		private System.Windows.Forms.Button bTeamNo;
		private System.Windows.Forms.Button bStartNo;
		private System.Windows.Forms.Button bWKPNo;
		private System.Windows.Forms.Label l2;
		private System.Windows.Forms.Label l1;
		private System.Windows.Forms.Label l3;
		private System.Windows.Forms.GroupBox gbWKPNR;
		private System.Windows.Forms.Label lWNm;
		private System.Windows.Forms.Label lWNr;
		private System.Windows.Forms.Label lWGd;
		private System.Windows.Forms.Label lWCl;
		private System.Windows.Forms.Label lWCls;
		private System.Windows.Forms.Label lWDeclaredStandard;
		private System.Windows.Forms.Label lWDisabledGun;
		private System.Windows.Forms.Button bWOpenMM;
		private System.Windows.Forms.Button bWPass;
		/// <summary>
		/// The padded pass number from the last successful pass lookup, handed to the member
		/// manager; null until one succeeds.
		/// </summary>
		private string wkp;
		private System.Windows.Forms.Label lWDisabledPistol;
		private System.Windows.Forms.Label lWDeclaredArchery;
		private System.Windows.Forms.Label lWDeclaredBenchrest;
		/// <summary>
		/// The person id from the last successful pass lookup, handed to the ident card; -1 until
		/// one succeeds.
		/// </summary>
		private int pid = -1;

		/// <summary>
		/// Erzeugt eine neue Instanz der Klasse QuickPanel.
		/// </summary>
		public QuickPanel()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// Input boxes and buttons are registered with true, and the display-only group box and
			// labels with false.
			AddListener(tbWKPNo, true);
			AddListener(tbStartNo, true);
			AddListener(tbTeamNo, true);
			AddListener(bWKPNo, true);
			AddListener(bStartNo, true);
			AddListener(bTeamNo, true);
			AddListener(bWPass, true);
			AddListener(bWOpenMM, true);

			AddListener(gbWKPNR, false);
			AddListener(lWNm, false);
			AddListener(lWNr, false);
			AddListener(lWGd, false);
			AddListener(lWDisabledGun, false);
			AddListener(lWCls, false);
			AddListener(lWDeclaredStandard, false);
			AddListener(lWDisabledGun, false);

			// Return is turned into a button click by the KeyUp handlers wired below, not by the
			// text box itself.
			this.tbWKPNo.AcceptsReturn = true;
			this.bWKPNo.Click += new System.EventHandler(this.bWKPNo_Click);
			this.tbWKPNo.KeyUp += new System.Windows.Forms.KeyEventHandler(tbWKPNo_KeyUp);

			this.tbStartNo.AcceptsReturn = true;
			this.bStartNo.Click += new System.EventHandler(this.bStartNo_Click);
			this.tbStartNo.KeyUp += new System.Windows.Forms.KeyEventHandler(tbStartNo_KeyUp);

			this.tbTeamNo.AcceptsReturn = true;
			this.bTeamNo.Click += new System.EventHandler(this.bTeamNo_Click);
			this.tbTeamNo.KeyUp += new System.Windows.Forms.KeyEventHandler(tbTeamNo_KeyUp);
		}

		/// <summary>
		/// Wird aufgerufen, wenn die interne Komponentenstruktur aktualisiert werden muss.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickPanel));
            this.tbStartNo = new TextBox();
            this.tbWKPNo = new TextBox();
            this.tbTeamNo = new TextBox();
            this.bTeamNo = new Button();
            this.bStartNo = new Button();
            this.bWKPNo = new Button();
            this.l2 = new Label();
            this.l1 = new Label();
            this.l3 = new Label();
            this.gbWKPNR = new GroupBox();
            this.lWDisabledGun = new Label();
            this.lWDeclaredStandard = new Label();
            this.lWCls = new Label();
            this.lWCl = new Label();
            this.lWGd = new Label();
            this.lWNr = new Label();
            this.lWNm = new Label();
            this.bWPass = new Button();
            this.bWOpenMM = new Button();
            this.lWDeclaredBenchrest = new Label();
            this.lWDeclaredArchery = new Label();
            this.lWDisabledPistol = new Label();
            this.gbWKPNR.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbStartNo
            // 
            this.tbStartNo.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.tbStartNo.BorderStyle = BorderStyle.FixedSingle;
            this.tbStartNo.Location = new System.Drawing.Point(96, 70);
            this.tbStartNo.Name = "tbStartNo";
            this.tbStartNo.Size = new System.Drawing.Size(81, 20);
            this.tbStartNo.TabIndex = 5;
            // 
            // tbWKPNo
            // 
            this.tbWKPNo.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.tbWKPNo.BorderStyle = BorderStyle.FixedSingle;
            this.tbWKPNo.Location = new System.Drawing.Point(96, 40);
            this.tbWKPNo.Name = "tbWKPNo";
            this.tbWKPNo.Size = new System.Drawing.Size(81, 20);
            this.tbWKPNo.TabIndex = 4;
            // 
            // tbTeamNo
            // 
            this.tbTeamNo.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.tbTeamNo.BorderStyle = BorderStyle.FixedSingle;
            this.tbTeamNo.Location = new System.Drawing.Point(96, 100);
            this.tbTeamNo.Name = "tbTeamNo";
            this.tbTeamNo.Size = new System.Drawing.Size(81, 20);
            this.tbTeamNo.TabIndex = 3;
            // 
            // bTeamNo
            // 
            this.bTeamNo.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.bTeamNo.FlatStyle = FlatStyle.Flat;
            this.bTeamNo.Image = ((System.Drawing.Image)(resources.GetObject("bTeamNo.Image")));
            this.bTeamNo.Location = new System.Drawing.Point(183, 100);
            this.bTeamNo.Name = "bTeamNo";
            this.bTeamNo.Size = new System.Drawing.Size(20, 20);
            this.bTeamNo.TabIndex = 6;
            // 
            // bStartNo
            // 
            this.bStartNo.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.bStartNo.FlatStyle = FlatStyle.Flat;
            this.bStartNo.Image = ((System.Drawing.Image)(resources.GetObject("bStartNo.Image")));
            this.bStartNo.Location = new System.Drawing.Point(183, 70);
            this.bStartNo.Name = "bStartNo";
            this.bStartNo.Size = new System.Drawing.Size(20, 20);
            this.bStartNo.TabIndex = 7;
            // 
            // bWKPNo
            // 
            this.bWKPNo.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.bWKPNo.FlatStyle = FlatStyle.Flat;
            this.bWKPNo.Image = ((System.Drawing.Image)(resources.GetObject("bWKPNo.Image")));
            this.bWKPNo.Location = new System.Drawing.Point(183, 40);
            this.bWKPNo.Name = "bWKPNo";
            this.bWKPNo.Size = new System.Drawing.Size(20, 20);
            this.bWKPNo.TabIndex = 8;
            // 
            // l2
            // 
            this.l2.Location = new System.Drawing.Point(8, 74);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(84, 16);
            this.l2.TabIndex = 13;
            this.l2.Text = "Startnummer:";
            // 
            // l1
            // 
            this.l1.Location = new System.Drawing.Point(8, 44);
            this.l1.Name = "l1";
            this.l1.Size = new System.Drawing.Size(84, 16);
            this.l1.TabIndex = 14;
            this.l1.Text = "WKPNR:";
            // 
            // l3
            // 
            this.l3.Location = new System.Drawing.Point(8, 104);
            this.l3.Name = "l3";
            this.l3.Size = new System.Drawing.Size(84, 16);
            this.l3.TabIndex = 15;
            this.l3.Text = "MannschaftsNr:";
            // 
            // gbWKPNR
            // 
            this.gbWKPNR.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.gbWKPNR.Controls.Add(this.lWDisabledPistol);
            this.gbWKPNR.Controls.Add(this.lWDeclaredArchery);
            this.gbWKPNR.Controls.Add(this.lWDeclaredBenchrest);
            this.gbWKPNR.Controls.Add(this.lWDisabledGun);
            this.gbWKPNR.Controls.Add(this.lWDeclaredStandard);
            this.gbWKPNR.Controls.Add(this.lWCls);
            this.gbWKPNR.Controls.Add(this.lWCl);
            this.gbWKPNR.Controls.Add(this.lWGd);
            this.gbWKPNR.Controls.Add(this.lWNr);
            this.gbWKPNR.Controls.Add(this.lWNm);
            this.gbWKPNR.Controls.Add(this.bWPass);
            this.gbWKPNR.Controls.Add(this.bWOpenMM);
            this.gbWKPNR.Location = new System.Drawing.Point(11, 136);
            this.gbWKPNR.Name = "gbWKPNR";
            this.gbWKPNR.Size = new System.Drawing.Size(192, 299);
            this.gbWKPNR.TabIndex = 16;
            this.gbWKPNR.TabStop = false;
            this.gbWKPNR.Text = "Mitgliederdetails";
            this.gbWKPNR.Visible = false;
            // 
            // lWDisabledGun
            // 
            this.lWDisabledGun.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWDisabledGun.Location = new System.Drawing.Point(8, 206);
            this.lWDisabledGun.Name = "lWDisabledGun";
            this.lWDisabledGun.Size = new System.Drawing.Size(176, 16);
            this.lWDisabledGun.TabIndex = 8;
            this.lWDisabledGun.Text = "Versehrtenklasse Gewehr:";
            // 
            // lWDeclaredStandard
            // 
            this.lWDeclaredStandard.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWDeclaredStandard.Location = new System.Drawing.Point(8, 144);
            this.lWDeclaredStandard.Name = "lWDeclaredStandard";
            this.lWDeclaredStandard.Size = new System.Drawing.Size(176, 16);
            this.lWDeclaredStandard.TabIndex = 7;
            this.lWDeclaredStandard.Text = "Klassenerklärung:";
            // 
            // lWCls
            // 
            this.lWCls.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWCls.Location = new System.Drawing.Point(8, 120);
            this.lWCls.Name = "lWCls";
            this.lWCls.Size = new System.Drawing.Size(176, 16);
            this.lWCls.TabIndex = 6;
            this.lWCls.Text = "Klasse:";
            // 
            // lWCl
            // 
            this.lWCl.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWCl.Location = new System.Drawing.Point(8, 96);
            this.lWCl.Name = "lWCl";
            this.lWCl.Size = new System.Drawing.Size(176, 16);
            this.lWCl.TabIndex = 5;
            this.lWCl.Text = "Verein:";
            // 
            // lWGd
            // 
            this.lWGd.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWGd.Location = new System.Drawing.Point(8, 72);
            this.lWGd.Name = "lWGd";
            this.lWGd.Size = new System.Drawing.Size(176, 16);
            this.lWGd.TabIndex = 4;
            this.lWGd.Text = "GebDat:";
            // 
            // lWNr
            // 
            this.lWNr.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWNr.Location = new System.Drawing.Point(8, 48);
            this.lWNr.Name = "lWNr";
            this.lWNr.Size = new System.Drawing.Size(176, 16);
            this.lWNr.TabIndex = 3;
            this.lWNr.Text = "WKPNr:";
            // 
            // lWNm
            // 
            this.lWNm.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWNm.Location = new System.Drawing.Point(8, 24);
            this.lWNm.Name = "lWNm";
            this.lWNm.Size = new System.Drawing.Size(176, 16);
            this.lWNm.TabIndex = 2;
            this.lWNm.Text = "Name:";
            // 
            // bWPass
            // 
            this.bWPass.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.bWPass.FlatStyle = FlatStyle.Popup;
            this.bWPass.Location = new System.Drawing.Point(8, 267);
            this.bWPass.Name = "bWPass";
            this.bWPass.Size = new System.Drawing.Size(56, 24);
            this.bWPass.TabIndex = 1;
            this.bWPass.Text = "Pass";
            this.bWPass.Click += new System.EventHandler(this.bWPass_Click);
            // 
            // bWOpenMM
            // 
            this.bWOpenMM.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.bWOpenMM.FlatStyle = FlatStyle.Popup;
            this.bWOpenMM.Location = new System.Drawing.Point(72, 267);
            this.bWOpenMM.Name = "bWOpenMM";
            this.bWOpenMM.Size = new System.Drawing.Size(114, 24);
            this.bWOpenMM.TabIndex = 0;
            this.bWOpenMM.Text = "Mitgliederverwaltung";
            this.bWOpenMM.Click += new System.EventHandler(this.bWOpenMM_Click);
            // 
            // lWDeclaredBenchrest
            // 
            this.lWDeclaredBenchrest.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWDeclaredBenchrest.Location = new System.Drawing.Point(8, 163);
            this.lWDeclaredBenchrest.Name = "lWDeclaredBenchrest";
            this.lWDeclaredBenchrest.Size = new System.Drawing.Size(176, 16);
            this.lWDeclaredBenchrest.TabIndex = 9;
            this.lWDeclaredBenchrest.Text = "Klassenerklärung Auflage:";
            // 
            // lWDeclaredArchery
            // 
            this.lWDeclaredArchery.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWDeclaredArchery.Location = new System.Drawing.Point(8, 182);
            this.lWDeclaredArchery.Name = "lWDeclaredArchery";
            this.lWDeclaredArchery.Size = new System.Drawing.Size(176, 16);
            this.lWDeclaredArchery.TabIndex = 10;
            this.lWDeclaredArchery.Text = "Klassenerklärung Bogen:";
            // 
            // lWDisabledPistol
            // 
            this.lWDisabledPistol.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right);
            this.lWDisabledPistol.Location = new System.Drawing.Point(8, 224);
            this.lWDisabledPistol.Name = "lWDisabledPistol";
            this.lWDisabledPistol.Size = new System.Drawing.Size(176, 16);
            this.lWDisabledPistol.TabIndex = 11;
            this.lWDisabledPistol.Text = "Versehrtenklasse Pistole:";
            // 
            // QuickPanel
            // 
            this.Controls.Add(this.gbWKPNR);
            this.Controls.Add(this.l3);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.bWKPNo);
            this.Controls.Add(this.bStartNo);
            this.Controls.Add(this.bTeamNo);
            this.Controls.Add(this.tbStartNo);
            this.Controls.Add(this.tbWKPNo);
            this.Controls.Add(this.tbTeamNo);
            this.Name = "QuickPanel";
            this.Size = new System.Drawing.Size(208, 627);
            this.Controls.SetChildIndex(this.tbTeamNo, 0);
            this.Controls.SetChildIndex(this.tbWKPNo, 0);
            this.Controls.SetChildIndex(this.tbStartNo, 0);
            this.Controls.SetChildIndex(this.bTeamNo, 0);
            this.Controls.SetChildIndex(this.bStartNo, 0);
            this.Controls.SetChildIndex(this.bWKPNo, 0);
            this.Controls.SetChildIndex(this.l2, 0);
            this.Controls.SetChildIndex(this.l1, 0);
            this.Controls.SetChildIndex(this.l3, 0);
            this.Controls.SetChildIndex(this.gbWKPNR, 0);
            this.gbWKPNR.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#region Ereignisbehandlung

		/// <summary>
		/// Reagiert auf den Klick auf das OK-Symbol.
		/// </summary>
		/// <param name="sender">Absender des Ereignisses.</param>
		/// <param name="e">Ereignisdaten.</param>
		private void bWKPNo_Click(object sender, System.EventArgs e)
		{
			// The trimmed text is written back into the box, so the user sees the value that is
			// searched for.
			tbWKPNo.Text = tbWKPNo.Text.Trim();
			String txt = tbWKPNo.Text;
			if (txt.Length == 0)
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Keine WKPNr angegeben!"); 
				return;
			}
			// The number is split after five characters, so shorter input is rejected before
			// Substring is reached.
			if(txt.Length < 7)
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Keine gültige WKPNr!");
				return;
			}

			String f1; String f2;
			// The first five characters are kept, and the rest is left-padded with zeros to six
			// characters. For example, "1234567" becomes "12345" + "000067" = "12345000067". A
			// remainder of six or more characters stays unchanged.
			f1 = txt.Substring(0, 5);
			f2 = txt.Substring(5);
			while(f2.Length < 6)
				f2 = "0" + f2;
			String n = f1 + f2;
			
			// OleDb binds the ? placeholder by position, so the parameter name added below does
			// not matter. The inner joins only find persons who have a membership linked to a
			// club.
			OleDbDataAdapter tmp = new OleDbDataAdapter("SELECT CS_PERSONS.PID, CS_MEMBERSHIPS.WKP AS WKPNr, (CS_PERSONS.name + ', ' + CS_PERSONS.firstname) As SName, CS_PERSONS.birth AS Geburtsdatum, CS_PERSONS.sex AS Geschlecht, CS_CLUBS.name AS Verein, CS_PERSONS.AK_birth AS Altersklasse, CS_PERSONS.AK_disabled_gun, CS_PERSONS.AK_disabled_pistol, CS_PERSONS.AK_declared_standard, CS_PERSONS.AK_declared_benchrest, CS_PERSONS.AK_declared_archery FROM ((CS_CLUBS INNER JOIN CS_MEMBERSHIPS ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID) INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) WHERE CS_MEMBERSHIPS.WKP=?", DBAccess.Connection);
			tmp.SelectCommand.Parameters.AddWithValue("@WKP", n);
            DataTable qtable = new DataTable();
			tmp.Fill(qtable);
			tmp.Dispose();
			// Only the first matching row is used. On a miss, wkp, pid and the visible labels keep
			// the values of the previous hit.
			if(qtable.Rows.Count > 0)
			{
				wkp = n;
				DataRow search = qtable.Rows[0];
				pid = int.Parse(search["PID"].ToString());
				lWNm.Text = "Name:     \t" + search["SName"];
				lWNr.Text = "WKPNr:  \t" + search["WKPNr"];
				// The cast requires a real date; a DBNull birth date would throw
				// InvalidCastException.
				lWGd.Text = "GebDat:  \t" + ((DateTime)search["Geburtsdatum"]).ToString("d");
				lWCl.Text = "Verein:    \t" + search["Verein"];
				lWCls.Text = "Klasse:   \t" + search["Altersklasse"];
				// Each class value is parsed from its text form, and values of zero or less are
				// shown as "-". For example, 0 shows "-" and 3 shows "3". A DBNull value gives an
				// empty string, which int.Parse rejects.
				int tmpAge = int.Parse(search["AK_declared_standard"].ToString());
				lWDeclaredStandard.Text = "Klassenerklärung:\t" + (tmpAge > 0 ? tmpAge.ToString() : "-");
				tmpAge = int.Parse(search["AK_declared_benchrest"].ToString());
				lWDeclaredBenchrest.Text = "Klassenerklärung Auflage:\t" + (tmpAge > 0 ? tmpAge.ToString() : "-");
				tmpAge = int.Parse(search["AK_declared_archery"].ToString());
				lWDeclaredArchery.Text = "Klassenerklärung Bogen:\t" + (tmpAge > 0 ? tmpAge.ToString() : "-");
				tmpAge = int.Parse(search["AK_disabled_gun"].ToString());
				lWDisabledGun.Text = "Versehrtenklasse Gewehr:\t" + (tmpAge > 0 ? tmpAge.ToString() : "-");
				tmpAge = int.Parse(search["AK_disabled_pistol"].ToString());
				lWDisabledPistol.Text = "Versehrtenklasse Pistole:\t" + (tmpAge > 0 ? tmpAge.ToString() : "-");
				gbWKPNR.Visible = true;
			}
			else
			{
                ModuleContext.Instance.MessageBoxes.LogAlert(this, "Wettkampfpassnummer " + n + " nicht gefunden!");
				qtable.Dispose();
            }
		}

		private void tbWKPNo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return is mapped to the button so that trimming and validation run exactly as for a
			// mouse click.
			if(e.KeyCode == Keys.Return)
				bWKPNo.PerformClick();
		}

		private void bWPass_Click(object sender, EventArgs e)
		{
			// The button sits in the group box, which becomes visible only after a pass lookup has
			// set pid.
			new IdentCard(null, pid).Show();
		}

		private void bWOpenMM_Click(object sender, EventArgs e)
		{
			// Receives the padded number stored by the last successful pass lookup.
			controls.ChampionshipControl.Configurator.showMemberManager(wkp);
		}
		private void bStartNo_Click(object sender, System.EventArgs e)
		{
			tbStartNo.Text = tbStartNo.Text.Trim();
			if (tbStartNo.Text.Length == 0)
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Keine Startnummer angegeben!"); 
				return;
			}
			int tmp;
			// The parsed value, not the raw text, goes into the count query below.
			if(!int.TryParse(tbStartNo.Text, out tmp))
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Keine gültige Startnummer!"); 
				return;
			}

            OleDbCommand tmpcmd = new OleDbCommand();
			tmpcmd.Connection = DBAccess.Connection;
			tmpcmd.CommandText = "SELECT count(*) FROM CS_STARTS WHERE SID=" + tmp;
			// The count check runs first so that the later join query is only reached for an
			// existing start.
			if((int)tmpcmd.ExecuteScalar() <= 0)
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Starter " + tbStartNo.Text + " nicht gefunden!"); 
				tmpcmd.Dispose();
				return;
			}
			// This query uses inner joins across memberships, contests, disciplines and class
			// sets; a start missing any link yields no rows and a warning is shown. The class join can
			// also return several rows, of which only the first is shown.
			tmpcmd.CommandText = "SELECT CS_MEMBERSHIPS.WKP as WKP, (CS_PERSONS.name & ',  '  & CS_PERSONS.firstname) as Name, CS_CLUBS.name as Verein, CS_DISCIPLINES.label as DNr, CS_CLASSES.label as AK FROM CS_CLASSES INNER JOIN ((((CS_CLUBS INNER JOIN CS_MEMBERSHIPS ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID) INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) INNER JOIN ((CS_CONTESTS INNER JOIN CS_DISCIPLINES ON CS_CONTESTS.DID = CS_DISCIPLINES.DID) INNER JOIN CS_STARTS ON CS_CONTESTS.WID = CS_STARTS.WID) ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) INNER JOIN CS_CLASS_SETS ON CS_DISCIPLINES.CLSID = CS_CLASS_SETS.CLSID) ON CS_CLASSES.CLSID = CS_CLASS_SETS.CLSID WHERE CS_STARTS.SID = " + tbStartNo.Text;
			
            OleDbDataAdapter tmpad = new OleDbDataAdapter(tmpcmd);
            DataTable table = new DataTable();
			tmpad.Fill(table);
			if(table.Rows.Count == 0)
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Starter " + tbStartNo.Text + " nicht gefunden!"); 
				table.Dispose();
				tmpad.Dispose();
				tmpcmd.Dispose();
				return;
			}
			DataRow entry = table.Rows[0];
			// Built from the first row only, using the column aliases of the join query.
			string infoData = "Gefundener Datensatz:\n\n" +
				"Start-Nr:\t" + tbStartNo.Text + "\n" +
				"WKPNR:\t" + entry["WKP"] + "\n" +
				"Name:\t" + entry["Name"] + "\n" +
				"Verein:\t" + entry["Verein"] + "\n" +
				"Disziplin:\t" + entry["DNr"] + "\n" +
				"Klasse:\t" + entry["AK"];
			int data;
			// A negative result is treated as no team, and the team line is then left out.
			// Otherwise it reads as team number followed by the team id in parentheses.
			data = DB_Teams.GetTeamIDFromStarter(tbStartNo.Text);
			if(data >= 0)
			{
				int miid = DB_Teams.GetTeamNumberFromStarter(tbStartNo.Text);
				infoData += "\n\n" +
					"Mannschaft:\t" + miid + " (" + data + ")";
			}
            // The table, adapter and command are released only after the message has been shown.
            ModuleContext.Instance.MessageBoxes.ShowInfo(infoData);
			table.Clear();
			table.Dispose();
			tmpad.Dispose();
			tmpcmd.Dispose();
		}
		
		private void tbStartNo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
				bStartNo.PerformClick();
		}

		private void bTeamNo_Click(object sender, System.EventArgs e)
		{
			tbTeamNo.Text = tbTeamNo.Text.Trim();
			if (tbTeamNo.Text.Length == 0)
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Keine Mannschaftsnummer angegeben!"); 
				return;
			}
			int tmp;
			if(!int.TryParse(tbTeamNo.Text, out tmp))
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Keine gültige Mannschaftsnummer!"); 
				return;
			}
            OleDbCommand tmpcmd = new OleDbCommand();
			tmpcmd.Connection = DBAccess.Connection;
			// The raw text is concatenated here, but TryParse has already accepted it, so it holds
			// an integer literal.
			tmpcmd.CommandText = "SELECT count(*) FROM CS_START_TEAMS WHERE TID=" + tbTeamNo.Text;
			if((int)tmpcmd.ExecuteScalar() <= 0)
			{
				ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Mannschaft " + tbTeamNo.Text + " nicht gefunden!"); 
				tmpcmd.Dispose();
				return;
			}		
			// The first row is read for the columns Wettkampf, Verein, Nummer and WKP1 to WKP3
			// with Name1 to Name3.
			DataTable qtable = DB_Teams.getTeamByTID(tbTeamNo.Text);
			if (qtable.Rows.Count == 0)
			{
                ModuleContext.Instance.Host.SendMessage(MessageType.MT_WARNING, "Mannschaft " + tbTeamNo.Text + " nicht gefunden!");
            }
            else
			{
				DataRow entry = qtable.Rows[0];
				string tmpDis = entry["Wettkampf"].ToString();
				// The contest text is reduced to its discipline part, whose label is shown next to
				// it in parentheses.
				string dName = controls.DisciplineControl.GetLabel(StringUtil.getDiszFromContest(tmpDis));
				string cName = entry["Verein"].ToString();
				// The label under "Bezeichnung" is the club name followed by the team's number.
				// Three starter lines are always written, one per WKP/Name column pair.
				string infoData = "Gefundener Datensatz:\n\n" +
					"Start-Nr:\t\t" + tbTeamNo.Text + "\n" +
					"Verein:\t\t" + cName + "\n" +
					"Bezeichnung:\t" + cName + " " + entry["Nummer"] + "\n" +
					"Wettkampf:\t" + tmpDis + " (" + dName + ")" + "\n\n" +
					"\nStarter:" +
					"\n1:\t" + entry["WKP1"] + "  " + entry["Name1"] +
					"\n2:\t" + entry["WKP2"] + "  " + entry["Name2"] +
					"\n3:\t" + entry["WKP3"] + "  " + entry["Name3"] + "\n";
                ModuleContext.Instance.MessageBoxes.LogInfo(this, infoData);
			}
			// Both branches end here, so the table and command are disposed whether or not a row
			// was found.
			qtable.Clear();
			qtable.Dispose();
			tmpcmd.Dispose();
		}
		
		private void tbTeamNo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
				bTeamNo.PerformClick();
		}

		#endregion

		/// <summary>
		/// The caption text returned to the panel base class, including its leading space.
		/// </summary>
		protected override string GetCaption()
		{
			return " Schnellsuche";
		}
	}
}
