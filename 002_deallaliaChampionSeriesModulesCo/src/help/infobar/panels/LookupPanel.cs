/*
 * A quick-search side panel with three lookups: by WKPNr, by start number and by team number. Each
 * lookup trims its text box, checks the input, queries DBAccess or DB_Teams, and reports empty,
 * invalid or unknown input as a host INFO message or an alert. A successful WKPNr lookup fills the
 * hidden member-details group box and stores the found WKPNr and PID in fields. The Pass and
 * member-manager buttons inside that box then use those fields. The start and team lookups only
 * show a message box. Pressing Return in a text box runs the same handler as its button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using static de.allalia.ChampionSeries.Modules.Configurator.controls.ChampionshipControl;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.managers.membermanager;

namespace de.allalia.ChampionSeries.Modules.Configurator.help.infobar.panels
{
    /// <summary>
    /// Quick search panel for members, starters and teams.
    /// </summary>
    [CLSCompliant(false)]
    public class LookupPanel : InfoPanel
    {
        private TextBox tbStartNo;
        private TextBox tbWKPNo;
        private TextBox tbTeamNo;
        private Button bTeamNo;
        private Button bStartNo;
        private Button bWKPNo;
        private Label l2;
        private Label l1;
        private Label l3;        private GroupBox gbWKPNR;
        private Label lWNm;
        private Label lWNr;
        private Label lWGd;
        private Label lWCl;
        private Label lWCls;
        private Label lWDeclaredStandard;
        private Label lWDisabledGun;
        private Button bWOpenMM;
        private Button bWPass;
        /// <summary>
        /// The padded WKPNr of the last member found. It stays null until a lookup succeeds and is
        /// not cleared after a miss.
        /// </summary>
        private string wkp = null;
        private Label lWDisabledPistol;
        private Label lWDeclaredArchery;
        private Label lWDeclaredBenchrest;
        protected override string GetCaption()
        {
            return " Schnellsuche";
        }

        /// <summary>
        /// The PID of the last member found, or -1 before any successful lookup. The Pass button
        /// hands it to IdentCard.
        /// </summary>
        private int pid = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        public LookupPanel()
        {
            InitializeComponent();

            // register component(s) to know when another component gets focused
            AddListener(this.tbWKPNo, true);
            AddListener(this.tbStartNo, true);
            AddListener(this.tbTeamNo, true);
            AddListener(this.bWKPNo, true);
            AddListener(this.bStartNo, true);
            AddListener(this.bTeamNo, true);
            AddListener(this.bWPass, true);
            AddListener(this.bWOpenMM, true);

            AddListener(this.gbWKPNR, false);
            AddListener(this.lWNm, false);
            AddListener(this.lWNr, false);
            AddListener(this.lWGd, false);
            AddListener(this.lWDisabledGun, false);
            AddListener(this.lWCls, false);
            AddListener(this.lWDeclaredStandard, false);
            AddListener(this.lWDisabledGun, false);

            //// set buttons click behavior in case the user
            // uses the enter key
            tbWKPNo.AcceptsReturn = true;
            this.bWKPNo.Click += new EventHandler(WKPNo_Click);
            // On KeyUp, each text box sends Return to its button's PerformClick, so Enter and a
            // mouse click share one search path.
            this.tbWKPNo.KeyUp += new KeyEventHandler(WKPNo_KeyUp);

            tbStartNo.AcceptsReturn = true;
            this.bStartNo.Click += new EventHandler(StartNo_Click);
            this.tbStartNo.KeyUp += new KeyEventHandler(StartNo_KeyUp);

            tbTeamNo.AcceptsReturn = true;
            this.bTeamNo.Click += new EventHandler(TeamNo_Click);
            this.tbTeamNo.KeyUp += new KeyEventHandler(TeamNo_KeyUp); 
        }
        
        /// <summary>
        /// Designer-generated layout of the panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LookupPanel));
            this.tbStartNo = new System.Windows.Forms.TextBox();
            this.tbWKPNo = new System.Windows.Forms.TextBox();
            this.tbTeamNo = new System.Windows.Forms.TextBox();
            this.bTeamNo = new System.Windows.Forms.Button();
            this.bStartNo = new System.Windows.Forms.Button();
            this.bWKPNo = new System.Windows.Forms.Button();
            this.l2 = new System.Windows.Forms.Label();
            this.l1 = new System.Windows.Forms.Label();
            this.l3 = new System.Windows.Forms.Label();
            this.gbWKPNR = new System.Windows.Forms.GroupBox();
            this.lWDisabledPistol = new System.Windows.Forms.Label();
            this.lWDeclaredArchery = new System.Windows.Forms.Label();
            this.lWDeclaredBenchrest = new System.Windows.Forms.Label();
            this.lWDisabledGun = new System.Windows.Forms.Label();
            this.lWDeclaredStandard = new System.Windows.Forms.Label();
            this.lWCls = new System.Windows.Forms.Label();
            this.lWCl = new System.Windows.Forms.Label();
            this.lWGd = new System.Windows.Forms.Label();
            this.lWNr = new System.Windows.Forms.Label();
            this.lWNm = new System.Windows.Forms.Label();
            this.bWPass = new System.Windows.Forms.Button();
            this.bWOpenMM = new System.Windows.Forms.Button();
            this.gbWKPNR.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbStartNo
            // 
            this.tbStartNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbStartNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbStartNo.Location = new System.Drawing.Point(98, 70);
            this.tbStartNo.Name = "tbStartNo";
            this.tbStartNo.Size = new System.Drawing.Size(91, 20);
            this.tbStartNo.TabIndex = 5;
            // 
            // tbWKPNo
            // 
            this.tbWKPNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWKPNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWKPNo.Location = new System.Drawing.Point(98, 40);
            this.tbWKPNo.Name = "tbWKPNo";
            this.tbWKPNo.Size = new System.Drawing.Size(91, 20);
            this.tbWKPNo.TabIndex = 4;
            // 
            // tbTeamNo
            // 
            this.tbTeamNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTeamNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTeamNo.Location = new System.Drawing.Point(98, 100);
            this.tbTeamNo.Name = "tbTeamNo";
            this.tbTeamNo.Size = new System.Drawing.Size(91, 20);
            this.tbTeamNo.TabIndex = 3;
            // 
            // bTeamNo
            // 
            this.bTeamNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bTeamNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bTeamNo.Image = ((System.Drawing.Image)(resources.GetObject("bTeamNo.Image")));
            this.bTeamNo.Location = new System.Drawing.Point(195, 100);
            this.bTeamNo.Name = "bTeamNo";
            this.bTeamNo.Size = new System.Drawing.Size(20, 20);
            this.bTeamNo.TabIndex = 6;
            // 
            // bStartNo
            // 
            this.bStartNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bStartNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bStartNo.Image = ((System.Drawing.Image)(resources.GetObject("bStartNo.Image")));
            this.bStartNo.Location = new System.Drawing.Point(195, 70);
            this.bStartNo.Name = "bStartNo";
            this.bStartNo.Size = new System.Drawing.Size(20, 20);
            this.bStartNo.TabIndex = 7;
            // 
            // bWKPNo
            // 
            this.bWKPNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bWKPNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bWKPNo.Image = ((System.Drawing.Image)(resources.GetObject("bWKPNo.Image")));
            this.bWKPNo.Location = new System.Drawing.Point(195, 40);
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
            this.gbWKPNR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.gbWKPNR.Size = new System.Drawing.Size(204, 299);
            this.gbWKPNR.TabIndex = 16;
            this.gbWKPNR.TabStop = false;
            this.gbWKPNR.Text = "Mitgliederdetails";
            this.gbWKPNR.Visible = false;
            // 
            // lWDisabledPistol
            // 
            this.lWDisabledPistol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWDisabledPistol.Location = new System.Drawing.Point(8, 224);
            this.lWDisabledPistol.Name = "lWDisabledPistol";
            this.lWDisabledPistol.Size = new System.Drawing.Size(188, 16);
            this.lWDisabledPistol.TabIndex = 11;
            this.lWDisabledPistol.Text = "Versehrtenklasse Pistole:";
            // 
            // lWDeclaredArchery
            // 
            this.lWDeclaredArchery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWDeclaredArchery.Location = new System.Drawing.Point(8, 182);
            this.lWDeclaredArchery.Name = "lWDeclaredArchery";
            this.lWDeclaredArchery.Size = new System.Drawing.Size(188, 16);
            this.lWDeclaredArchery.TabIndex = 10;
            this.lWDeclaredArchery.Text = "Klassenerklärung Bogen:";
            // 
            // lWDeclaredBenchrest
            // 
            this.lWDeclaredBenchrest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWDeclaredBenchrest.Location = new System.Drawing.Point(8, 163);
            this.lWDeclaredBenchrest.Name = "lWDeclaredBenchrest";
            this.lWDeclaredBenchrest.Size = new System.Drawing.Size(188, 16);
            this.lWDeclaredBenchrest.TabIndex = 9;
            this.lWDeclaredBenchrest.Text = "Klassenerklärung Auflage:";
            // 
            // lWDisabledGun
            // 
            this.lWDisabledGun.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWDisabledGun.Location = new System.Drawing.Point(8, 206);
            this.lWDisabledGun.Name = "lWDisabledGun";
            this.lWDisabledGun.Size = new System.Drawing.Size(188, 16);
            this.lWDisabledGun.TabIndex = 8;
            this.lWDisabledGun.Text = "Versehrtenklasse Gewehr:";
            // 
            // lWDeclaredStandard
            // 
            this.lWDeclaredStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWDeclaredStandard.Location = new System.Drawing.Point(8, 144);
            this.lWDeclaredStandard.Name = "lWDeclaredStandard";
            this.lWDeclaredStandard.Size = new System.Drawing.Size(188, 16);
            this.lWDeclaredStandard.TabIndex = 7;
            this.lWDeclaredStandard.Text = "Klassenerklärung:";
            // 
            // lWCls
            // 
            this.lWCls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWCls.Location = new System.Drawing.Point(8, 120);
            this.lWCls.Name = "lWCls";
            this.lWCls.Size = new System.Drawing.Size(188, 16);
            this.lWCls.TabIndex = 6;
            this.lWCls.Text = "Klasse:";
            // 
            // lWCl
            // 
            this.lWCl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWCl.Location = new System.Drawing.Point(8, 96);
            this.lWCl.Name = "lWCl";
            this.lWCl.Size = new System.Drawing.Size(188, 16);
            this.lWCl.TabIndex = 5;
            this.lWCl.Text = "Verein:";
            // 
            // lWGd
            // 
            this.lWGd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWGd.Location = new System.Drawing.Point(8, 72);
            this.lWGd.Name = "lWGd";
            this.lWGd.Size = new System.Drawing.Size(188, 16);
            this.lWGd.TabIndex = 4;
            this.lWGd.Text = "GebDat:";
            // 
            // lWNr
            // 
            this.lWNr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWNr.Location = new System.Drawing.Point(8, 48);
            this.lWNr.Name = "lWNr";
            this.lWNr.Size = new System.Drawing.Size(188, 16);
            this.lWNr.TabIndex = 3;
            this.lWNr.Text = "WKPNr:";
            // 
            // lWNm
            // 
            this.lWNm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lWNm.Location = new System.Drawing.Point(8, 24);
            this.lWNm.Name = "lWNm";
            this.lWNm.Size = new System.Drawing.Size(188, 16);
            this.lWNm.TabIndex = 2;
            this.lWNm.Text = "Name:";
            // 
            // bWPass
            // 
            this.bWPass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bWPass.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bWPass.Location = new System.Drawing.Point(8, 267);
            this.bWPass.Name = "bWPass";
            this.bWPass.Size = new System.Drawing.Size(56, 24);
            this.bWPass.TabIndex = 1;
            this.bWPass.Text = "Pass";
            this.bWPass.Click += new System.EventHandler(this.WPass_Click);
            // 
            // bWOpenMM
            // 
            this.bWOpenMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bWOpenMM.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bWOpenMM.Location = new System.Drawing.Point(69, 267);
            this.bWOpenMM.Name = "bWOpenMM";
            this.bWOpenMM.Size = new System.Drawing.Size(124, 24);
            this.bWOpenMM.TabIndex = 0;
            this.bWOpenMM.Text = "Mitgliederverwaltung";
            this.bWOpenMM.Click += new System.EventHandler(this.WOpenMM_Click);
            // 
            // LookupPanel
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
            this.Name = "LookupPanel";
            this.Size = new System.Drawing.Size(220, 642);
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

        private void WKPNo_Click(object sender, EventArgs e)
        {
            // The trimmed text is written back, so the box shows exactly what was searched.
            tbWKPNo.Text = tbWKPNo.Text.Trim();
            string wp = tbWKPNo.Text;

            if (wp.Length == 0)
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Keine WKPNr angegeben!");
                return;
            }

            // Input shorter than 7 characters is rejected. This guarantees that the split below
            // leaves at least 2 characters after the first 5.
            if (wp.Length < 7)
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Keine gültige WKPNr!");
                return;
            }
            // The part after the first 5 characters is left-padded with zeros to 6 characters. For
            // example, "1234567" splits into "12345" and "67" and becomes "12345000067". An
            // 11-character input stays unchanged, and a longer tail is not cut.
            string pre = wp.Substring(0, 5);
            string post = wp.Substring(5);
            while (post.Length < 6) post = "0" + post;
            wp = pre + post;

            // Persons, memberships and clubs are joined on PID and VID and filtered by the padded
            // WKPNr. Single quotes are doubled so they stay inside the SQL string literal. SName
            // is built as "name, firstname" with the || operator.
            string q = @"
SELECT p.PID,
m.WKP AS WKPNr,
(p.name || ', ' || p.firstname) As SName,
p.birth AS Geburtsdatum,
p.sex AS Geschlecht,
v.name AS Verein,
p.AK_birth AS Altersklasse,
p.AK_disabled_gun,
p.AK_disabled_pistol,
p.AK_declared_standard,
p.AK_declared_benchrest,
p.AK_declared_archery
 FROM CS_CLUBS v 
 INNER JOIN CS_MEMBERSHIPS m ON v.VID = m.VID 
 INNER JOIN CS_PERSONS p ON m.PID = p.PID WHERE m.WKP='" + wp.Replace("'", "''") + @"'
";
             System.Data.DataTable dt = DBAccess.Connection.GetDataTable(q);
            // When several rows match, only the first one is shown.
            if (dt.Rows.Count > 0)
            {
                // wkp and pid are set only here, on a hit. The member-manager and Pass buttons
                // depend on them.
                wkp = wp;

                DataRow dr = dt.Rows[0];
                pid = int.Parse(dr["PID"].ToString());

                lWNm.Text = "Name:     \t" + dr["SName"]?.ToString();
                lWNr.Text = "WKPNr:  \t" + dr["WKPNr"]?.ToString();
                // The birth column is cast to DateTime and printed with the current culture's
                // short date pattern "d".
                lWGd.Text = "GebDat:  \t" + ((DateTime)dr["Geburtsdatum"]).ToString("d");
                lWCl.Text = "Verein:    \t" + dr["Verein"]?.ToString();
                lWCls.Text = "Klasse:   \t" + dr["Altersklasse"]?.ToString();
                var tmp = dr["AK_declared_standard"];
                // A DBNull column shows "-". The same pattern repeats for the four class columns
                // below.
                lWDeclaredStandard.Text = "Klassenerklärung:\t" + (tmp == DBNull.Value ? "-" : tmp.ToString());
                tmp = dr["AK_declared_benchrest"];
                lWDeclaredBenchrest.Text = "Klassenerklärung Auflage:\t" + (tmp == DBNull.Value ? "-" : tmp.ToString());
                tmp = dr["AK_declared_archery"];
                lWDeclaredArchery.Text = "Klassenerklärung Bogen:\t" + (tmp == DBNull.Value ? "-" : tmp.ToString());
                tmp = dr["AK_disabled_gun"];
                lWDisabledGun.Text = "Versehrtenklasse Gewehr:\t" + (tmp == DBNull.Value ? "-" : tmp.ToString());
                tmp = dr["AK_disabled_pistol"];
                lWDisabledPistol.Text = "Versehrtenklasse Pistole:\t" + (tmp == DBNull.Value ? "-" : tmp.ToString());
                // Making the group box visible also reveals the Pass and member-manager buttons.
                // They are hidden in the designer, so they can only be clicked after a hit has set
                // pid and wkp.
                gbWKPNR.Visible = true;
            }
            else
            {
                // On a miss, the group box and the wkp and pid fields keep the previous member's
                // values.
                ModuleContext.Instance.MessageBoxes.LogAlert(this, $"Wettkampfpassnummer {wp} nicht gefunden!");
                dt.Dispose();
            }
        }

        private void WKPNo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // PerformClick raises Click only when the button can be selected, so this runs the
                // same validation and query as a mouse click.
                bWKPNo.PerformClick();
            }
        }

        private void WPass_Click (object sender, EventArgs e)
        {
            // The dialog opens modeless, for the pid stored by the last successful WKPNr lookup.
            IdentCard dlg = new IdentCard(null, pid);
            dlg.Show();
        }
        
        private void WOpenMM_Click(object sender, EventArgs e)
        {
            // Opens the member manager with the padded WKPNr from the last hit, not with the
            // current text of the box.
            controls.ChampionshipControl.Configurator.ShowMemberManager (wkp);
        }

        private void StartNo_Click(object sender, EventArgs e)
        {
            tbStartNo.Text = tbStartNo.Text.Trim();

            if (tbStartNo.Text.Length == 0)
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Keine Startnummer angegeben!");
                return;
            }

            int sid;
            // Non-numeric text such as "12a" is rejected here. Only the parsed integer is put into
            // the queries below.
            if (!int.TryParse (tbStartNo.Text, out sid))
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Keine gültige Startnummer!");
                return;
            }

            // check if combination exists
            string q = "SELECT count(*) FROM CS_STARTS WHERE SID=" + sid.ToString();
            // Both a zero count and the -1 passed as the default count as not found.
            if (DBAccess.Connection.GetInt (q, -1) <= 0)
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Starter " + tbStartNo.Text + " nicht gefunden!");
                return;
            }

            // Links the start to its membership, person and club, and to its contest, discipline,
            // class set and classes. When the class join returns several rows, only the first row
            // is shown.
            q = @"SELECT CS_MEMBERSHIPS.WKP as WKP, (CS_PERSONS.name || ',  '  || CS_PERSONS.firstname) as Name, CS_CLUBS.name as Verein, CS_DISCIPLINES.label as DNr, CS_CLASSES.label as AK FROM CS_CLASSES INNER JOIN ((((CS_CLUBS INNER JOIN CS_MEMBERSHIPS ON CS_CLUBS.VID = CS_MEMBERSHIPS.VID) INNER JOIN CS_PERSONS ON CS_MEMBERSHIPS.PID = CS_PERSONS.PID) INNER JOIN ((CS_CONTESTS INNER JOIN CS_DISCIPLINES ON CS_CONTESTS.DIS_ID = CS_DISCIPLINES.DIS_ID) INNER JOIN CS_STARTS ON CS_CONTESTS.CON_ID = CS_STARTS.CON_ID) ON CS_MEMBERSHIPS.WKP = CS_STARTS.WKP) INNER JOIN CS_CLASS_SETS ON CS_DISCIPLINES.CLS_ID = CS_CLASS_SETS.CLS_ID) ON CS_CLASSES.CLS_ID = CS_CLASS_SETS.CLS_ID WHERE CS_STARTS.SID = " + sid.ToString();
            DataTable dt = DBAccess.Connection.GetDataTable(q);
            // A start missing its member, club, contest, discipline or class set link yields no row.
            if (dt.Rows.Count == 0)
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Starter " + tbStartNo.Text + " nicht gefunden!");
                return;
            }
            DataRow dr = dt.Rows[0];

            string msg =
                "Gefundener Datensatz:\n\n"
                + "Start-Nr:\t" + tbStartNo.Text + "\n"
                + "WKPNR:\t" + dr["WKP"]?.ToString() + "\n"
                + "Name:\t" + dr["Name"]?.ToString() + "\n"
                + "Verein:\t" + dr["Verein"]?.ToString() + "\n"
                + "Disziplin:\t" + dr["DNr"]?.ToString() + "\n"
                + "Klasse:\t" + dr["AK"]?.ToString();
            // is the starter a team member?
            int tid = DB_Teams.GetTeamIDFromStarter(sid);
            // A negative team ID is treated as "not in a team".
            if (tid >= 0)
            {
                // Both values are shown, the team number first and the team ID in parentheses, for
                // example "3 (17)".
                int tnr = DB_Teams.GetTeamNumberFromStarter(sid, -1);
                msg += "\n\nMannschaft:\t" + tnr + " (" + tid + ")";
            }
            ModuleContext.Instance.MessageBoxes.ShowInfo(msg);
            dt.Clear();
            dt.Dispose();
        }

        private void StartNo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bStartNo.PerformClick();
            }
        }

        private void TeamNo_Click(object sender, EventArgs e)
        {
            tbTeamNo.Text = tbTeamNo.Text.Trim();

            if (tbTeamNo.Text.Length == 0)
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Keine Mannschaftsnummer angegeben!");
                return;
            }

            int tid;
            // The parsed value is used as a TID, so it is matched against the team ID directly.
            if (!int.TryParse(tbTeamNo.Text, out tid))
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Keine gültige Mannschaftsnummer!");
                return;
            }

            // check if combination exists
            if (!DB_Teams.ExistsTID(tid))
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Mannschaft " + tbTeamNo.Text + " nicht gefunden!");
                return;
            }

            // A null Team after the existence check gets the same not-found message.
            Team bt = DB_Teams.GetTeamByTID(tid);
            if (bt == null)
            {
                ModuleContext.Instance.Host.SendMessage(de.allalia.Framework.Modules.MessageType.INFO, "Mannschaft " + tbTeamNo.Text + " nicht gefunden!");
                return;
            }

            // The typed team number is echoed under the Start-Nr label, followed by the club, the
            // team text, and the contest code with its label.
            string msg =
                "Gefundener Datensatz:\n\n"
                + "Start-Nr:\t\t" + tbTeamNo.Text + "\n"
                + "Verein:\t\t" + bt.Club.Label + "\n"
                + "Bezeichnung:\t" + bt.ToString() + "\n"
                + "Wettkampf:\t" + bt.Contest.Code + " (" + bt.Contest.Label + ")\n"
                + "\nStarter:\n";


            // Each starter adds one line made of its WKPNr and name. An empty Starter list leaves
            // only the heading.
            foreach (Starter2 bs in bt.Starter)
            {
                msg += " -  " + bs.WKPNr + "  " + bs.Name + "\n";
            }
            ModuleContext.Instance.MessageBoxes.LogInfo(this, msg);
        }

        private void TeamNo_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bTeamNo.PerformClick();
            }
        }

    }
}
