/*
 * Edits the general championship values stored in the settings under the listed keys, and is
 * driven through IPanelDescriptor. Init reads the settings into the controls, falling back to the
 * project title, and sets the preloaded flag. DoSave writes the values back only once that flag is
 * set, and collects its messages in one ErrorObject instead of stopping at the first problem. A
 * changed title is also passed on to the project and, while the configurator is open, to its
 * window caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.IO.err;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_0_Commons
{
    /// <summary>
    /// Schritt 0 "Allgemeines": die allgemeinen Angaben der Meisterschaft, die andere Teile lesen
    /// (CS_SETTINGS CS_Title, leader, Meisterschaftstyp, stNo_Single, stNo_Teams, WID_Separator,
    /// VMPreresult).
    /// Gespeichert wird in DoSave; der Titel geht auch in die Meisterschaftsliste und den
    /// Fenstertitel.
    /// </summary>
    public class CommonInfoPanel : UserControl, IPanelDescriptor
    {
        /// <summary>
        /// Setting keys shared by Init and DoSave.
        /// </summary>
        public const string TITLE = "CS_Title";
        public const string LEADER = "leader";
        public const string TYPE = "Meisterschaftstyp";
        public const string STNO_SINGLE = "stNo_Single";
        public const string STNO_TEAMS = "stNo_Teams";
        public const string WID_SEPARATOR = "WID_Separator";
        public const string VM_PRERESULT = "VMPreresult";

        private readonly TextBox tbTitle;
        private readonly TextBox tbLeader;
        private readonly ComboBox cbType;
        private readonly NumericUpDown nudStNoSingle;
        private readonly NumericUpDown nudStNoTeams;
        private readonly TextBox tbWidSeparator;
        private readonly TextBox tbVMPreresult;
        /// <summary>
        /// Set by Preload or Init. While it is false, DoSave writes nothing and reports no error.
        /// </summary>
        private bool preloaded;

        public CommonInfoPanel()
        {
            this.tbTitle = new TextBox { Name = "tbTitle", Width = 360 };
            this.tbLeader = new TextBox { Name = "tbLeader", Width = 360 };
            this.cbType = new ComboBox { Name = "cbType", Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            // The items are plain strings, which Init selects by value and DoSave writes back as
            // they are.
            this.cbType.Items.AddRange(new object[] { "Meisterschaft", "Turnier" });
            // The range is 0 to 999999. Init clamps stored values into it, because setting Value
            // outside Minimum and Maximum throws.
            this.nudStNoSingle = new NumericUpDown { Name = "nudStNoSingle", Width = 100, Minimum = 0, Maximum = 999999 };
            this.nudStNoTeams = new NumericUpDown { Name = "nudStNoTeams", Width = 100, Minimum = 0, Maximum = 999999 };
            this.tbWidSeparator = new TextBox { Name = "tbWidSeparator", Width = 40, MaxLength = 3 };
            this.tbVMPreresult = new TextBox { Name = "tbVMPreresult", Width = 80 };

            TableLayoutPanel table = new TableLayoutPanel
            {
                Dock = DockStyle.Top,
                AutoSize = true,
                ColumnCount = 2,
                Padding = new Padding(12)
            };
            this.AddRow(table, "Titel der Meisterschaft:", this.tbTitle);
            this.AddRow(table, "Leitung:", this.tbLeader);
            this.AddRow(table, "Art der Veranstaltung:", this.cbType);
            this.AddRow(table, "Erste Startnummer Einzel:", this.nudStNoSingle);
            this.AddRow(table, "Erste Startnummer Mannschaft:", this.nudStNoTeams);
            this.AddRow(table, "Trennzeichen der Wettbewerbs-ID:", this.tbWidSeparator);
            this.AddRow(table, "Vorgabe für das Vorergebnis:", this.tbVMPreresult);

            Label lHeader = new Label
            {
                Dock = DockStyle.Top,
                Height = 36,
                Text = "Allgemeine Angaben",
                Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(12, 0, 0, 0)
            };
            // Both controls are docked at the top; the header, added later, is docked first and so
            // appears above the table.
            this.Controls.Add(table);
            this.Controls.Add(lHeader);
            this.BackColor = Color.White;
            this.Name = "CommonInfoPanel";
        }

        private void AddRow(TableLayoutPanel table, string text, Control control)
        {
            // Labels and controls fill the two-column table in turn, so each call adds one row.
            table.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 8, 12, 3) });
            table.Controls.Add(control);
        }

        #region IPanelDescriptor

        public bool IsPreloaded()
        {
            return this.preloaded;
        }

        public void Preload()
        {
            // Only sets the flag; the controls are filled by Init.
            this.preloaded = true;
        }

        /// <summary> Liest die Angaben aus der Meisterschaft. </summary>
        public void Init()
        {
            string title = DBAccess.Settings.GetString(TITLE, "");
            // An empty stored title falls back to the title of the open project, when there is
            // one.
            if (string.IsNullOrEmpty(title) && ChampionshipControl.Instance != null && ChampionshipControl.Instance.ProjectInfo != null)
            {
                title = ChampionshipControl.Instance.ProjectInfo.Title;
            }
            this.tbTitle.Text = title;
            this.tbLeader.Text = DBAccess.Settings.GetString(LEADER, "");
            this.cbType.SelectedItem = DBAccess.Settings.GetString(TYPE, "Meisterschaft");
            // A stored type that matches neither item leaves no selection, so the first item is
            // chosen.
            if (this.cbType.SelectedIndex < 0)
            {
                this.cbType.SelectedIndex = 0;
            }
            // E.g. a stored −5 becomes 0 and 1234567 becomes 999999.
            this.nudStNoSingle.Value = Math.Max(0, Math.Min(this.nudStNoSingle.Maximum, DBAccess.Settings.GetInt(STNO_SINGLE, 0)));
            this.nudStNoTeams.Value = Math.Max(0, Math.Min(this.nudStNoTeams.Maximum, DBAccess.Settings.GetInt(STNO_TEAMS, 0)));
            this.tbWidSeparator.Text = DBAccess.Settings.GetString(WID_SEPARATOR, "");
            // With no stored value, the field shows 0.
            this.tbVMPreresult.Text = DBAccess.Settings.GetString(VM_PRERESULT, "0");
            this.preloaded = true;
        }

        /// <summary>
        /// Schreibt die Angaben. Ein leerer Titel wird nicht übernommen und als Fehler gemeldet;
        /// die übrigen Angaben werden trotzdem gespeichert.
        /// </summary>
        public ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit)
        {
            if (!this.preloaded)
            {
                // null tells the caller there is no error.
                return null;
            }

            List<string> errors = new List<string>();
            string title = this.tbTitle.Text.Trim();
            // The title is checked after trimming, so a title of only spaces counts as empty. An
            // empty title stays out of the settings, but the other fields below are still written.
            if (title.Length == 0)
            {
                errors.Add("Der Titel der Meisterschaft darf nicht leer sein.");
            }
            else if (title != DBAccess.Settings.GetString(TITLE, ""))
            {
                // Only a title that differs from the stored one is written, and only then is the
                // project title compared and updated.
                DBAccess.Settings.SetString(TITLE, title);
                if (ChampionshipControl.Instance != null && ChampionshipControl.Instance.ProjectInfo != null
                    && ChampionshipControl.Instance.ProjectInfo.Title != title)
                {
                    ModuleContext.Instance.ProjectControl.EditProjectTitle(this.FindForm(), ChampionshipControl.Instance.ProjectInfo, title, false);
                    if (ChampionshipControl.IsOpened)
                    {
                        // The configurator window caption follows the title only while the
                        // configurator is open.
                        ChampionshipControl.Configurator.Text = title;
                    }
                }
            }

            DBAccess.Settings.SetString(LEADER, this.tbLeader.Text.Trim());
            // Falls back to the first type when nothing is selected.
            DBAccess.Settings.SetString(TYPE, this.cbType.SelectedItem as string ?? "Meisterschaft");
            DBAccess.Settings.SetInt(STNO_SINGLE, (int)this.nudStNoSingle.Value);
            DBAccess.Settings.SetInt(STNO_TEAMS, (int)this.nudStNoTeams.Value);
            DBAccess.Settings.SetString(WID_SEPARATOR, this.tbWidSeparator.Text);
            string preresult = this.tbVMPreresult.Text.Trim();
            // The comma is replaced only for the check, so "1,5" passes as 1.5 but is stored as
            // typed. A text such as "abc" adds a message and keeps the old value. "1.234,5"
            // becomes "1.234.5" and fails.
            if (decimal.TryParse(preresult.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal _))
            {
                DBAccess.Settings.SetString(VM_PRERESULT, preresult);
            }
            else
            {
                errors.Add("Die Vorgabe für das Vorergebnis muss eine Zahl sein.");
            }

            // Messages come only from the title and preresult checks; with none, the result is
            // null.
            return errors.Count > 0 ? new ErrorObject { Source = "Allgemeines", ErrorMessages = errors } : null;
        }

        public string GetHelpURL()
        {
            return "st0.csht";
        }

        public void DiszChanged(List<int> visitedDisc)
        {
            // Die allgemeinen Angaben hängen von keiner Disziplin ab.
        }

        public void SetFocus()
        {
            this.tbTitle.Focus();
        }

        public void PlanRefresh()
        {
            // Kein Plan in diesem Schritt.
        }

        #endregion
    }
}
