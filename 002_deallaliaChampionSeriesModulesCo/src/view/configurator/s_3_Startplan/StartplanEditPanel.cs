namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using de.allalia.ChampionSeries.Modules.Configurator.controls;
    using de.allalia.ChampionSeries.Modules.Configurator.data;
    using de.allalia.ChampionSeries.Modules.Configurator.db;

    /// <summary>
    /// Bearbeitung eines Startplaneintrags (Datum, Beginn, Pause, Standort, Stände, elektronisch,
    /// zusammengelegte Wettbewerbe). Die Werte gehen beim Lesen von StartplanEntry bzw. mit
    /// Save2ndRun in den Eintrag; ein Fehler in der Eingabe setzt Locked_Commit_Process.
    /// </summary>
    public class StartplanEditPanel : UserControl
    {
        private StartplanEntry _entry;
        private bool _secondRun;
        private readonly List<int> _possibleContests = new List<int>();

        private readonly ErrorProvider errorProvider;
        private readonly Label lRowlabel;
        private readonly DateTimePicker dtpDate;
        private readonly TextBox tbBegin;
        private readonly NumericUpDown nudBreak;
        private readonly ComboBox cbLocation;
        private readonly NumericUpDown nudStands;
        private readonly NumericUpDown nudUsedStands;
        private readonly TextBox tbManualStands;
        private readonly CheckBox cbElectronic;
        private readonly Label lContests;
        private readonly CheckedListBox clbContests;

        public Button CommitButton { get; }
        public Button CancelButton { get; }

        /// <summary>
        /// Gesetzt, wenn die letzte Übernahme der Eingaben einen Fehler gefunden hat; dann darf
        /// nichts gespeichert werden.
        /// </summary>
        public bool Locked_Commit_Process { get; private set; }

        /// <summary>
        /// Panel der ersten Startzeit (nur beim Panel der zweiten Startzeit gesetzt).
        /// </summary>
        public StartplanEditPanel Panel1stRun { get; set; }

        /// <summary>
        /// Panel der zweiten Startzeit (nur beim Panel der ersten Startzeit gesetzt).
        /// </summary>
        public StartplanEditPanel Panel2ndRun { get; set; }

        /// <summary>
        /// Die zweite Startzeit übernimmt die Zusammenlegung der ersten, daher ist die Liste der
        /// Wettbewerbe hier ausgeblendet.
        /// </summary>
        public bool SecondRun
        {
            get { return this._secondRun; }
            set
            {
                this._secondRun = value;
                this.clbContests.Visible = !value;
                this.lContests.Visible = !value;
            }
        }

        /// <summary>
        /// Der bearbeitete Eintrag mit den aktuellen Eingaben.
        /// </summary>
        public StartplanEntry StartplanEntry
        {
            get
            {
                if (this._entry != null)
                {
                    this.ReadValues();
                }
                return this._entry;
            }
        }

        public StartplanEditPanel()
        {
            this.errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
            this.lRowlabel = new Label { Location = new Point(10, 10), Size = new Size(560, 20), Font = new Font("Arial", 9.75F, FontStyle.Bold) };
            this.dtpDate = new DateTimePicker { Location = new Point(160, 40), Size = new Size(200, 20), Format = DateTimePickerFormat.Short, ShowCheckBox = true };
            this.tbBegin = new TextBox { Location = new Point(160, 68), Size = new Size(80, 20), MaxLength = 5 };
            this.nudBreak = new NumericUpDown { Location = new Point(160, 96), Size = new Size(80, 20), Maximum = 1440 };
            this.cbLocation = new ComboBox { Location = new Point(160, 124), Size = new Size(200, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            this.nudStands = new NumericUpDown { Location = new Point(160, 152), Size = new Size(80, 20), Maximum = 999 };
            this.nudUsedStands = new NumericUpDown { Location = new Point(160, 180), Size = new Size(80, 20), Maximum = 999 };
            this.tbManualStands = new TextBox { Location = new Point(160, 208), Size = new Size(200, 20) };
            this.cbElectronic = new CheckBox { Location = new Point(160, 236), Size = new Size(200, 20), Text = "elektronische Anlage" };
            this.lContests = new Label { Location = new Point(390, 40), Size = new Size(200, 20), Text = "Zusammengelegte Wettbewerbe:" };
            this.clbContests = new CheckedListBox { Location = new Point(390, 62), Size = new Size(200, 194), CheckOnClick = true };
            this.CommitButton = new Button { Location = new Point(160, 272), Size = new Size(95, 23), Text = "&Übernehmen", BackColor = SystemColors.Control };
            this.CancelButton = new Button { Location = new Point(265, 272), Size = new Size(95, 23), Text = "Abb&rechen", BackColor = SystemColors.Control };

            this.SuspendLayout();
            this.Controls.Add(this.lRowlabel);
            this.AddRow("Datum:", 40, this.dtpDate);
            this.AddRow("Beginn (hh:mm):", 68, this.tbBegin);
            this.AddRow("Pause (Minuten):", 96, this.nudBreak);
            this.AddRow("Standort:", 124, this.cbLocation);
            this.AddRow("Stände:", 152, this.nudStands);
            this.AddRow("davon belegt:", 180, this.nudUsedStands);
            this.AddRow("Stände (manuell):", 208, this.tbManualStands);
            this.Controls.Add(this.cbElectronic);
            this.Controls.Add(this.lContests);
            this.Controls.Add(this.clbContests);
            this.Controls.Add(this.CommitButton);
            this.Controls.Add(this.CancelButton);
            this.Name = "StartplanEditPanel";
            this.Size = new Size(666, 411);
            this.ResumeLayout(false);
        }

        private void AddRow(string text, int top, Control input)
        {
            this.Controls.Add(new Label { Location = new Point(10, top + 3), Size = new Size(145, 20), Text = text });
            this.Controls.Add(input);
        }

        /// <summary>
        /// Zeigt den Eintrag zur Bearbeitung an.
        /// </summary>
        public void Update(StartplanEntry entry)
        {
            this._entry = entry;
            this.Locked_Commit_Process = false;
            this.errorProvider.Clear();
            if (entry == null)
            {
                return;
            }

            this.lRowlabel.Text = entry.Rowlabel;
            // 11:11:11 steht für ein nicht gesetztes Startdatum
            bool noDate = entry.Date.Hour == 11 || entry.Date.Minute == 11 || entry.Date.Second == 11;
            this.dtpDate.Value = noDate ? DateTime.Today : entry.Date.Date;
            this.dtpDate.Checked = !noDate;
            this.tbBegin.Text = entry.Begin ?? "";
            this.nudBreak.Value = Math.Min(this.nudBreak.Maximum, Math.Max(0, entry.Break));
            this.nudStands.Value = Math.Min(this.nudStands.Maximum, Math.Max(0, entry.Stands));
            this.nudUsedStands.Value = Math.Min(this.nudUsedStands.Maximum, Math.Max(0, entry.UsedStands));
            this.tbManualStands.Text = entry.ManualStandsText ?? "";
            this.cbElectronic.Checked = entry.Electronic;

            this.cbLocation.Items.Clear();
            this.cbLocation.Items.Add("");
            foreach (string location in DB_Locations.GetAllLocations())
            {
                this.cbLocation.Items.Add(location);
            }
            int index = entry.Location == null ? 0 : this.cbLocation.Items.IndexOf(entry.Location);
            this.cbLocation.SelectedIndex = index < 0 ? 0 : index;

            this._possibleContests.Clear();
            this.clbContests.Items.Clear();
            if (!this.SecondRun && entry.ContestElement != null)
            {
                List<int> before = entry.BeforeEditContests ?? new List<int>();
                foreach (int con_id in DB_Startplan.GetPossibleContests(entry.ContestElement))
                {
                    this._possibleContests.Add(con_id);
                    this.clbContests.Items.Add(ContestControl.Get(con_id).Code, before.Contains(con_id));
                }
            }
        }

        /// <summary>
        /// Übernimmt die Eingaben der zweiten Startzeit in ihren Eintrag.
        /// </summary>
        public void Save2ndRun()
        {
            if (this._entry != null)
            {
                this.ReadValues();
            }
        }

        /// <summary>
        /// Schreibt die Eingaben in den Eintrag und prüft sie; Fehler werden am Feld angezeigt.
        /// </summary>
        private void ReadValues()
        {
            this.errorProvider.Clear();
            bool error = false;

            string begin = this.tbBegin.Text.Trim();
            if (begin.Length == 0)
            {
                this._entry.Begin = null;
            }
            else if (DateTime.TryParseExact(begin, new[] { "H:mm", "HH:mm" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time))
            {
                this._entry.Begin = time.ToString("HH:mm");
            }
            else
            {
                this.errorProvider.SetError(this.tbBegin, "Der Beginn muss als Uhrzeit (hh:mm) angegeben werden.");
                error = true;
            }

            this._entry.Date = this.dtpDate.Checked ? this.dtpDate.Value.Date : new DateTime(2006, 1, 1, 11, 11, 11);
            this._entry.Break = (int)this.nudBreak.Value;
            this._entry.Stands = (int)this.nudStands.Value;
            this._entry.UsedStands = (int)this.nudUsedStands.Value;
            this._entry.Electronic = this.cbElectronic.Checked;

            if (this._entry.UsedStands > this._entry.Stands)
            {
                this.errorProvider.SetError(this.nudUsedStands, "Es können nicht mehr Stände belegt werden, als vorhanden sind.");
                error = true;
            }

            string manual = this.tbManualStands.Text.Trim();
            if (manual.Length > 0 && (!this._entry.CheckManualStands(manual) || this._entry.GetMaxStand(manual) > this._entry.Stands))
            {
                this.errorProvider.SetError(this.tbManualStands, "Die Stände sind als Liste wie \"1-4, 7\" innerhalb der vorhandenen Stände anzugeben.");
                error = true;
            }
            this._entry.ManualStandsText = manual;

            string location = this.cbLocation.SelectedItem as string;
            this._entry.Location = string.IsNullOrEmpty(location) ? null : location;
            this._entry.LocationID = this._entry.Location == null ? -1 : DB_Locations.GetLocationID(this._entry.Location);

            if (!this.SecondRun)
            {
                var after = new List<int>();
                for (int i = 0; i < this.clbContests.Items.Count; i++)
                {
                    if (this.clbContests.GetItemChecked(i))
                    {
                        after.Add(this._possibleContests[i]);
                    }
                }
                this._entry.AfterEditContests = after;
            }
            else if (this._entry.AfterEditContests == null)
            {
                this._entry.AfterEditContests = new List<int>();
            }

            this.Locked_Commit_Process = error;
        }
    }
}
