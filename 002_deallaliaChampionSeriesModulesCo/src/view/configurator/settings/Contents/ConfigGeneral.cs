/*
 * Shows the general championship options as label/control rows and mirrors each option in a
 * private field that holds the value last read or written. LoadSettings fills the fields and
 * controls once. Championship options come from DBAccess.Settings and the two backup options from
 * SettingsContext.Instance.Settings; later calls do nothing, so switching categories keeps unsaved
 * edits. SaveSettings compares each control with its field. Only for values that differ does it
 * update the field, write the matching store and report the change through
 * CSProperties.PropertyChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using SettingsContext = de.allalia.ChampionSeries.Modules.Settings.ModuleContext;
using Names = de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.Settings.Names;
using DefaultValues = de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.Settings.DefaultValues;
using StarterDeletionOption = de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.DB.StarterDeletionOption;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings.Contents
{
    /// <summary>
    /// Allgemeine Einstellungen (CS_SETTINGS der Meisterschaft, Sicherung in der
    /// Einstellungs-Datenbank). Jede geänderte Einstellung wird beim Speichern über
    /// CSProperties an die angemeldeten Panels gemeldet.
    /// </summary>
    public class ConfigGeneral : UserControl, ISettingsContentPanel
    {
        /// <summary>
        /// One control per option; each has a value field of the same name below.
        /// </summary>
        private readonly CheckBox cbRestoreDiscipline;
        private readonly CheckBox cbTeamsNzqManual;
        private readonly ComboBox cbStarterDeletion;
        private readonly CheckBox cbRecordListCheck;
        private readonly TextBox tbDoppelstartTime;
        private readonly CheckBox cbDoppelstartAutoCheck;
        private readonly CheckBox cbAutoBackup;
        private readonly NumericUpDown nudAutoBackupCount;

        /// <summary>
        /// Values as last loaded or saved. SaveSettings detects changes by comparing the controls
        /// against these, not against the stores.
        /// </summary>
        private bool restoreDiscipline;
        private bool teamsNzqManual;
        private StarterDeletionOption starterDeletion;
        private bool recordListCheck;
        private string doppelstartTime;
        private bool doppelstartAutoCheck;
        private bool autoBackup;
        private int autoBackupCount;
        /// <summary>
        /// Set at the end of LoadSettings. It blocks a second load and makes SaveSettings a no-op
        /// before the first load.
        /// </summary>
        private bool values_loaded;

        public ConfigGeneral()
        {
            this.cbRestoreDiscipline = new CheckBox { Name = "cbRestoreDiscipline", AutoSize = true, Text = "Gewählte Disziplin beim Schrittwechsel beibehalten" };
            this.cbTeamsNzqManual = new CheckBox { Name = "cbTeamsNzqManual", AutoSize = true, Text = "Nicht zur Qualifikation (Mannschaften) manuell setzen" };
            this.cbStarterDeletion = new ComboBox { Name = "cbStarterDeletion", Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
            // The item index is cast directly to and from StarterDeletionOption, so item i stands
            // for the option with numeric value i.
            this.cbStarterDeletion.Items.AddRange(new object[] { "Nachfragen", "Keine Aktion", "Platzhalter in den Startplan einfügen" });
            this.cbRecordListCheck = new CheckBox { Name = "cbRecordListCheck", AutoSize = true, Text = "Ergebnisse mit der Rekordliste prüfen" };
            this.tbDoppelstartTime = new TextBox { Name = "tbDoppelstartTime", Width = 60 };
            this.cbDoppelstartAutoCheck = new CheckBox { Name = "cbDoppelstartAutoCheck", AutoSize = true, Text = "Doppelstarts automatisch prüfen" };
            this.cbAutoBackup = new CheckBox { Name = "cbAutoBackup", AutoSize = true, Text = "Beim Öffnen automatisch sichern" };
            // LoadSettings clamps the stored count into 0..99, because assigning a
            // NumericUpDown.Value outside Minimum..Maximum throws.
            this.nudAutoBackupCount = new NumericUpDown { Name = "nudAutoBackupCount", Width = 60, Minimum = 0, Maximum = 99 };

            // With two columns, each AddRow call fills one row: the label in column 0 and the
            // control in column 1.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            // Checkbox rows get an empty label so the checkbox still lands in the second column.
            AddRow(table, "", this.cbRestoreDiscipline);
            AddRow(table, "", this.cbTeamsNzqManual);
            AddRow(table, "Starter löschen:", this.cbStarterDeletion);
            AddRow(table, "", this.cbRecordListCheck);
            AddRow(table, "Mindestabstand Doppelstart (hh:mm):", this.tbDoppelstartTime);
            AddRow(table, "", this.cbDoppelstartAutoCheck);
            AddRow(table, "", this.cbAutoBackup);
            AddRow(table, "Anzahl Sicherungen:", this.nudAutoBackupCount);
            this.Controls.Add(table);
        }

        private static void AddRow(TableLayoutPanel table, string text, Control control)
        {
            // The label is added before the control, which is what places it in the left column.
            table.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 7, 8, 3) });
            table.Controls.Add(control);
        }

        public string GetCategory()
        {
            return "Allgemein";
        }

        public void LoadSettings()
        {
            // Returning here on later selections leaves whatever the user has already changed in
            // the controls untouched.
            if (this.values_loaded) return;

            this.restoreDiscipline = DBAccess.Settings.GetBoolean(Names.RESTORE_DISCIPLINE_OR_CONTEST, DefaultValues.RESTORE_DISCIPLINE_OR_CONTEST);
            this.teamsNzqManual = DBAccess.Settings.GetBoolean(Names.TEAMS_NZQ_MANUAL, false);
            // The stored int is cast back without checking, so any number becomes an enum value;
            // the index clamp below deals with it.
            this.starterDeletion = (StarterDeletionOption)DBAccess.Settings.GetInt(Names.STARTER_DEL_OPTION, (int)DefaultValues.STARTER_DEL_OPTION);
            this.recordListCheck = DBAccess.Settings.GetBoolean(Names.RECORD_LIST_CHECK, DefaultValues.RECORD_LIST_CHECK);
            this.doppelstartTime = DBAccess.Settings.GetString(Names.DOPPELSTART_TIME, DefaultValues.DOPPELSTART_TIME);
            this.doppelstartAutoCheck = DBAccess.Settings.GetBoolean(Names.DOPPELSTART_AUTO_CHECK, DefaultValues.DOPPELSTART_AUTO_CHECK);
            // The two backup options use a different store from the championship options above,
            // and SaveSettings writes them back there.
            this.autoBackup = SettingsContext.Instance.Settings.GetBoolean(Names.AUTO_BACKUP_ENABLED, DefaultValues.AUTO_BACKUP_ENABLED);
            this.autoBackupCount = SettingsContext.Instance.Settings.GetInt(Names.AUTO_BACKUP_COUNT, DefaultValues.AUTO_BACKUP_COUNT);

            this.cbRestoreDiscipline.Checked = this.restoreDiscipline;
            this.cbTeamsNzqManual.Checked = this.teamsNzqManual;
            // Clamped to 0..2, the three item indexes. For example, a stored 5 selects item 2 and
            // a stored -1 selects item 0. The field keeps the unclamped value, so the next
            // SaveSettings sees 2 != 5 and writes 2.
            this.cbStarterDeletion.SelectedIndex = Math.Max(0, Math.Min(2, (int)this.starterDeletion));
            this.cbRecordListCheck.Checked = this.recordListCheck;
            this.tbDoppelstartTime.Text = this.doppelstartTime;
            this.cbDoppelstartAutoCheck.Checked = this.doppelstartAutoCheck;
            this.cbAutoBackup.Checked = this.autoBackup;
            // Same pattern as the deletion option: a stored 150 shows 99 while the field keeps
            // 150, so saving writes 99 and reports it.
            this.nudAutoBackupCount.Value = Math.Max(0, Math.Min(99, this.autoBackupCount));
            this.values_loaded = true;
        }

        /// <summary>
        /// Schreibt die geänderten Einstellungen und meldet sie. Ein Mindestabstand, der keine
        /// Uhrzeit (hh:mm) ist, wird nicht übernommen.
        /// </summary>
        public void SaveSettings()
        {
            // Without a load, the fields hold defaults (false, 0, null). Comparing the controls
            // against them would write those values over the stored settings.
            if (!this.values_loaded) return;

            // Each block updates the field first, then writes the store, then raises
            // PropertyChanged. Because the field now matches, a second save without edits writes
            // nothing.
            if (this.cbRestoreDiscipline.Checked != this.restoreDiscipline)
            {
                this.restoreDiscipline = this.cbRestoreDiscipline.Checked;
                DBAccess.Settings.SetBoolean(Names.RESTORE_DISCIPLINE_OR_CONTEST, this.restoreDiscipline);
                CSProperties.PropertyChanged(CSProperties.Property.RESTORE_DISCIPLINE, this.restoreDiscipline);
            }
            if (this.cbTeamsNzqManual.Checked != this.teamsNzqManual)
            {
                this.teamsNzqManual = this.cbTeamsNzqManual.Checked;
                DBAccess.Settings.SetBoolean(Names.TEAMS_NZQ_MANUAL, this.teamsNzqManual);
                CSProperties.PropertyChanged(CSProperties.Property.TEAMS_NZQ_MANUAL, this.teamsNzqManual);
            }
            // After LoadSettings, the DropDownList always has an index in 0..2, so this cast
            // yields a value the list can show again.
            StarterDeletionOption deletion = (StarterDeletionOption)this.cbStarterDeletion.SelectedIndex;
            if (deletion != this.starterDeletion)
            {
                this.starterDeletion = deletion;
                DBAccess.Settings.SetInt(Names.STARTER_DEL_OPTION, (int)deletion);
                CSProperties.PropertyChanged(CSProperties.Property.STARTER_DELETION_ACTION, deletion);
            }
            if (this.cbRecordListCheck.Checked != this.recordListCheck)
            {
                this.recordListCheck = this.cbRecordListCheck.Checked;
                DBAccess.Settings.SetBoolean(Names.RECORD_LIST_CHECK, this.recordListCheck);
                CSProperties.PropertyChanged(CSProperties.Property.RECORD_LIST_CHECK, this.recordListCheck);
            }
            // Trimming makes " 01:30 " equal to a stored "01:30". Text that TimeSpan.TryParse
            // rejects, such as "abc" or an empty box, is not saved: the field keeps the old value
            // and the box keeps the rejected text.
            string time = this.tbDoppelstartTime.Text.Trim();
            if (time != this.doppelstartTime && TimeSpan.TryParse(time, out TimeSpan _))
            {
                this.doppelstartTime = time;
                DBAccess.Settings.SetString(Names.DOPPELSTART_TIME, time);
                CSProperties.PropertyChanged(CSProperties.Property.DOPPELSTART_TIME, time);
            }
            if (this.cbDoppelstartAutoCheck.Checked != this.doppelstartAutoCheck)
            {
                this.doppelstartAutoCheck = this.cbDoppelstartAutoCheck.Checked;
                DBAccess.Settings.SetBoolean(Names.DOPPELSTART_AUTO_CHECK, this.doppelstartAutoCheck);
                CSProperties.PropertyChanged(CSProperties.Property.DOPPELSTART_AUTO_CHECK, this.doppelstartAutoCheck);
            }
            if (this.cbAutoBackup.Checked != this.autoBackup)
            {
                this.autoBackup = this.cbAutoBackup.Checked;
                // The backup options are written to the SettingsContext store they were read from,
                // not to DBAccess.Settings.
                SettingsContext.Instance.Settings.SetBoolean(Names.AUTO_BACKUP_ENABLED, this.autoBackup);
                CSProperties.PropertyChanged(CSProperties.Property.AUTO_BACKUP_ENABLED, this.autoBackup);
            }
            // Value is a decimal; it is cast to int both for the comparison and for storage.
            if ((int)this.nudAutoBackupCount.Value != this.autoBackupCount)
            {
                this.autoBackupCount = (int)this.nudAutoBackupCount.Value;
                SettingsContext.Instance.Settings.SetInt(Names.AUTO_BACKUP_COUNT, this.autoBackupCount);
                CSProperties.PropertyChanged(CSProperties.Property.AUTO_BACKUP_COUNT, this.autoBackupCount);
            }
        }
    }
}
