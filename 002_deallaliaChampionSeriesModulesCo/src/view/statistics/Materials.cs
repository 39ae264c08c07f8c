/*
 * Works out how many medals and certificates each contest needs and shows them with a total row.
 * The four place counts sit in numeric fields that are loaded from settings when the form opens.
 * Calculate_Click writes those counts back, queries starters and teams per contest, caps each
 * place count at the number of starters or teams, and sums the columns. The constructor runs
 * Calculate_Click once, so the grid is filled when the form appears and the current values are
 * saved at that moment too.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.statistics
{
    /// <summary>
    /// Materialberechnung: wie viele Medaillen und Urkunden die Wettbewerbe brauchen. Je
    /// Wettbewerb erhalten die ersten Plätze (Anzahl aus CS_SETTINGS Material_*) Material, höchstens
    /// so viele, wie Starter bzw. Mannschaften gemeldet sind.
    /// </summary>
    public class Materials : Form
    {
        /// <summary>
        /// Public keys in the settings store; when a key is absent the constructor falls back to 1,
        /// 3, 3 and 3, in this order.
        /// </summary>
        public const string MEDAL_SINGLE = "Material_MedalSingle";
        public const string MEDAL_TEAM = "Material_MedalTeam";
        public const string CERTIFICATE_SINGLE = "Material_CertificateSingle";
        public const string CERTIFICATE_TEAM = "Material_CertificateTeam";

        private readonly DataTable table = new DataTable("Material");

        private GroupBox gbPlaces;
        private NumericUpDown nudMedalSingle;
        private NumericUpDown nudMedalTeam;
        private NumericUpDown nudCertificateSingle;
        private NumericUpDown nudCertificateTeam;
        private Button btCalculate;
        private Button btClose;
        private DataGridView dgMaterials;

        public Materials()
        {
            // InitializeComponent must come first. It creates the numeric fields and sets their
            // maximum of 99, and the loaded values have to fit that range, because NumericUpDown
            // throws when Value lies outside Minimum and Maximum.
            InitializeComponent();

            BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            btCalculate.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            nudMedalSingle.Value = DBAccess.Settings.GetInt(MEDAL_SINGLE, 1);
            nudMedalTeam.Value = DBAccess.Settings.GetInt(MEDAL_TEAM, 3);
            nudCertificateSingle.Value = DBAccess.Settings.GetInt(CERTIFICATE_SINGLE, 3);
            nudCertificateTeam.Value = DBAccess.Settings.GetInt(CERTIFICATE_TEAM, 3);

            table.Columns.Add("Wettbewerb", typeof(string));
            table.Columns.Add("Starter", typeof(int));
            table.Columns.Add("Mannschaften", typeof(int));
            table.Columns.Add("Medaillen Einzel", typeof(int));
            table.Columns.Add("Medaillen Mannschaft", typeof(int));
            table.Columns.Add("Urkunden Einzel", typeof(int));
            table.Columns.Add("Urkunden Mannschaft", typeof(int));
            dgMaterials.DataSource = table;

            // Passing null sender and args works because Calculate_Click reads neither of them.
            Calculate_Click(null, null);
        }

        /// <summary>
        /// Je Wettbewerb eine Zeile, zuletzt die Summe.
        /// </summary>
        public DataTable MaterialData => table;

        /// <summary>
        /// Speichert die Platzzahlen und rechnet neu.
        /// </summary>
        public void Calculate_Click(object sender, EventArgs e)
        {
            int medalSingle = (int)nudMedalSingle.Value;
            int medalTeam = (int)nudMedalTeam.Value;
            int certificateSingle = (int)nudCertificateSingle.Value;
            int certificateTeam = (int)nudCertificateTeam.Value;
            DBAccess.Settings.SetInt(MEDAL_SINGLE, medalSingle);
            DBAccess.Settings.SetInt(MEDAL_TEAM, medalTeam);
            DBAccess.Settings.SetInt(CERTIFICATE_SINGLE, certificateSingle);
            DBAccess.Settings.SetInt(CERTIFICATE_TEAM, certificateTeam);

            // For each contest the query counts starts with SID above 0 and all teams, joins code
            // and name with the SQL || operator, and sorts by contest code.
            string sql = "SELECT c.CON_Code || ' ' || c.label AS contest, " +
                         " (SELECT count(*) FROM CS_STARTS s WHERE s.CON_ID = c.CON_ID AND s.SID > 0) AS starters, " +
                         " (SELECT count(*) FROM CS_TEAMS t WHERE t.CON_ID = c.CON_ID) AS teams " +
                         "FROM V_CS_CONTESTS c ORDER BY c.CON_Code";

            table.Rows.Clear();
            // Holds one running total per numeric column, in the same order as the values array
            // below.
            int[] sum = new int[6];
            DataTable dt = DBAccess.Connection.GetDataTable(sql);
            foreach (DataRow row in dt.Rows)
            {
                int starters = DBObjects.GetInt(row["starters"]);
                int teams = DBObjects.GetInt(row["teams"]);
                // Contests with neither starters nor teams get no row and add nothing to the
                // totals.
                if (starters == 0 && teams == 0)
                {
                    continue;
                }
                // Each material is capped by the entrants. With medalSingle 1, certificateSingle
                // 3, starters 2 and teams 0, the row gets 1 single medal, 2 single certificates
                // and 0 in both team columns.
                int[] values =
                {
                    starters, teams,
                    Math.Min(medalSingle, starters), Math.Min(medalTeam, teams),
                    Math.Min(certificateSingle, starters), Math.Min(certificateTeam, teams)
                };
                table.Rows.Add(row["contest"].ToString(), values[0], values[1], values[2], values[3], values[4], values[5]);
                for (int i = 0; i < sum.Length; i++)
                {
                    sum[i] += values[i];
                }
            }
            dt.Dispose();
            // The total row is always added last; when no contest qualifies it is the only row and
            // holds all zeros.
            table.Rows.Add("Gesamt", sum[0], sum[1], sum[2], sum[3], sum[4], sum[5]);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                table.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            gbPlaces = new GroupBox();
            nudMedalSingle = new NumericUpDown();
            nudMedalTeam = new NumericUpDown();
            nudCertificateSingle = new NumericUpDown();
            nudCertificateTeam = new NumericUpDown();
            btCalculate = new Button();
            btClose = new Button();
            dgMaterials = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)dgMaterials).BeginInit();
            SuspendLayout();
            // 
            // gbPlaces
            // 
            gbPlaces.Location = new Point(8, 8);
            gbPlaces.Size = new Size(220, 124);
            gbPlaces.Text = "Plätze je Wettbewerb";
            AddPlaces(nudMedalSingle, "Medaillen Einzel:", 20);
            AddPlaces(nudMedalTeam, "Medaillen Mannschaft:", 44);
            AddPlaces(nudCertificateSingle, "Urkunden Einzel:", 68);
            AddPlaces(nudCertificateTeam, "Urkunden Mannschaft:", 92);
            // 
            // Buttons
            // 
            btCalculate.FlatStyle = FlatStyle.Flat;
            btCalculate.Location = new Point(8, 140);
            btCalculate.Size = new Size(220, 26);
            btCalculate.Text = "&Berechnen";
            btCalculate.Click += Calculate_Click;
            btClose.FlatStyle = FlatStyle.Flat;
            btClose.Location = new Point(8, 170);
            btClose.Size = new Size(220, 26);
            btClose.Text = "S&chließen";
            btClose.Click += Close_Click;
            // 
            // dgMaterials
            // 
            dgMaterials.AllowUserToAddRows = false;
            dgMaterials.AllowUserToDeleteRows = false;
            dgMaterials.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgMaterials.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgMaterials.BackgroundColor = Color.White;
            dgMaterials.Location = new Point(236, 8);
            dgMaterials.Name = "dgMaterials";
            dgMaterials.ReadOnly = true;
            dgMaterials.RowHeadersVisible = false;
            dgMaterials.Size = new Size(640, 420);
            // 
            // Materials
            // 
            ClientSize = new Size(884, 436);
            Controls.Add(gbPlaces);
            Controls.Add(btCalculate);
            Controls.Add(btClose);
            Controls.Add(dgMaterials);
            MinimizeBox = false;
            Name = "Materials";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Materialberechnung";
            ((System.ComponentModel.ISupportInitialize)dgMaterials).EndInit();
            ResumeLayout(false);
        }

        private void AddPlaces(NumericUpDown nud, string text, int y)
        {
            Label label = new Label();
            // The label sits 2 pixels lower than its field so the texts line up; the field keeps
            // the control's default minimum of 0.
            label.Location = new Point(10, y + 2);
            label.Size = new Size(140, 20);
            label.Text = text;
            nud.Location = new Point(156, y);
            nud.Maximum = 99;
            nud.Size = new Size(52, 20);
            gbPlaces.Controls.Add(label);
            gbPlaces.Controls.Add(nud);
        }
    }
}
