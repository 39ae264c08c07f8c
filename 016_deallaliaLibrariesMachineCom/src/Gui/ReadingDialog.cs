/*
 * Shows a dialog that reads one starter's shots from a ring-reading machine over a serial port and
 * hands them back to the caller. The constructor picks an IMachineAdapter by machine type and
 * builds one masked text box per shot plus grey sum boxes. It then opens and connects the port and
 * sends the settings through Settings_Click, which attaches SerialPort_DataReceived. Each received
 * shot is written into its box and into the shot picture, and CalculateSums refreshes the series
 * sums and the total; typed values are summed the same way on key-up. ReadShots shows the dialog
 * modally and returns the shots list, which Commit rebuilds from the boxes and Cancel sets to
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.Framework.Components.Textbox;
using de.allalia.Libraries.MachineCom.Adapter;
using de.allalia.Libraries.MachineCom.data;

namespace de.allalia.Libraries.MachineCom.Gui {
    public class ReadingDialog : Form {
        
        /// <summary>
        /// When true, CalculateSums adds shot values as decimals with a tenth digit and gives sum
        /// boxes a decimal mask; when false, each value is cut at its comma and added as an
        /// integer.
        /// </summary>
        private readonly bool tenthResult;

        /// <summary>
        /// These read-only views go through machineConfig, which the settings handlers below change
        /// in place. Anything holding this dialog, like the adapter given it in the constructor,
        /// therefore sees the current values.
        /// </summary>
        public int ShotsPerCard => this.machineConfig.ShotsPerCard;
        public int CardFormat => (int) machineConfig.CardFormatValue;

        public bool PrinterActive => this.machineConfig.IsPrinterActive;

        public int ShotpicView {
            get => this.cbbShotpicView.SelectedIndex;
            set => this.cbbShotpicView.SelectedIndex = value;
        }

        private readonly MachineConfig machineConfig;
        private readonly IMachineAdapter machineAdapter;
        private readonly XShotPic shotpic;
        /// <summary>
        /// Created only for RIKA_EASYSCORE, in Settings_Click; it calls SendRikaSync on a
        /// thread-pool thread every 100 ms until it is stopped or disposed.
        /// </summary>
        private System.Threading.Timer timer;
        private IContainer components;
        /// <summary>
        /// Result handed back by ReadShots: saved_shots or a new list at first, a new empty list
        /// after each Settings_Click, null after Cancel, and the boxes' shots after Commit.
        /// </summary>
        private List<XShot> shots;
        private Panel shotPicPanel;
        private Panel panel1;
        private GroupBox gbSettings;
        private CheckBox cbPrinterActive;
        private Button btCancel;
        private Label label3;
        private NumericUpDown nudShotsPerCard;
        private Button btSettings;
        private ComboBox cbbCardFormat;
        private Label label2;
        private ComboBox cbbCardType;
        private Label label1;
        private TextBox tbDebugOutput;
        private GroupBox gbShotValues;
        private Button btCommit;
        private Label lName2;
        private Label lClub;
        private Label lGebDat2;
        private Label lClub2;
        private Label lGebDat;
        private Label lWKPN;
        private Label lStartNr2;
        private Label lWKPN2;
        private Label lStartNr;
        private Label lName;
        private Label lContest2;
        private Label lContest;
        private GroupBox groupBox4;
        private ComboBox cbbShotpicView;
        private Label label6;
        private Label label4;
        private NumericUpDown numericUpDown1;
        private Button btRikaSYNC;
        private Button btRikaFF;
        private Label lblStatus;
        private Button btConfirmCard;
        private Panel panelShotValue;
        /// <summary>
        /// Replaced in the constructor by the adapter's port; the one made in InitializeComponent
        /// is only held by components.
        /// </summary>
        private SerialPort serialport;

        public ReadingDialog(MachineConfig machineConfig, Starter2 starter, List<XShot> saved_shots, bool tenthResult) {
            this.InitializeComponent();
            // The DataReceived handler runs on a worker thread; once the dialog has its window it
            // hands itself to the dialog's thread, because Mono's controls are not thread-safe.
            // This check stays off for the whole dialog.
            CheckForIllegalCrossThreadCalls = false;

            this.machineConfig = machineConfig;
            this.tenthResult = tenthResult;
            // Only these two machine types get an adapter; the RIKA type also drives the sync
            // timer elsewhere in this class.
            switch (this.machineConfig.MachineTypeValue) {
                case MachineConfig.MachineType.RIKA_EASYSCORE:
                    this.machineAdapter = new RikaAdapter(this);
                    this.cbPrinterActive.Visible = false;
                    break;
                case MachineConfig.MachineType.DISAG_RM3:
                    this.machineAdapter = new DisagFullAdapter(this);
                    this.cbPrinterActive.Visible = true;
                    break;
            }

            this.lName.Text = starter.Name;
            this.lWKPN.Text = starter.WKPNr;
            this.lStartNr.Text = starter.SID.ToString();
            this.lGebDat.Text = starter.BirthdateAsString;
            this.lClub.Text = starter.Club.Label;
            this.lContest.Text = starter.Contest.Code;
            // Adds one entry per series after the two items set in InitializeComponent; this combo
            // is hidden and disabled.
            for (var s = 1; s <= this.machineConfig.SeriesCount; s++) this.cbbShotpicView.Items.Add(s + ". Serie");

            if (saved_shots != null)
                this.shots = saved_shots;
            else
                this.shots = new List<XShot>();
            // The enum value is used as the list index, so CardFormat values must line up with the
            // three items in order. Setting SelectedIndex also fires
            // CardFormat_SelectedIndexChanged, which writes the same value back into
            // machineConfig.
            this.cbbCardFormat.SelectedIndex = (int) machineConfig.CardFormatValue;
            switch (machineConfig.CardTypeValue) {
                case MachineConfig.CardType.LG:
                    this.cbbCardType.SelectedIndex = 0;
                    break;
                case MachineConfig.CardType.LP:
                    this.cbbCardType.SelectedIndex = 1;
                    break;
                case MachineConfig.CardType.KK50:
                    this.cbbCardType.SelectedIndex = 2;
                    break;
                case MachineConfig.CardType.KK100:
                    this.cbbCardType.SelectedIndex = 3;
                    break;
                case MachineConfig.CardType.ZS:
                    this.cbbCardType.SelectedIndex = 4;
                    break;
                default:
                    this.cbbCardFormat.SelectedIndex = 0;
                    break;
            }

            this.nudShotsPerCard.Value = machineConfig.ShotsPerCard;
            this.cbPrinterActive.Checked = machineConfig.IsPrinterActive;

            // The panel is emptied first, so afterwards it holds only the shot picture.
            foreach (Control control in this.shotPicPanel.Controls) control.Dispose();
            this.shotPicPanel.Controls.Clear();
            this.shotpic =
                new XShotPic(machineConfig.CardTypeValue, this.shotPicPanel.Size.Height,
                    XShotPic.OutputType.Screen) {Location = new Point(10, 10)};
            this.shotPicPanel.Controls.Add(this.shotpic);

            foreach (var shot in shots) shotpic.AddShot(shot);

            var offset_y = 15;
            var offset_x = 5;
            // Boxes are laid out one row per series. With ShotsPerSeries 10 and ShotCount 20, shot
            // boxes sit at x 5 to 275 and the series sum box at 307, and the next row starts 25
            // pixels lower. After the last series a total box goes under the last sum box, so the
            // panel holds 10+1+10+1+1 = 23 controls in that order.
            for (var i = 0; i < machineConfig.ShotCount; i++) {
                MultiMaskedTextBox box = new MultiMaskedTextBox {
                    Flags = 0,
                    Location = new Point(offset_x, offset_y),
                    Mask = "##,#",
                    Size = new Size(28, 20)
                };
                offset_x += 30;
                // Saved shots fill boxes by list position, not by shot Number; boxes without one
                // get a fresh XShot numbered i + 1 and an empty text.
                if (shots.Count != 0 && shots.Count > i) {
                    box.Tag = shots[i];
                    box.Text = shots[i].Value.ToString();
                }
                else {
                    box.Tag = new XShot(i + 1, 0, 0, 0, 0);
                    box.Text = "";
                }

                box.TextAlign = HorizontalAlignment.Right;
                box.KeyUp += MultiMaskedTextBox_KeyUp;
                this.panelShotValue.Controls.Add(box);

                // The grey background is what marks a sum box: CalculateSums and Commit_Click tell
                // sum boxes from shot boxes only by BackColor LightGray.
                if ((i + 1) % this.machineConfig.ShotsPerSeries == 0) {
                    offset_x += 2;
                    box = new MultiMaskedTextBox {
                        Flags = 0,
                        ReadOnly = true,
                        BackColor = Color.LightGray,
                        Location = new Point(offset_x, offset_y),
                        Mask = "###",
                        Size = new Size(32, 20),
                        Text = "",
                        TextAlign = HorizontalAlignment.Right
                    };
                    this.panelShotValue.Controls.Add(box);
                    offset_y += 25;

                    // The total box is made only when the last shot also closes a series, that is
                    // when ShotCount is a multiple of ShotsPerSeries.
                    if (i == machineConfig.ShotCount - 1) {
                        box = new MultiMaskedTextBox {
                            Flags = 0,
                            ReadOnly = true,
                            BackColor = Color.LightGray,
                            Location = new Point(offset_x, offset_y),
                            Mask = "#####",
                            Size = new Size(32, 20),
                            Text = "",
                            TextAlign = HorizontalAlignment.Right
                        };
                        this.panelShotValue.Controls.Add(box);
                    }
                    else {
                        offset_x = 5;
                    }
                }
            }

            // Fills the sum boxes from any preloaded values before the port is touched.
            this.CalculateSums();

            this.serialport = this.machineAdapter.GetSerialPort(machineConfig);
            // Any open state is closed first so Open starts fresh. If Open or Connect throws, the
            // constructor returns early: Settings_Click never runs, so DataReceived is not
            // attached, no timer exists, and the dialog only shows the red status text.
            try {
                if (this.serialport.IsOpen) this.serialport.Close();
                this.serialport.Open();
            }
            catch {
                MessageBox.Show(this,
                    "Comport konnte nicht geöffnet werden!\r\n Stellen Sie sicher, dass die korrekte Portnummer angegeben wurde und die Maschine eingeschaltet und angeschlossen ist.",
                    "Comport konnte nicht geöffnet werden",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                BringToFront();
                CenterToScreen();
                SetInfoMessage("Verbindung zu Ringlesemaschine konnte nicht hergestellt werden - Comport konnte nicht geöffnet werden!", Color.Red);
                return;
            }
            try {
                this.machineAdapter.Connect(serialport);
            }
            catch {
                MessageBox.Show(this,
                    "Verbindung zu Ringlesemaschine konnte nicht hergestellt werden (Timeout)!\r\n Stellen Sie sicher, dass die korrekte Portnummer angegeben wurde und die Maschine eingeschaltet und angeschlossen ist.",
                    "Verbindungs-Timeout",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                BringToFront();
                CenterToScreen();
                SetInfoMessage("Verbindung zu Ringlesemaschine konnte nicht hergestellt werden (Timeout)!", Color.Red);
                return;
            }

            // Sending settings blanks every box, so boxes filled from saved_shots are emptied once
            // the machine is connected.
            this.Settings_Click(null, null);
            WindowState = FormWindowState.Minimized;
            WindowState = FormWindowState.Maximized;
            this.btSettings.Focus();
        }

        /// <summary>
        /// Timer callback on a thread-pool thread; it writes the byte that the SYNC button also
        /// sends, followed by 0x0D, and does nothing once the port is closed.
        /// </summary>
        private void SendRikaSync(object o) {
            if (this.serialport.IsOpen) {
                var bytes = new byte[2];
                bytes[0] = 0x16;
                bytes[1] = 0x0D;
                this.serialport.Write(bytes, 0, 2);
            }
        }

        /// <summary>
        /// Blocks in ShowDialog until the form closes, then closes the port if it is still open.
        /// Closing with the window's close button after a successful connect returns the empty list
        /// made by Settings_Click; if the connect failed it returns saved_shots or the list made in
        /// the constructor.
        /// </summary>
        public List<XShot> ReadShots() {
            ShowDialog();
            if (this.serialport.IsOpen) this.serialport.Close();
            return this.shots;
        }

        /// <summary>
        /// Builds the fixed layout: a left panel with the settings group, the shot value panel,
        /// commit and cancel buttons and hidden RIKA buttons, and on the right the starter group
        /// and the shot picture panel. Commit and Cancel are wired to MouseClick and KeyUp rather
        /// than Click, and btCommit is the AcceptButton. The series-view controls and the debug box
        /// are hidden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.serialport = new SerialPort(this.components);
            this.shotPicPanel = new Panel();
            this.panel1 = new Panel();
            this.btRikaSYNC = new Button();
            this.btRikaFF = new Button();
            this.btCommit = new Button();
            this.btCancel = new Button();
            this.gbShotValues = new GroupBox();
            this.panelShotValue = new Panel();
            this.tbDebugOutput = new TextBox();
            this.gbSettings = new GroupBox();
            this.btConfirmCard = new Button();
            this.lblStatus = new Label();
            this.cbPrinterActive = new CheckBox();
            this.label3 = new Label();
            this.nudShotsPerCard = new NumericUpDown();
            this.btSettings = new Button();
            this.cbbCardFormat = new ComboBox();
            this.label2 = new Label();
            this.cbbCardType = new ComboBox();
            this.label1 = new Label();
            this.groupBox4 = new GroupBox();
            this.lName2 = new Label();
            this.lContest2 = new Label();
            this.lClub = new Label();
            this.lName = new Label();
            this.lGebDat2 = new Label();
            this.lStartNr = new Label();
            this.lClub2 = new Label();
            this.lWKPN2 = new Label();
            this.lGebDat = new Label();
            this.lContest = new Label();
            this.lWKPN = new Label();
            this.lStartNr2 = new Label();
            this.cbbShotpicView = new ComboBox();
            this.label6 = new Label();
            this.label4 = new Label();
            this.numericUpDown1 = new NumericUpDown();
            this.panel1.SuspendLayout();
            this.gbShotValues.SuspendLayout();
            this.gbSettings.SuspendLayout();
            ((ISupportInitialize) (this.nudShotsPerCard)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize) (this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // shotPicPanel
            // 
            this.shotPicPanel.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                           | AnchorStyles.Left)
                                                          | AnchorStyles.Right)));
            this.shotPicPanel.BackColor = Color.White;
            this.shotPicPanel.BorderStyle = BorderStyle.FixedSingle;
            this.shotPicPanel.Location = new Point(377, 171);
            this.shotPicPanel.Name = "shotPicPanel";
            this.shotPicPanel.Size = new Size(520, 523);
            this.shotPicPanel.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btRikaSYNC);
            this.panel1.Controls.Add(this.btRikaFF);
            this.panel1.Controls.Add(this.btCommit);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Controls.Add(this.gbShotValues);
            this.panel1.Controls.Add(this.tbDebugOutput);
            this.panel1.Controls.Add(this.gbSettings);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(368, 700);
            this.panel1.TabIndex = 7;
            // 
            // btRikaSYNC
            // 
            this.btRikaSYNC.BackColor = Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))),
                ((int) (((byte) (255)))));
            this.btRikaSYNC.FlatStyle = FlatStyle.Popup;
            this.btRikaSYNC.Location = new Point(30, 579);
            this.btRikaSYNC.Name = "btRikaSYNC";
            this.btRikaSYNC.Size = new Size(142, 24);
            this.btRikaSYNC.TabIndex = 8;
            this.btRikaSYNC.Text = "Rika SYNC";
            this.btRikaSYNC.UseVisualStyleBackColor = false;
            this.btRikaSYNC.Visible = false;
            this.btRikaSYNC.Click += this.RikaSYNC_Click;
            // 
            // btRikaFF
            // 
            this.btRikaFF.BackColor = Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))),
                ((int) (((byte) (255)))));
            this.btRikaFF.FlatStyle = FlatStyle.Popup;
            this.btRikaFF.Location = new Point(178, 579);
            this.btRikaFF.Name = "btRikaFF";
            this.btRikaFF.Size = new Size(150, 24);
            this.btRikaFF.TabIndex = 7;
            this.btRikaFF.Text = "Rika FF";
            this.btRikaFF.UseVisualStyleBackColor = false;
            this.btRikaFF.Visible = false;
            this.btRikaFF.Click += this.RikaFF_Click;
            // 
            // btCommit
            // 
            this.btCommit.BackColor = Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))),
                ((int) (((byte) (255)))));
            this.btCommit.FlatStyle = FlatStyle.Popup;
            this.btCommit.Location = new Point(178, 520);
            this.btCommit.Name = "btCommit";
            this.btCommit.Size = new Size(150, 24);
            this.btCommit.TabIndex = 6;
            this.btCommit.Text = "&Übernehmen";
            this.btCommit.UseVisualStyleBackColor = false;
            this.btCommit.KeyUp += this.Commit_KeyUp;
            this.btCommit.MouseClick += this.Commit_Click;
            // 
            // btCancel
            // 
            this.btCancel.BackColor = Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))),
                ((int) (((byte) (255)))));
            this.btCancel.FlatStyle = FlatStyle.Popup;
            this.btCancel.Location = new Point(30, 520);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(142, 24);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "&Abbrechen";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.KeyUp += this.Cancel_KeyUp;
            this.btCancel.MouseClick += this.Cancel_Click;
            // 
            // gbShotValues
            // 
            this.gbShotValues.Controls.Add(this.panelShotValue);
            this.gbShotValues.Location = new Point(7, 271);
            this.gbShotValues.Name = "gbShotValues";
            this.gbShotValues.Size = new Size(358, 243);
            this.gbShotValues.TabIndex = 6;
            this.gbShotValues.TabStop = false;
            this.gbShotValues.Text = "Schusswerte";
            // 
            // panelShotValue
            // 
            this.panelShotValue.AutoScroll = true;
            this.panelShotValue.Dock = DockStyle.Fill;
            this.panelShotValue.Location = new Point(3, 16);
            this.panelShotValue.Name = "panelShotValue";
            this.panelShotValue.Size = new Size(352, 224);
            this.panelShotValue.TabIndex = 0;
            // 
            // tbDebugOutput
            // 
            this.tbDebugOutput.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom)
                                                          | AnchorStyles.Left)));
            this.tbDebugOutput.Location = new Point(7, 615);
            this.tbDebugOutput.Multiline = true;
            this.tbDebugOutput.Name = "tbDebugOutput";
            this.tbDebugOutput.ScrollBars = ScrollBars.Vertical;
            this.tbDebugOutput.Size = new Size(358, 79);
            this.tbDebugOutput.TabIndex = 5;
            this.tbDebugOutput.TabStop = false;
            this.tbDebugOutput.Visible = false;
            // 
            // gbSettings
            // 
            this.gbSettings.Controls.Add(this.btConfirmCard);
            this.gbSettings.Controls.Add(this.lblStatus);
            this.gbSettings.Controls.Add(this.cbPrinterActive);
            this.gbSettings.Controls.Add(this.label3);
            this.gbSettings.Controls.Add(this.nudShotsPerCard);
            this.gbSettings.Controls.Add(this.btSettings);
            this.gbSettings.Controls.Add(this.cbbCardFormat);
            this.gbSettings.Controls.Add(this.label2);
            this.gbSettings.Controls.Add(this.cbbCardType);
            this.gbSettings.Controls.Add(this.label1);
            this.gbSettings.Location = new Point(7, 12);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new Size(358, 253);
            this.gbSettings.TabIndex = 0;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Wertungs-Einstellungen";
            // 
            // btConfirmCard
            // 
            this.btConfirmCard.BackColor = Color.FromArgb(((int) (((byte) (255)))), ((int) (((byte) (128)))),
                ((int) (((byte) (128)))));
            this.btConfirmCard.FlatStyle = FlatStyle.Flat;
            this.btConfirmCard.Location = new Point(15, 215);
            this.btConfirmCard.Name = "btConfirmCard";
            this.btConfirmCard.Size = new Size(323, 23);
            this.btConfirmCard.TabIndex = 8;
            this.btConfirmCard.Text = "Scheibe bestätigen - Auswertung fortsetzen";
            this.btConfirmCard.UseVisualStyleBackColor = false;
            this.btConfirmCard.Visible = false;
            this.btConfirmCard.Click += this.CommitCard_Click;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (0)));
            this.lblStatus.ForeColor = Color.DarkGreen;
            this.lblStatus.Location = new Point(15, 167);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(337, 83);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Einstellungen an Maschine gesendet - bereit zum Datenempfang";
            // 
            // cbPrinterActive
            // 
            this.cbPrinterActive.AutoSize = true;
            this.cbPrinterActive.CheckAlign = ContentAlignment.MiddleRight;
            this.cbPrinterActive.Checked = true;
            this.cbPrinterActive.CheckState = CheckState.Checked;
            this.cbPrinterActive.Location = new Point(11, 111);
            this.cbPrinterActive.Name = "cbPrinterActive";
            this.cbPrinterActive.RightToLeft = RightToLeft.No;
            this.cbPrinterActive.Size = new Size(128, 17);
            this.cbPrinterActive.TabIndex = 4;
            this.cbPrinterActive.Text = "Scheibenaufdruck     ";
            this.cbPrinterActive.UseVisualStyleBackColor = true;
            this.cbPrinterActive.CheckedChanged += this.PrinterActive_CheckedChanged;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 83);
            this.label3.Name = "label3";
            this.label3.Size = new Size(105, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Schuss pro Scheibe:";
            // 
            // nudShotsPerCard
            // 
            this.nudShotsPerCard.Location = new Point(124, 81);
            this.nudShotsPerCard.Maximum = new decimal(new int[] {
                15,
                0,
                0,
                0});
            this.nudShotsPerCard.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nudShotsPerCard.Name = "nudShotsPerCard";
            this.nudShotsPerCard.Size = new Size(38, 20);
            this.nudShotsPerCard.TabIndex = 3;
            this.nudShotsPerCard.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.nudShotsPerCard.ValueChanged += this.ShotsPerCard_ValueChanged;
            // 
            // btSettings
            // 
            this.btSettings.BackColor = Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))),
                ((int) (((byte) (255)))));
            this.btSettings.FlatStyle = FlatStyle.Flat;
            this.btSettings.Location = new Point(15, 135);
            this.btSettings.Name = "btSettings";
            this.btSettings.Size = new Size(323, 23);
            this.btSettings.TabIndex = 5;
            this.btSettings.Text = "Einstellungen an Maschine senden (Auswertung neu starten)";
            this.btSettings.UseVisualStyleBackColor = false;
            this.btSettings.Click += this.Settings_Click;
            // 
            // cbbCardFormat
            // 
            this.cbbCardFormat.AutoCompleteCustomSource.AddRange(new string[] {
                "Einzelscheibe",
                "5er Band",
                "10er Band"});
            this.cbbCardFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbCardFormat.FormattingEnabled = true;
            this.cbbCardFormat.Items.AddRange(new object[] {
                "Einzelscheibe",
                "5er Band",
                "10er Band"});
            this.cbbCardFormat.Location = new Point(124, 53);
            this.cbbCardFormat.Name = "cbbCardFormat";
            this.cbbCardFormat.Size = new Size(214, 21);
            this.cbbCardFormat.TabIndex = 2;
            this.cbbCardFormat.SelectedIndexChanged += this.CardFormat_SelectedIndexChanged;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 56);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Scheibenformat:";
            // 
            // cbbCardType
            // 
            this.cbbCardType.AutoCompleteCustomSource.AddRange(new string[] {
                "LG",
                "LP",
                "KK 50 m",
                "KK 100 m",
                "Zimmerstutzen"});
            this.cbbCardType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbCardType.Enabled = false;
            this.cbbCardType.FormattingEnabled = true;
            this.cbbCardType.Items.AddRange(new object[] {
                "Luftgewehr",
                "Luftpistole",
                "Kleinkaliber 50m",
                "Kleinkaliber 100m",
                "Zimmerstutzen"});
            this.cbbCardType.Location = new Point(124, 26);
            this.cbbCardType.Name = "cbbCardType";
            this.cbbCardType.Size = new Size(214, 21);
            this.cbbCardType.TabIndex = 1;
            this.cbbCardType.SelectedIndexChanged += this.CardType_SelectedIndexChanged;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Scheibentyp:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lName2);
            this.groupBox4.Controls.Add(this.lContest2);
            this.groupBox4.Controls.Add(this.lClub);
            this.groupBox4.Controls.Add(this.lName);
            this.groupBox4.Controls.Add(this.lGebDat2);
            this.groupBox4.Controls.Add(this.lStartNr);
            this.groupBox4.Controls.Add(this.lClub2);
            this.groupBox4.Controls.Add(this.lWKPN2);
            this.groupBox4.Controls.Add(this.lGebDat);
            this.groupBox4.Controls.Add(this.lContest);
            this.groupBox4.Controls.Add(this.lWKPN);
            this.groupBox4.Controls.Add(this.lStartNr2);
            this.groupBox4.Location = new Point(377, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(521, 128);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Starter-Informationen";
            // 
            // lName2
            // 
            this.lName2.ForeColor = Color.Black;
            this.lName2.Location = new Point(9, 22);
            this.lName2.Name = "lName2";
            this.lName2.Size = new Size(62, 19);
            this.lName2.TabIndex = 27;
            this.lName2.Text = "Name:";
            this.lName2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lContest2
            // 
            this.lContest2.ForeColor = Color.Black;
            this.lContest2.Location = new Point(9, 100);
            this.lContest2.Name = "lContest2";
            this.lContest2.Size = new Size(66, 19);
            this.lContest2.TabIndex = 33;
            this.lContest2.Text = "Wettkampf:";
            // 
            // lClub
            // 
            this.lClub.BackColor = Color.WhiteSmoke;
            this.lClub.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (0)));
            this.lClub.ForeColor = Color.Black;
            this.lClub.Location = new Point(77, 71);
            this.lClub.Name = "lClub";
            this.lClub.Size = new Size(435, 20);
            this.lClub.TabIndex = 32;
            this.lClub.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lName
            // 
            this.lName.BackColor = Color.WhiteSmoke;
            this.lName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (0)));
            this.lName.ForeColor = Color.Black;
            this.lName.Location = new Point(77, 21);
            this.lName.Name = "lName";
            this.lName.Size = new Size(435, 20);
            this.lName.TabIndex = 28;
            this.lName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lGebDat2
            // 
            this.lGebDat2.ForeColor = Color.Black;
            this.lGebDat2.Location = new Point(336, 44);
            this.lGebDat2.Name = "lGebDat2";
            this.lGebDat2.Size = new Size(71, 24);
            this.lGebDat2.TabIndex = 37;
            this.lGebDat2.Text = "Geb.-Datum:";
            this.lGebDat2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lStartNr
            // 
            this.lStartNr.BackColor = Color.WhiteSmoke;
            this.lStartNr.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (0)));
            this.lStartNr.ForeColor = Color.Black;
            this.lStartNr.Location = new Point(251, 46);
            this.lStartNr.Name = "lStartNr";
            this.lStartNr.Size = new Size(79, 20);
            this.lStartNr.TabIndex = 36;
            this.lStartNr.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lClub2
            // 
            this.lClub2.ForeColor = Color.Black;
            this.lClub2.Location = new Point(9, 75);
            this.lClub2.Name = "lClub2";
            this.lClub2.Size = new Size(51, 18);
            this.lClub2.TabIndex = 31;
            this.lClub2.Text = "Verein:";
            // 
            // lWKPN2
            // 
            this.lWKPN2.ForeColor = Color.Black;
            this.lWKPN2.Location = new Point(9, 47);
            this.lWKPN2.Name = "lWKPN2";
            this.lWKPN2.Size = new Size(63, 19);
            this.lWKPN2.TabIndex = 29;
            this.lWKPN2.Text = "WKP-Nr:";
            this.lWKPN2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lGebDat
            // 
            this.lGebDat.BackColor = Color.WhiteSmoke;
            this.lGebDat.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (0)));
            this.lGebDat.ForeColor = Color.Black;
            this.lGebDat.Location = new Point(408, 46);
            this.lGebDat.Name = "lGebDat";
            this.lGebDat.Size = new Size(102, 20);
            this.lGebDat.TabIndex = 38;
            this.lGebDat.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lContest
            // 
            this.lContest.BackColor = Color.WhiteSmoke;
            this.lContest.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (0)));
            this.lContest.ForeColor = Color.Black;
            this.lContest.Location = new Point(77, 96);
            this.lContest.Name = "lContest";
            this.lContest.Size = new Size(435, 20);
            this.lContest.TabIndex = 34;
            this.lContest.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lWKPN
            // 
            this.lWKPN.BackColor = Color.WhiteSmoke;
            this.lWKPN.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (0)));
            this.lWKPN.ForeColor = Color.Black;
            this.lWKPN.Location = new Point(77, 46);
            this.lWKPN.Name = "lWKPN";
            this.lWKPN.Size = new Size(103, 20);
            this.lWKPN.TabIndex = 30;
            this.lWKPN.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lStartNr2
            // 
            this.lStartNr2.ForeColor = Color.Black;
            this.lStartNr2.Location = new Point(197, 44);
            this.lStartNr2.Name = "lStartNr2";
            this.lStartNr2.Size = new Size(54, 24);
            this.lStartNr2.TabIndex = 35;
            this.lStartNr2.Text = "Start-Nr:";
            this.lStartNr2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cbbShotpicView
            // 
            this.cbbShotpicView.AutoCompleteCustomSource.AddRange(new string[] {
                "LG",
                "LP",
                "KK 50 m",
                "KK 100 m",
                "Zimmerstutzen"});
            this.cbbShotpicView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbShotpicView.Enabled = false;
            this.cbbShotpicView.FormattingEnabled = true;
            this.cbbShotpicView.Items.AddRange(new object[] {
                "Gesamt-Anischt",
                "Serien-Ansicht"});
            this.cbbShotpicView.Location = new Point(494, 144);
            this.cbbShotpicView.Name = "cbbShotpicView";
            this.cbbShotpicView.Size = new Size(140, 21);
            this.cbbShotpicView.TabIndex = 9;
            this.cbbShotpicView.Visible = false;
            this.cbbShotpicView.SelectedIndexChanged += this.ShotpicView_SelectedIndexChanged;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(386, 148);
            this.label6.Name = "label6";
            this.label6.Size = new Size(102, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Schussbild-Anzeige:";
            this.label6.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(656, 148);
            this.label4.Name = "label4";
            this.label4.Size = new Size(90, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Angezeigte Serie:";
            this.label4.Visible = false;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new Point(752, 145);
            this.numericUpDown1.Maximum = new decimal(new int[] {
                15,
                0,
                0,
                0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new Size(38, 20);
            this.numericUpDown1.TabIndex = 9;
            this.numericUpDown1.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.numericUpDown1.Visible = false;
            // 
            // ReadingDialog
            // 
            this.AcceptButton = this.btCommit;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.White;
            this.ClientSize = new Size(907, 700);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.cbbShotpicView);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.shotPicPanel);
            this.KeyPreview = true;
            this.Name = "ReadingDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ergebnisübernahme von Ringlesemaschine";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += this.FullReadingDialog_FormClosing;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbShotValues.ResumeLayout(false);
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            ((ISupportInitialize) (this.nudShotsPerCard)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((ISupportInitialize) (this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// For RIKA the sync timer is stopped before Disconnect, so no sync bytes are written
        /// during it. Setting shots to null is how ReadShots tells the caller the reading was
        /// cancelled. Close then runs FormClosing, which disposes the timer; by then the port is
        /// already closed.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e) {
            if (this.machineConfig.MachineTypeValue == MachineConfig.MachineType.RIKA_EASYSCORE && this.timer != null) {
                this.timer.Change(Timeout.Infinite, Timeout.Infinite);
                this.machineAdapter.Disconnect(this.serialport);
            }

            this.shots = null;
            if (this.serialport.IsOpen) {
                this.serialport.DiscardInBuffer();
                this.serialport.DiscardOutBuffer();
                this.serialport.Close();
            }

            Close();
        }

        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            if (InvokeRequired) { Invoke(new SerialDataReceivedEventHandler(this.SerialPort_DataReceived), sender, e); return; }
            // Handed over, the call may wait until the dialog has closed the port (Commit or Cancel);
            // bytes that came in behind the last shot are then left unread, as on Windows.
            if (!this.serialport.IsOpen) return;
            // For RIKA the handler is detached and the sync timer stopped while shots are read, so
            // no sync bytes go out meanwhile and further DataReceived events do not reach this
            // handler; both are restored after the loop with the same 100 ms period.
            if (this.machineConfig.MachineTypeValue == MachineConfig.MachineType.RIKA_EASYSCORE) {
                this.serialport.DataReceived -= this.SerialPort_DataReceived;
                this.timer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            // Each shot lands in the panel control at index shot.Number. The panel holds shot
            // boxes, series-sum boxes and the total box in the order they were created, so that
            // index counts all of them. Bytes left behind a shot (lines that arrived together)
            // are read on in the same call, shot by shot.
            var shot = this.machineAdapter.ReceiveShot(this.serialport, machineConfig);
            while (shot != null) {
                this.AddLogText("#############################################");
                ((MultiMaskedTextBox) this.panelShotValue.Controls[shot.Number]).Tag = shot;
                ((MultiMaskedTextBox) this.panelShotValue.Controls[shot.Number]).Text = shot.Value.ToString();
                // Red marks a shot the adapter flagged as an error; the colour stays, since
                // nothing here resets BackColor.
                if (shot.Error)
                    ((MultiMaskedTextBox) this.panelShotValue.Controls[shot.Number]).BackColor = Color.Red;

                this.shotpic.AddShot(shot);
                this.CalculateSums();
                shot = this.serialport.BytesToRead > 0 ? this.machineAdapter.ReceiveShot(this.serialport, machineConfig) : null;
            }

            if (this.machineConfig.MachineTypeValue == MachineConfig.MachineType.RIKA_EASYSCORE) {
                this.serialport.DataReceived += this.SerialPort_DataReceived;
                this.timer.Change(100, 100);
            }
        }

        private void MultiMaskedTextBox_KeyUp(object sender, KeyEventArgs e) {
            this.CalculateSums();
        }

        /// <summary>
        /// Walks the panel controls in creation order, adding shot values until it meets a grey
        /// box, which receives the running series sum; that sum then resets while the total
        /// accumulates. The grey total box is met last with a zero running sum, and the write after
        /// the loop overwrites it with the total. Example, integer mode with series of 3: texts
        /// "9,5", "10" and "8" are cut to 9, 10 and 8, so the series box shows 27.
        /// </summary>
        private void CalculateSums() {
            var shot_value = 0;
            var shot_value_decimal = 0.0;
            var shot_count = 0;
            var shot_count_decimal = 0.0;
            int i;
            for (i = 0; i <= this.panelShotValue.Controls.Count - 1; i++)
                if (((MultiMaskedTextBox) this.panelShotValue.Controls[i]).BackColor == Color.LightGray) {
                    if (this.tenthResult) {
                        ((MultiMaskedTextBox) this.panelShotValue.Controls[i]).Mask = "##,#";
                        ((MultiMaskedTextBox) this.panelShotValue.Controls[i]).Text =
                            shot_value_decimal.ToString("##.#");
                    }
                    else {
                        ((MultiMaskedTextBox) this.panelShotValue.Controls[i]).Text = shot_value.ToString();
                    }

                    shot_count += shot_value;
                    shot_value = 0;
                    shot_count_decimal += shot_value_decimal;
                    shot_value_decimal = 0.0;
                }
                else {
                    if (this.tenthResult) {
                        var box_value = ((MultiMaskedTextBox) this.panelShotValue.Controls[i]).Text;
                        // A text that does not parse adds 0, so an empty box counts as nothing.
                        double.TryParse(box_value, out var double_value);
                        shot_value_decimal += double_value;
                    }
                    else {
                        var box_value = ((MultiMaskedTextBox) this.panelShotValue.Controls[i]).Text;
                        if (box_value.Contains(","))
                            box_value = box_value.Substring(0, box_value.IndexOf(","));
                        int.TryParse(box_value, out var int_value);
                        shot_value += int_value;
                    }
                }

            // Uses i - 1, the last panel control, as the total box; the loop has left i equal to
            // the control count.
            if (this.tenthResult) {
                ((MultiMaskedTextBox) this.panelShotValue.Controls[i - 1]).Mask = "###,#";
                ((MultiMaskedTextBox) this.panelShotValue.Controls[i - 1]).Text = shot_count_decimal.ToString();
            }
            else {
                ((MultiMaskedTextBox) this.panelShotValue.Controls[i - 1]).Text = shot_count.ToString();
            }
        }


        /// <summary>
        /// Starts a new reading: a fresh shots list, an empty picture and blank texts in every box,
        /// sum boxes included, after which CalculateSums writes the zero sums back. The box Tags
        /// keep their XShot objects, so Commit later writes values into those.
        /// </summary>
        private void Settings_Click(object sender, EventArgs e) {
            this.shots = new List<XShot>();
            this.shotpic.Clear();
            this.shotPicPanel.Controls.Clear();
            this.shotPicPanel.Controls.Add(this.shotpic);
            foreach (Control control in this.panelShotValue.Controls) control.Text = "";

            this.CalculateSums();

            // Detaching before SendSettings and attaching only on success keeps at most one
            // subscription across repeated clicks; when SendSettings returns false, no shots
            // arrive until the button is clicked again.
            this.serialport.DataReceived -= this.SerialPort_DataReceived;
            if (this.machineAdapter.SendSettings(this.machineConfig, this.serialport)) {
                this.serialport.DataReceived += this.SerialPort_DataReceived;
                if (this.machineConfig.MachineTypeValue == MachineConfig.MachineType.RIKA_EASYSCORE) {
                    var timercallback = new TimerCallback(this.SendRikaSync);
                    // For RIKA a new timer is created on every successful click.
                    this.timer = new System.Threading.Timer(
                        timercallback, null, 100, 100);
                }

                this.lblStatus.Text = "Einstellungen an Maschine gesendet - bereit zum Datenempfang";
                this.lblStatus.ForeColor = Color.DarkGreen;
            }
        }

        /// <summary>
        /// Runs on every close, whether through Commit, Cancel or the window's close button;
        /// disposing the timer here stops SendRikaSync before the port is closed.
        /// </summary>
        private void FullReadingDialog_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.machineConfig.MachineTypeValue == MachineConfig.MachineType.RIKA_EASYSCORE)
                this.timer?.Dispose();

            if (this.serialport.IsOpen) this.serialport.Close();
        }

        /// <summary>
        /// cbbCardType is disabled, so this runs when the constructor sets the index. Like the
        /// other settings handlers it changes the caller's machineConfig in place and clears the
        /// status text, which stays empty until the settings are sent again.
        /// </summary>
        private void CardType_SelectedIndexChanged(object sender, EventArgs e) {
            switch (this.cbbCardType.SelectedIndex) {
                case 0: // LG
                    this.machineConfig.CardTypeValue = MachineConfig.CardType.LG;
                    break;
                case 1: // LP
                    this.machineConfig.CardTypeValue = MachineConfig.CardType.LP;
                    break;
                case 2: // KK50
                    this.machineConfig.CardTypeValue = MachineConfig.CardType.KK50;
                    break;
                case 3: // KK100
                    this.machineConfig.CardTypeValue = MachineConfig.CardType.KK100;
                    break;
                case 4: // ZS
                    this.machineConfig.CardTypeValue = MachineConfig.CardType.ZS;
                    break;
            }

            this.lblStatus.Text = "";
        }

        /// <summary>
        /// Same index order as the constructor's cast of CardFormatValue.
        /// </summary>
        private void CardFormat_SelectedIndexChanged(object sender, EventArgs e) {
            switch (this.cbbCardFormat.SelectedIndex) {
                case 0: // Einzelscheibe
                    this.machineConfig.CardFormatValue = MachineConfig.CardFormat.EINZELSCHEIBE;
                    break;
                case 1: // 5-teilig
                    this.machineConfig.CardFormatValue = MachineConfig.CardFormat.BAND_5;
                    break;
                case 2: // 10-teilig
                    this.machineConfig.CardFormatValue = MachineConfig.CardFormat.BAND_10;
                    break;
            }

            this.lblStatus.Text = "";
        }

        /// <summary>
        /// The NumericUpDown limits this value to 1 to 15.
        /// </summary>
        private void ShotsPerCard_ValueChanged(object sender, EventArgs e) {
            this.machineConfig.ShotsPerCard = (int) this.nudShotsPerCard.Value;
            this.lblStatus.Text = "";
        }

        private void PrinterActive_CheckedChanged(object sender, EventArgs e) {
            this.machineConfig.IsPrinterActive = this.cbPrinterActive.Checked;
            this.lblStatus.Text = "";
        }

        internal void AddLogText(string sLogText) {
            this.lblStatus.Text = "";
        }

        private void RikaSYNC_Click(object sender, EventArgs e) {
            var bytes = new byte[1];
            bytes[0] = 0x16;
            this.serialport.Write(bytes, 0, 1);
        }

        private void RikaFF_Click(object sender, EventArgs e) {
            var bytes = new byte[1];
            bytes[0] = 0x0C;
            this.serialport.Write(bytes, 0, 1);
        }

        private void ShotpicView_SelectedIndexChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// Public, so code holding the dialog can set the status line's text and colour.
        /// </summary>
        public void SetInfoMessage(string sInfoText, Color textColor) {
            this.lblStatus.Text = sInfoText;
            this.lblStatus.ForeColor = textColor;
        }

        /// <summary>
        /// The returned list is built from the Tag of each shot box, which is the XShot received or
        /// preloaded. Its value is taken from the box's text, so a value typed in counts; an empty
        /// box counts as 0, as in the sums.
        /// </summary>
        private void Commit_Click(object sender, MouseEventArgs e) {
            // Stops the sync writes before the boxes are read; the timer is disposed and the port
            // closed later, by FormClosing and ReadShots.
            if (this.machineConfig.MachineTypeValue == MachineConfig.MachineType.RIKA_EASYSCORE)
                this.timer?.Change(Timeout.Infinite, Timeout.Infinite);

            // Clear works on the list in place; if the constructor returned before Settings_Click
            // ran, that list is the caller's saved_shots.
            this.shots.Clear();
            foreach (Control control in this.panelShotValue.Controls) {
                if (((MultiMaskedTextBox) control).BackColor == Color.LightGray) // Masked-Box is no Shot-Value
                    continue; // next Control
                decimal.TryParse(control.Text, out var value);
                ((XShot) control.Tag).Value = value;
                this.shots.Add((XShot) control.Tag);
            }

            Close();
        }

        /// <summary>
        /// Enter on the focused button commits, since only MouseClick is wired to Commit_Click.
        /// </summary>
        private void Commit_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                e.Handled = true;
                this.Commit_Click(null, null);
            }
        }

        private void Cancel_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                e.Handled = true;
                this.Cancel_Click(null, null);
            }
        }

        /// <summary>
        /// The cast picks the EventArgs overload, so the keyboard, the mouse and this path share
        /// one cancel routine.
        /// </summary>
        private void Cancel_Click(object sender, MouseEventArgs e) {
            this.Cancel_Click(sender, (EventArgs) e);
        }

        /// <summary>
        /// The button starts hidden; once the adapter has confirmed the card it is hidden again.
        /// </summary>
        private void CommitCard_Click(object sender, System.EventArgs e) {
            this.machineAdapter.ConfirmCard(this.serialport);
            this.btConfirmCard.Visible = false;
        }
    }
}
