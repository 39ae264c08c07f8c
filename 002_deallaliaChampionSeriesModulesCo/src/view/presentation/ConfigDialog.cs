/*
 * Edits the settings of the result presentation, stores them and launches a PresentationFrame.
 * LoadValues fills the controls from DBAccess.Settings keys starting with "Presentation" and from
 * ScreenConfiguration, and SaveValues writes them back under the same keys, so the two must stay
 * in step. The checked list gets one entry per contest from ContestControl.AllContests, in the
 * same order, which is how checked indices map back to contest codes. Start saves first, builds
 * the frame for the chosen screen, aborts with a message if the frame has no pages, and otherwise
 * passes it the extra info text and web page and starts it.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.Components.Screen;

#endregion

namespace de.allalia.ChampionSeries.Modules.Configurator.view.presentation
{
    /// <summary>
    /// Einstellungen der Ergebnispräsentation (Wettbewerbe, Darstellung, Bildschirm) und Start der
    /// PresentationFrame auf dem gewählten Bildschirm. Die Werte liegen in CS_SETTINGS unter den
    /// Namen, die PresentationFrame liest; die Bildschirmwerte speichert ScreenConfiguration.
    /// </summary>
    public class ConfigDialog : Form
    {
        /// <summary>
        /// The choices for picture size. Index 1, "800x600", is the default when nothing is stored,
        /// and a stored size not in this list is appended to the box.
        /// </summary>
        private static readonly string[] PictureSizes = { "640x480", "800x600", "1024x768", "1280x1024", "1920x1080" };

        /// <summary>
        /// Screen device, picture size and refresh interval are read and written through this
        /// object rather than DBAccess.Settings.
        /// </summary>
        private readonly ScreenConfiguration screenConfiguration = new ScreenConfiguration();
        /// <summary>
        /// Its order must match the items of clbContests, because SaveValues indexes it with the
        /// checked positions.
        /// </summary>
        private readonly List<Contest> contests;
        /// <summary>
        /// The light green used when the stored colour is missing or cannot be parsed.
        /// </summary>
        private Color presentationColor = Color.FromArgb(192, 255, 192);
        /// <summary>
        /// Empty or null while no screen is stored or chosen; GetScreen then falls back to the
        /// primary screen.
        /// </summary>
        private string screenDeviceName;

        private GroupBox gbContests;
        private CheckedListBox clbContests;
        private GroupBox gbView;
        private CheckBox cbSingle;
        private CheckBox cbTeam;
        private CheckBox cbShowClub;
        private CheckBox cbShowTeamMembers;
        private CheckBox cbShowSingleNoResult;
        private CheckBox cbShowTeamsNoResult;
        private Label lNumPerPage;
        private NumericUpDown nudNumPerPage;
        private Label lDuration;
        private NumericUpDown nudDuration;
        private Label lColor;
        private Button btColor;
        private GroupBox gbAdditional;
        private Label lInfoText;
        private TextBox tbInfoText;
        private Label lWebpage;
        private TextBox tbWebpage;
        private Label lWebpageDuration;
        private NumericUpDown nudWebpageDuration;
        private GroupBox gbScreen;
        private Label lScreen;
        private Button btScreen;
        private Label lPictureSize;
        private ComboBox cbPictureSize;
        private Label lRefresh;
        private NumericUpDown nudRefresh;
        private Button btStart;
        private Button btClose;

        public ConfigDialog()
        {
            // Must run before LoadValues, which fills these controls and clamps values to the
            // Minimum and Maximum set here.
            InitializeComponent();

            BackColor = ModuleContext.Instance.ColorControl.DesktopColor;
            ForeColor = ModuleContext.Instance.ColorControl.FontColor;
            btScreen.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btStart.BackColor = ModuleContext.Instance.ColorControl.BackColor;
            btClose.BackColor = ModuleContext.Instance.ColorControl.BackColor;

            contests = ContestControl.AllContests;
            LoadValues();
        }

        /// <summary>
        /// Der zuletzt gestartete Präsentationsrahmen (null, solange keiner gestartet wurde).
        /// </summary>
        public PresentationFrame Presentation { get; private set; }

        private void LoadValues()
        {
            // The selected codes are stored as one string joined with '$', so "A$B" splits into
            // "A" and "B". A contest is checked when its code matches one of them exactly.
            var codes = DBAccess.Settings.GetString("PresentationWK").Split('$');
            foreach (var contest in contests)
            {
                clbContests.Items.Add(contest.Code + " " + contest.Label, codes.Contains(contest.Code));
            }

            var rgb = DBAccess.Settings.GetString("PresentationColor").Split(',');
            // The colour is stored as "R,G,B". Fewer than three parts, or a part that is not a
            // number, keeps the default. Parsed numbers are cast to byte, so 300 becomes 44.
            if (rgb.Length >= 3 && int.TryParse(rgb[0], out var r) && int.TryParse(rgb[1], out var g) && int.TryParse(rgb[2], out var b))
            {
                presentationColor = Color.FromArgb((byte)r, (byte)g, (byte)b);
            }
            btColor.BackColor = presentationColor;

            // Stored values are clamped because a NumericUpDown throws when Value is set outside
            // its range. A stored 80 rows per page becomes 50.
            nudNumPerPage.Value = Limit(nudNumPerPage, DBAccess.Settings.GetInt("PresentationNumPerPage", 10));
            nudDuration.Value = Limit(nudDuration, DBAccess.Settings.GetInt("PresentationDuration", 10));
            cbSingle.Checked = DBAccess.Settings.GetBoolean("PresentationSingle", true);
            cbTeam.Checked = DBAccess.Settings.GetBoolean("PresentationTeam", true);
            cbShowClub.Checked = DBAccess.Settings.GetBoolean("PresentationShowClub", true);
            cbShowTeamMembers.Checked = DBAccess.Settings.GetBoolean("PresentationShowTeamMembers", true);
            cbShowSingleNoResult.Checked = DBAccess.Settings.GetBoolean("PresentationShowSingleNoResult");
            cbShowTeamsNoResult.Checked = DBAccess.Settings.GetBoolean("PresentationShowTeamsNoResult");

            screenDeviceName = screenConfiguration.GetScreenDeviceName();
            ShowScreenName();

            cbPictureSize.Items.AddRange(PictureSizes);
            var size = screenConfiguration.GetScreenPictureSize();
            if (string.IsNullOrEmpty(size))
            {
                size = PictureSizes[1];
            }
            if (!cbPictureSize.Items.Contains(size))
            {
                cbPictureSize.Items.Add(size);
            }
            cbPictureSize.SelectedItem = size;
            var seconds = screenConfiguration.GetScreenRefreshSeconds();
            // A stored refresh of 0 or less becomes 10 seconds before clamping to 1..3600.
            nudRefresh.Value = Limit(nudRefresh, seconds > 0 ? seconds : 10);
        }

        /// <summary>
        /// Clamps value into the control's own Minimum..Maximum. With the 1..600 range, 0 gives 1
        /// and 900 gives 600.
        /// </summary>
        private static decimal Limit(NumericUpDown nud, int value)
        {
            return Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
        }

        /// <summary>
        /// Schreibt alle Einstellungen nach CS_SETTINGS.
        /// </summary>
        public void SaveValues()
        {
            var codes = new List<string>();
            // Checked positions index into contests, which is valid because LoadValues added the
            // items in the same order as that list.
            foreach (int index in clbContests.CheckedIndices)
            {
                codes.Add(contests[index].Code);
            }
            DBAccess.Settings.SetString("PresentationWK", string.Join("$", codes));
            // Written in the same "R,G,B" form that LoadValues parses.
            DBAccess.Settings.SetString("PresentationColor", presentationColor.R + "," + presentationColor.G + "," + presentationColor.B);
            DBAccess.Settings.SetInt("PresentationNumPerPage", (int)nudNumPerPage.Value);
            DBAccess.Settings.SetInt("PresentationDuration", (int)nudDuration.Value);
            DBAccess.Settings.SetBoolean("PresentationSingle", cbSingle.Checked);
            DBAccess.Settings.SetBoolean("PresentationTeam", cbTeam.Checked);
            DBAccess.Settings.SetBoolean("PresentationShowClub", cbShowClub.Checked);
            DBAccess.Settings.SetBoolean("PresentationShowTeamMembers", cbShowTeamMembers.Checked);
            DBAccess.Settings.SetBoolean("PresentationShowSingleNoResult", cbShowSingleNoResult.Checked);
            DBAccess.Settings.SetBoolean("PresentationShowTeamsNoResult", cbShowTeamsNoResult.Checked);

            // The device name is only written once one is stored or chosen, so the primary screen
            // shown as a fallback is not saved by itself.
            if (!string.IsNullOrEmpty(screenDeviceName))
            {
                screenConfiguration.SetScreenDeviceName(screenDeviceName);
            }
            if (cbPictureSize.SelectedItem != null)
            {
                screenConfiguration.SetScreenPictureSize(cbPictureSize.SelectedItem.ToString());
            }
            screenConfiguration.SetScreenRefreshSeconds((int)nudRefresh.Value);
        }

        /// <summary>
        /// Der gespeicherte Bildschirm, sonst der erste.
        /// </summary>
        private System.Windows.Forms.Screen GetScreen()
        {
            // Matches the stored device name exactly; when nothing matches, including when no name
            // is set, the primary screen is used.
            foreach (var screen in System.Windows.Forms.Screen.AllScreens)
            {
                if (screen.DeviceName == screenDeviceName)
                {
                    return screen;
                }
            }
            return System.Windows.Forms.Screen.PrimaryScreen;
        }

        private void ShowScreenName()
        {
            // Without a stored name, the label shows the primary screen's device name.
            lScreen.Text = "Bildschirm: " + (string.IsNullOrEmpty(screenDeviceName) ? GetScreen().DeviceName : screenDeviceName);
        }

        private void Screen_Click(object sender, EventArgs e)
        {
            var chooser = new ScreenChooser();
            chooser.SingleChoice = true;
            var result = chooser.ShowScreenChooser();
            chooser.Dispose();
            // A null result, or a null first entry, leaves the current choice unchanged; only the
            // first screen is used.
            if (result == null || result[0] == null)
            {
                return;
            }
            screenDeviceName = result[0].DeviceName;
            ShowScreenName();
        }

        private void Color_Click(object sender, EventArgs e)
        {
            using (var dlg = new ColorDialog())
            {
                dlg.Color = presentationColor;
                // Only OK changes the colour. Like every other value here, it is saved only when
                // the presentation is started.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    presentationColor = dlg.Color;
                    btColor.BackColor = presentationColor;
                }
            }
        }

        /// <summary>
        /// Speichert die Einstellungen und startet die Präsentation auf dem gewählten Bildschirm.
        /// </summary>
        public void Start_Click(object sender, EventArgs e)
        {
            // Saved first so the frame, which reads its values from CS_SETTINGS, sees the current
            // choices.
            SaveValues();

            // The frame only gets the left edge of the chosen screen's bounds. With no pages for
            // the chosen contests, the frame is disposed and the dialog stays open.
            var frame = new PresentationFrame(GetScreen().Bounds.X);
            if (frame.PageCount() == 0)
            {
                frame.Dispose();
                MessageBox.Show(this, "Für die gewählten Wettbewerbe gibt es nichts anzuzeigen.", "Präsentation",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            frame.SetAdditionalInfoText(tbInfoText.Text);
            // The web page address is trimmed. Its display duration may be 0, the lower bound set
            // for nudWebpageDuration.
            frame.SetAdditionalWebpage(tbWebpage.Text.Trim(), (int)nudWebpageDuration.Value);
            // Stored before starting so the caller can reach the running frame after the dialog
            // closes with OK.
            Presentation = frame;
            frame.StartPresentation();

            DialogResult = DialogResult.OK;
            Close();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            // Closes without calling SaveValues, so any changes made since the last start are not
            // stored.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Lays out every control at a fixed position. The check boxes are spaced 22 pixels apart,
        /// and the Minimum and Maximum given to the spin boxes are the bounds that Limit later
        /// clamps to.
        /// </summary>
        private void InitializeComponent()
        {
            gbContests = new GroupBox();
            clbContests = new CheckedListBox();
            gbView = new GroupBox();
            cbSingle = new CheckBox();
            cbTeam = new CheckBox();
            cbShowClub = new CheckBox();
            cbShowTeamMembers = new CheckBox();
            cbShowSingleNoResult = new CheckBox();
            cbShowTeamsNoResult = new CheckBox();
            lNumPerPage = new Label();
            nudNumPerPage = new NumericUpDown();
            lDuration = new Label();
            nudDuration = new NumericUpDown();
            lColor = new Label();
            btColor = new Button();
            gbAdditional = new GroupBox();
            lInfoText = new Label();
            tbInfoText = new TextBox();
            lWebpage = new Label();
            tbWebpage = new TextBox();
            lWebpageDuration = new Label();
            nudWebpageDuration = new NumericUpDown();
            gbScreen = new GroupBox();
            lScreen = new Label();
            btScreen = new Button();
            lPictureSize = new Label();
            cbPictureSize = new ComboBox();
            lRefresh = new Label();
            nudRefresh = new NumericUpDown();
            btStart = new Button();
            btClose = new Button();
            SuspendLayout();
            // 
            // gbContests
            // 
            gbContests.Controls.Add(clbContests);
            gbContests.Location = new Point(8, 8);
            gbContests.Size = new Size(280, 402);
            gbContests.Text = "Wettbewerbe";
            clbContests.CheckOnClick = true;
            clbContests.Dock = DockStyle.Fill;
            clbContests.Name = "clbContests";
            // 
            // gbView
            // 
            gbView.Location = new Point(296, 8);
            gbView.Size = new Size(330, 228);
            gbView.Text = "Darstellung";
            AddCheckBox(gbView, cbSingle, "Einzelergebnisse", 20);
            AddCheckBox(gbView, cbTeam, "Mannschaftsergebnisse", 42);
            AddCheckBox(gbView, cbShowClub, "Verein anzeigen", 64);
            AddCheckBox(gbView, cbShowTeamMembers, "Mannschaftsmitglieder anzeigen", 86);
            AddCheckBox(gbView, cbShowSingleNoResult, "Einzelstarter ohne Ergebnis anzeigen", 108);
            AddCheckBox(gbView, cbShowTeamsNoResult, "Mannschaften ohne Ergebnis anzeigen", 130);
            AddNumeric(gbView, lNumPerPage, nudNumPerPage, "Zeilen je Seite:", 158, 1, 50);
            AddNumeric(gbView, lDuration, nudDuration, "Sekunden je Seite:", 184, 1, 600);
            lColor.Location = new Point(180, 158);
            lColor.Size = new Size(50, 20);
            lColor.Text = "Farbe:";
            btColor.FlatStyle = FlatStyle.Flat;
            btColor.Location = new Point(236, 156);
            btColor.Name = "btColor";
            btColor.Size = new Size(80, 22);
            btColor.Click += Color_Click;
            gbView.Controls.Add(lColor);
            gbView.Controls.Add(btColor);
            // 
            // gbAdditional
            // 
            gbAdditional.Location = new Point(296, 240);
            gbAdditional.Size = new Size(330, 90);
            gbAdditional.Text = "Zusätzliche Anzeige";
            lInfoText.Location = new Point(10, 20);
            lInfoText.Size = new Size(80, 20);
            lInfoText.Text = "Infotext:";
            tbInfoText.Location = new Point(96, 18);
            tbInfoText.Name = "tbInfoText";
            tbInfoText.Size = new Size(224, 20);
            lWebpage.Location = new Point(10, 44);
            lWebpage.Size = new Size(80, 20);
            lWebpage.Text = "Webseite:";
            tbWebpage.Location = new Point(96, 42);
            tbWebpage.Name = "tbWebpage";
            tbWebpage.Size = new Size(224, 20);
            gbAdditional.Controls.Add(lInfoText);
            gbAdditional.Controls.Add(tbInfoText);
            gbAdditional.Controls.Add(lWebpage);
            gbAdditional.Controls.Add(tbWebpage);
            AddNumeric(gbAdditional, lWebpageDuration, nudWebpageDuration, "Sekunden Webseite:", 66, 0, 600);
            // 
            // gbScreen
            // 
            gbScreen.Location = new Point(296, 334);
            gbScreen.Size = new Size(330, 76);
            gbScreen.Text = "Bildschirm";
            lScreen.Location = new Point(10, 20);
            lScreen.Size = new Size(200, 20);
            btScreen.FlatStyle = FlatStyle.Flat;
            btScreen.Location = new Point(216, 16);
            btScreen.Name = "btScreen";
            btScreen.Size = new Size(104, 22);
            btScreen.Text = "Auswählen...";
            btScreen.Click += Screen_Click;
            lPictureSize.Location = new Point(10, 48);
            lPictureSize.Size = new Size(60, 20);
            lPictureSize.Text = "Bildgröße:";
            cbPictureSize.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPictureSize.Location = new Point(72, 45);
            cbPictureSize.Name = "cbPictureSize";
            cbPictureSize.Size = new Size(90, 21);
            lRefresh.Location = new Point(170, 48);
            lRefresh.Size = new Size(90, 20);
            lRefresh.Text = "Aktualisierung (s):";
            nudRefresh.Location = new Point(262, 46);
            nudRefresh.Minimum = 1;
            nudRefresh.Maximum = 3600;
            nudRefresh.Name = "nudRefresh";
            nudRefresh.Size = new Size(58, 20);
            gbScreen.Controls.Add(lScreen);
            gbScreen.Controls.Add(btScreen);
            gbScreen.Controls.Add(lPictureSize);
            gbScreen.Controls.Add(cbPictureSize);
            gbScreen.Controls.Add(lRefresh);
            gbScreen.Controls.Add(nudRefresh);
            // 
            // btStart, btClose
            // 
            btStart.FlatStyle = FlatStyle.Flat;
            btStart.Location = new Point(386, 418);
            btStart.Name = "btStart";
            btStart.Size = new Size(130, 26);
            btStart.Text = "Präsentation &starten";
            btStart.Click += Start_Click;
            btClose.FlatStyle = FlatStyle.Flat;
            btClose.Location = new Point(522, 418);
            btClose.Name = "btClose";
            btClose.Size = new Size(104, 26);
            btClose.Text = "S&chließen";
            btClose.Click += Close_Click;
            // 
            // ConfigDialog
            // 
            ClientSize = new Size(634, 452);
            Controls.Add(gbContests);
            Controls.Add(gbView);
            Controls.Add(gbAdditional);
            Controls.Add(gbScreen);
            Controls.Add(btStart);
            Controls.Add(btClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfigDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ergebnispräsentation";
            ResumeLayout(false);
        }

        private static void AddCheckBox(GroupBox box, CheckBox cb, string text, int y)
        {
            cb.Location = new Point(10, y);
            cb.Size = new Size(310, 20);
            cb.Text = text;
            box.Controls.Add(cb);
        }

        private static void AddNumeric(GroupBox box, Label label, NumericUpDown nud, string text, int y, int min, int max)
        {
            // The label sits 2 pixels lower than the spin box so their text lines up. The min and
            // max set here are the range Limit uses.
            label.Location = new Point(10, y + 2);
            label.Size = new Size(110, 20);
            label.Text = text;
            nud.Location = new Point(120, y);
            nud.Minimum = min;
            nud.Maximum = max;
            nud.Size = new Size(52, 20);
            box.Controls.Add(label);
            box.Controls.Add(nud);
        }
    }
}
