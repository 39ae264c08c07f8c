/*
 * Imports master data ("Stammdaten") chosen in a StadaReadDialog into the championship database,
 * and later compares a fresh read with the stored members so the user can apply selected changes.
 * Both flows follow the same path: a modal dialog on the UI thread, a WaitingForm embedded in the
 * host form, then a BackgroundWorker. Its DoWork method fills instance fields (errorMessages,
 * personChangeList), and its RunWorkerCompleted handler reads them afterwards. StammdataDialog is
 * kept as a field because the worker methods still read its ClubList and PersonList after
 * ShowDialog has returned. Archiving on the shared DB connection is switched off during the bulk
 * writes and switched back on afterwards.
 */
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;
using de.allalia.Framework.Licence;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries;
using de.allalia.Libraries.StaDaX.data;
using de.allalia.Libraries.StaDaX.view;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.stammdata
{
    class StammdataHandler
    {
        private StadaReadDialog StammdataDialog { get; set; }
        private WaitingForm WaitingForm { get; set; }
        /// <summary>
        /// Filled on the worker thread by InsertStammdataWorker and read by
        /// InsertStammdataCompleted, which BackgroundWorker raises only after DoWork has returned.
        /// </summary>
        List<string> errorMessages = new List<string>();

        public StammdataHandler()
        {

        }
        /// <summary>
        /// Only an OK or Yes result starts the import; any other result leaves the database
        /// untouched. The worker runs asynchronously, so this method returns while insertion is
        /// still running, and the outcome is reported later by InsertStammdataCompleted.
        /// </summary>
        public void ReadStada()
        {
            StammdataDialog = new StadaReadDialog(ClassSetControl.AllClasses, false);
            StammdataDialog.ApplicationContext = StadaReadDialog.ApplicationContexts.ChampionShot;
            StammdataDialog.ShowDialog(ModuleContext.Instance.Host.Form);
            if (StammdataDialog.DialogResult == DialogResult.OK || StammdataDialog.DialogResult == DialogResult.Yes)
            {
                // TopLevel = false lets the waiting form be parented into the host form and fill
                // it maximized, instead of opening as a separate window.
                WaitingForm = new WaitingForm { TopLevel = false, Parent = ModuleContext.Instance.Host.Form, WindowState = FormWindowState.Maximized };
                WaitingForm.Show("Stammdaten werden gespeichert");
                // Refresh paints the form at once, before the worker starts.
                WaitingForm.Refresh();
                BackgroundWorker backgroundworker = new BackgroundWorker { WorkerSupportsCancellation = true };
                backgroundworker.DoWork += InsertStammdataWorker;
                backgroundworker.RunWorkerCompleted += InsertStammdataCompleted;
                if (!backgroundworker.IsBusy)
                {
                    backgroundworker.RunWorkerAsync();
                }
                ChampionshipControl.Configurator.BringToFront();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Failures while inserting clubs are not caught here, so they
        /// end DoWork and reach the completion handler as e.Error. Failures for a person are caught
        /// one at a time and collected in errorMessages, so the remaining persons are still
        /// processed.
        /// </summary>
        private void InsertStammdataWorker(object sender, DoWorkEventArgs e)
        {
            // deactivate archiving for insertion of persons and clubs to keep a record of the original data of the shootfest ("stammdaten") in the archive 
            DBAccess.Connection.Archiving = false;
            // The finally block restores archiving even when an insert throws.
            try
            {
                // Reset on each run so messages from an earlier import are not reported again.
                errorMessages = new List<string>();

                bool sortTmpIsFilled = false;
                // If the sorting check throws, the error is logged and the clubs are inserted with
                // sortTmpIsFilled left false.
                try
                {
                    sortTmpIsFilled = DB_Sorting.IsSortingTmpFilled();
                }
                catch (Exception ex)
                {
                    Err.WriteLine("CommonInfoPanel.InsertStammdata", ex.Message);
                }

                foreach (Club club in StammdataDialog.ClubList)
                {
                    // A VID shorter than five characters gets one leading zero before the licence
                    // check, e.g. 1234 becomes "01234"; the club object itself is passed to
                    // InsertClub unchanged.
                    string vid = club.VID.ToString();
                    if (vid.Length < 5)
                    {
                        vid = "0" + vid;
                    }
                    // Clubs whose padded VID is not a licensed member are skipped without a
                    // message.
                    if (LicenceHost.CurrentLicence.IsLicensedMember(vid))
                    {
                        DB_Clubs.InsertClub(club, sortTmpIsFilled);
                    }
                }

                foreach (Person person in StammdataDialog.PersonList)
                {
                    try
                    {
                        // Every membership whose WKP is licensed causes the age class code to be
                        // computed from birth date and sex, followed by InsertMember for the
                        // person.
                        foreach (Membership membership in person.Memberships)
                        {
                            if (LicenceHost.CurrentLicence.IsLicensedMember(membership.WKP))
                            {
                                person.ClassCodeByBirth = ClassSetControl.DefaultSet.GetClassByAge(person.Birthdate, person.Sex).Code;
                                DB_Members.InsertMember(person);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the class lookup or the insert lands here. The
                        // message ends with a newline, so the completion handler can concatenate
                        // messages directly.
                        errorMessages.Add("Fehler beim Einlesen des Mitglieds " + person.Fullname + " (CS_8272 AK- oder DB-Fehler)" + Environment.NewLine);
                    }
                }

                // Runs once after all persons, still inside the try, so archiving is still off.
                DB_Members.CleanupZusatzRe();
            }
            finally
            {
                // activate archiving after insertion of persons and clubs
                DBAccess.Connection.Archiving = true;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. With more than three collected errors, only the
        /// first three are shown plus a count; e.g. five errors give messages one to three followed
        /// by " - 2 weitere Fehler...". With one to three errors, each message gets a "- " prefix.
        /// An exception from the worker takes precedence over the collected messages.
        /// </summary>
        private void InsertStammdataCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string logMessages = "";
            if (errorMessages.Count > 3)
            {
                logMessages = errorMessages[0] + errorMessages[1] + errorMessages[2] + " - " + (errorMessages.Count - 3).ToString() + " weitere Fehler...";
            }
            else
            {
                foreach (string s in errorMessages)
                {
                    logMessages += "- " + s;
                }
            }
            if (e.Error != null)
            {
                ModuleContext.Instance.MessageBoxes.LogWarning("StaDaX", "Fehler beim Einlesen der Stammdaten: " + e.Error.Message);
            }
            else if (logMessages.Length > 0)
            {
                ModuleContext.Instance.MessageBoxes.LogWarning("StaDaX", "Die Stammdaten wurden eingelesen." + Environment.NewLine + logMessages);
            }
            else
            {
                ModuleContext.Instance.MessageBoxes.LogInfo("StaDaX", "Die Stammdaten wurden eingelesen.");
            }
            // Closes the waiting form and re-enables the master data options in every outcome.
            WaitingForm.Finish();
            ChampionshipControl.Configurator.EnableStammdataOptions(true);
        }

        #region Sync Stammdata

        /// <summary>
        /// Counter for the progress text; only Backgroundworker_ProgressChanged changes it, adding
        /// 100 per report.
        /// </summary>
        int comparesDone = 0;
        /// <summary>
        /// Built by CompareStammdataWorker and consumed by CompareStammdataWorkerCompleted.
        /// </summary>
        List<PersonChange> personChangeList;

        /// <summary>
        /// Refuses to run before any master data has been entered, and asks for a backup first. The
        /// waiting form is shown before the dialog result is checked, and it is closed right away
        /// when the dialog is cancelled.
        /// </summary>
        public void CompareStada()
        {
            if (!DB_Members.IsStammDataEntered())
            {
                ModuleContext.Instance.MessageBoxes.ShowAlert(ModuleContext.Instance.Host.Form, "Es wurden noch keine Stammdaten eingelesen. Lesen Sie zuerst die Stammdaten in Schritt Allgemein ein.");
                return;
            }
            ModuleContext.Instance.MessageBoxes.ShowWarning(ModuleContext.Instance.Host.Form, "Es wird dringend empfohlen, vor dem Aktualisieren der Stammdaten eine Kopie oder Export der Meisterschaft als Sicherung anzulegen!");

            StammdataDialog = new StadaReadDialog(ClassSetControl.AllClasses, true);
            StammdataDialog.ApplicationContext = StadaReadDialog.ApplicationContexts.ChampionShot;
            StammdataDialog.Icon = Icon.FromHandle(Resources.vista_person.GetHicon());
            StammdataDialog.ShowDialog(ModuleContext.Instance.Host.Form);

            WaitingForm = new WaitingForm { TopLevel = false, Parent = ModuleContext.Instance.Host.Form, WindowState = FormWindowState.Maximized };
            // PersonList?.Count yields null when no list is set, and null concatenates as an empty
            // string instead of throwing.
            WaitingForm.Show("Stammdaten werden überprüft (" + comparesDone.ToString("N0") + "/" + StammdataDialog.PersonList?.Count.ToString("N0") + ")");
            WaitingForm.Refresh();

            if (StammdataDialog.DialogResult == DialogResult.OK || StammdataDialog.DialogResult == DialogResult.Yes)
            {
                BackgroundWorker backgroundworker = new BackgroundWorker { WorkerSupportsCancellation = true, WorkerReportsProgress = true };
                backgroundworker.DoWork += CompareStammdataWorker;
                backgroundworker.RunWorkerCompleted += CompareStammdataWorkerCompleted;
                backgroundworker.ProgressChanged += Backgroundworker_ProgressChanged;
                if (!backgroundworker.IsBusy)
                {
                    backgroundworker.RunWorkerAsync();
                }
            }
            else
            {
                WaitingForm.Finish();
            }
            ChampionshipControl.Configurator.BringToFront();

        }

        /// <summary>
        /// Raised on the UI thread once per 100 persons. With 250 persons, reports come at persons
        /// 100 and 200, so the text reaches "200/250"; the final partial block is not counted.
        /// </summary>
        private void Backgroundworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            comparesDone += 100;
            WaitingForm.SetStatusText("Stammdaten werden überprüft (" + comparesDone.ToString("N0") + "/" + StammdataDialog.PersonList.Count.ToString("N0") + ")");
        }

        /// <summary>
        /// Runs on the worker thread and gathers the changes between every person from the dialog
        /// and the database. Progress is reported with a percentage of 0 because the handler only
        /// counts the events.
        /// </summary>
        private void CompareStammdataWorker(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            personChangeList = new List<PersonChange>();
            // The maxId passed to ComparePerson starts at 1000. After each person it becomes 1000
            // plus the number of changes gathered so far; e.g. if the first person yields three
            // changes, the second call gets 1003.
            int maxId = 1000;
            int count = 0;

            // The elapsed seconds are written to Out for timing only.
            DateTime time1 = DateTime.Now;
            foreach (Person person in StammdataDialog.PersonList)
            {
                if ((++count) % 100 == 0)
                {
                    worker.ReportProgress(0);
                }
                personChangeList.AddRange(DB_Members.ComparePerson(maxId, person));
                maxId = 1000 + personChangeList.Count;
            }
            TimeSpan time2 = DateTime.Now - time1;
            Out.WriteLine("Stada-Update-Time1: " + time2.TotalSeconds.ToString());
        }

        /// <summary>
        /// Runs on the UI thread. With no changes it only shows an information box. Otherwise it
        /// shows the overview dialog, applies the confirmed changes and offers to save a protocol.
        /// </summary>
        private void CompareStammdataWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (WaitingForm != null)
                WaitingForm.Finish();
            ChampionshipControl.Configurator.BringToFront();
            if (personChangeList.Count == 0)
            {
                MessageBox.Show("Es konnten keine Änderungen gefunden werden.",
                    "Keine Änderungen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // sqlcommands ausführen
                bool error = false;
                List<PersonChange> savedList = new List<PersonChange>();
                // The overview dialog works on the change list. Only after OK are entries with
                // both Commit and IsChangeable executed; the rest get a "KEINE ÜBERNAHME" prefix,
                // chosen by IsChangeable.
                StadaUpdateOverview updatePanel = new StadaUpdateOverview(personChangeList);
                if (updatePanel.ShowDialog() == DialogResult.OK)
                {
                    DateTime time1 = DateTime.Now;
                    DBAccess.Connection.Archiving = false;
                    savedList = updatePanel.personChangeList;
                    // Every change in the list gets an UpdateDBMessage, which later prefixes its
                    // protocol line.
                    foreach (var pc in savedList)
                    {
                        if (pc.Commit && pc.IsChangeable)
                        {
                            try
                            {
                                // Each SQL command of a change overwrites the message, so the last
                                // command executed decides it; an exception stops the remaining
                                // commands of that change.
                                foreach (string sqlCommand in pc.SqlCommands)
                                {
                                    // A command that affects no rows counts as an error unless its
                                    // text contains DELETE in any casing; in that case it is
                                    // recorded as saved.
                                    if (DBAccess.Connection.Execute(sqlCommand) > 0)
                                    {
                                        pc.UpdateDBMessage = "GESPEICHERT: ";
                                    }
                                    else if (!sqlCommand.ToUpper().Contains("DELETE"))
                                    {
                                        pc.UpdateDBMessage = "FEHLER BEIM SPEICHERN (Keine Datensätze aktualisiert): ";
                                        error = true;
                                    }
                                    else
                                    {
                                        pc.UpdateDBMessage = "GESPEICHERT: ";
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                pc.UpdateDBMessage = "FEHLER BEIM SPEICHERN (" + ex.Message + "): ";
                                error = true;
                            }
                        }
                        else if (pc.IsChangeable)
                        {
                            pc.UpdateDBMessage = "KEINE ÜBERNAHME: ";
                        }
                        else
                        {
                            pc.UpdateDBMessage = "KEINE ÜBERNAHME MÖGLICH: ";
                        }
                    }
                    // Archiving is re-enabled only after the loop; the catch inside each change
                    // keeps exceptions from skipping this line.
                    DBAccess.Connection.Archiving = true;
                    TimeSpan time2 = DateTime.Now - time1;
                    Out.WriteLine("Stada-Update-Time2: " + time2.TotalSeconds.ToString());

                    if (error)
                    {
                        MessageBox.Show(
                            "Es konnten nicht alle Änderungen gespeichert werden. Weitere Informationen sind im Protokoll verfügbar.",
                            "Fehler bei Übernahme", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                }

                // The protocol can be saved whether or not the overview was confirmed. After a
                // cancel, savedList is empty and only the header is written.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Title = "Protokoll speichern",
                    FileName = "Protokoll",
                    Filter = "Text-Dateien (*.txt)|*.txt"
                };
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fullpath = saveFileDialog.FileName;
                    if (File.Exists(fullpath))
                    {
                        File.Delete(fullpath);
                    }
                    StreamWriter writer = File.CreateText(fullpath);
                    writer.WriteLine("");
                    writer.WriteLine(" Protokoll Stammdaten-Aktualisierung, generiert am " + DateTime.Now.ToString("F"));
                    writer.WriteLine("");

                    foreach (var pc in savedList)
                    {
                        // Each line is the status prefix followed by the change's LogEntry.
                        writer.WriteLine("" + pc.UpdateDBMessage + pc.LogEntry);
                    }

                    writer.Flush();
                    writer.Close();
                    writer.Dispose();

                    // Opens the saved text file through Process.Start once the writer is closed.
                    Process.Start(fullpath);
                }
            }
            ChampionshipControl.Configurator.BringToFront();
        }
        #endregion
    }
}
