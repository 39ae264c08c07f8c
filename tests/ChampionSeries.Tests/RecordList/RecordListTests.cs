/*
 * Exercises the record list module end to end against a real record database file: the data
 * source's record checks and storage, the edit window's save and close prompts, and CSV import and
 * export. The constructor makes sure the start folder holds the shipped template database. Each
 * test instance uses a fresh licence, so HighValDataSource or ModuleContext works on its own data
 * file named after it. Private fields and handlers of the forms are reached by reflection, and a
 * polling timer answers the message boxes the forms raise, so no user input is needed.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.RecordList;
using de.allalia.ChampionSeries.Modules.RecordList.Control;
using de.allalia.ChampionSeries.Modules.RecordList.Data;
using de.allalia.ChampionSeries.Modules.RecordList.View;
using Xunit;

namespace ChampionSeries.Tests.RecordList
{
    /// <summary>
    /// The record list (005) on a record file copied from the shipped template (HighValueSource) to
    /// HighValueFile with the licence number inserted; a new licence number, so a new file, per test.
    /// </summary>
    public class RecordListTests : IDisposable
    {
        /// <summary>
        /// "T" plus the first 8 hex digits of a new GUID, e.g. "T3f9a0c12"; xUnit builds a new
        /// instance per test, so every test gets its own licence and data file.
        /// </summary>
        private readonly string licence = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Per-instance scratch folder for the CSV input and output files, removed again in
        /// Dispose.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "cs_records_" + Guid.NewGuid().ToString("N"));

        public RecordListTests()
        {
            // the start folder as shipped: templates\highval.db and the data folder beside config\
            string templates = Path.Combine(BehindChecks.StartFolder, "templates");
            // CreateDirectory does nothing when the folder exists, so running the constructor for
            // every test is harmless.
            Directory.CreateDirectory(templates);
            Directory.CreateDirectory(Path.Combine(BehindChecks.StartFolder, "data"));
            Directory.CreateDirectory(temp);
            // Copied only when absent, because File.Copy without overwrite throws if the target
            // exists; later tests reuse the first copy.
            if (!File.Exists(Path.Combine(templates, "highval.db")))
                File.Copy(Path.Combine(BehindChecks.Output, "templates", "highval.db"), Path.Combine(templates, "highval.db"));
        }

        public void Dispose()
        {
            // A scratch folder that cannot be deleted does not turn a finished test into a
            // failure; only IOException is swallowed.
            try { Directory.Delete(temp, true); } catch (IOException) { }
        }

        /// <summary>
        /// Contest, person, club and date stay fixed, so entries of one type compete with each
        /// other and only type and value vary; the GetRecord calls pass 0m and still get the stored
        /// best value back.
        /// </summary>
        private static RecordEntry Entry(RecordType type, decimal value) => new RecordEntry
        {
            RecordType = type, ContestCode = "1.10", ContestLabel = "Luftgewehr", ShotCount = 40, StartId = 7,
            StartName = "Anna Berg", ClubId = 3, ClubName = "SV Tell", HighDate = new DateTime(2026, 5, 9),
            HighValue = value, HighDetails = "", ChampionshipName = "KM 2026"
        };

        /// <summary>
        /// Reads a private instance field by name; an unknown name yields null from GetField and
        /// the call then throws, failing the test.
        /// </summary>
        private static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// Invokes a private event handler of the (sender, EventArgs) shape with a null sender; it
        /// runs synchronously on the test thread.
        /// </summary>
        private static void Call(object o, string name) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// The single-record entries are the first table of the form's private data set; changing
        /// its rows acts like an edit in the grid.
        /// </summary>
        private static DataTable SingleEntries(ListEdit form) =>
            ((DataSet)Field(form, "highValEntriesDataSet")).Tables[0];

        /// <summary>Answers every message box with the given button while it lives.</summary>
        private static Timer Answer(DialogResult answer)
        {
            // A WinForms Timer ticks through the UI thread's message loop, which keeps running
            // while a modal box is open, so the handler can reach the box.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Setting DialogResult on a modal form closes it and hands that result back to the
                // code that showed it.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) box.DialogResult = answer;
            };
            timer.Start();
            // Returned to a using block, whose Dispose stops the timer once the prompting call has
            // returned.
            return timer;
        }

        /// <summary>ListEdit from the module (GetView), shown, on the tab "Einzelrekorde verwalten".</summary>
        private static ListEdit OpenEditTab(ModuleContext module)
        {
            var form = (ListEdit)module.GetView();
            // Shown before the tab switch so the form and its controls exist as windows; index 1
            // is the second tab.
            form.Show();
            ((TabControl)form.Controls.Find("c1DockingTab", true)[0]).SelectedIndex = 1;
            return form;
        }

        /// <summary>
        /// Runs once per record type, so single and team records go through the same status rules.
        /// </summary>
        [Theory]
        [InlineData(RecordType.SingleRecord)]
        [InlineData(RecordType.TeamRecord)]
        public void CheckRecordReportsBetterValueAndAddValueStoresIt(RecordType type)
        {
            var source = new HighValDataSource(licence);
            source.Connect();
            // Connect leaves a data file named highval plus the licence in the data folder under
            // the start folder.
            Assert.True(File.Exists(Path.Combine(BehindChecks.StartFolder, "data", "highval" + licence + ".db")));
            // On an empty file any value is NEW_RECORD; after 380 is stored, 380 gives
            // SAME_AS_RECORD, 379.9 gives NO_RECORD and 381.5 gives RECORD.
            Assert.Equal(RecordStatus.NEW_RECORD, source.CheckRecord(Entry(type, 380m)));
            source.AddValue(Entry(type, 380m));
            Assert.Equal(RecordStatus.SAME_AS_RECORD, source.CheckRecord(Entry(type, 380m)));
            Assert.Equal(RecordStatus.NO_RECORD, source.CheckRecord(Entry(type, 379.9m)));
            Assert.Equal(RecordStatus.RECORD, source.CheckRecord(Entry(type, 381.5m)));
            source.AddValue(Entry(type, 381.5m));
            // After 380 and 381.5 are stored, the lookup returns the higher value with the name
            // and date of the entry.
            RecordEntry record = source.GetRecord(Entry(type, 0m));
            Assert.Equal(381.5m, record.HighValue);
            Assert.Equal("Anna Berg", record.StartName);
            Assert.Equal(new DateTime(2026, 5, 9), record.HighDate);
            // The connection is closed by hand, since the test opened it itself.
            source.Connection.Close();
        }

        [Fact]
        public void ListEditSavesAnEditedRecord()
        {
            var module = new ModuleContext(licence);
            // The stored entry is the only row, so Rows[0] in the grid table is that entry.
            module.DataSouce.AddValue(Entry(RecordType.SingleRecord, 380m));
            ListEdit form = OpenEditTab(module);
            SingleEntries(form).Rows[0]["high_value"] = 382.5;
            // Save raises a message box, answered OK; afterwards the database holds 382.5 and the
            // row state is Unchanged, so no edit remains pending.
            using (Answer(DialogResult.OK))
                ((Button)form.Controls.Find("btSaveSingleEntries", true)[0]).PerformClick();
            Assert.Equal(382.5m, module.DataSouce.GetRecord(Entry(RecordType.SingleRecord, 0m)).HighValue);
            Assert.Equal(DataRowState.Unchanged, SingleEntries(form).Rows[0].RowState);
            form.Dispose();
        }

        /// <summary>Closing with unsaved edits asks: Yes saves, No discards, Cancel keeps the window.</summary>
        [Theory]
        [InlineData(DialogResult.Yes, 390, true)]
        [InlineData(DialogResult.No, 380, true)]
        [InlineData(DialogResult.Cancel, 380, false)]
        public void CloseAsksAboutUnsavedEdits(DialogResult answer, int stored, bool closed)
        {
            var module = new ModuleContext(licence);
            module.DataSouce.AddValue(Entry(RecordType.SingleRecord, 380m));
            // Two entries, 380 and 370; raising the 380 row to 390 changes the best stored value
            // only if the edit is saved.
            module.DataSouce.AddValue(Entry(RecordType.SingleRecord, 370m));
            var form = (ListEdit)module.GetView();
            form.Show();
            // The row is picked by its value instead of its position, so the order the grid loads
            // them in does not matter.
            SingleEntries(form).Select("high_value = 380")[0]["high_value"] = 390;
            // Cancel keeps the form open; Yes and No let Close go through, which disposes a shown
            // modeless form, hence the IsDisposed check.
            using (Answer(answer))
                form.Close();
            Assert.Equal(closed, form.IsDisposed);
            // The int expectation converts to decimal for the comparison: 390 after Yes, 380 after
            // No or Cancel.
            Assert.Equal(stored, module.DataSouce.GetRecord(Entry(RecordType.SingleRecord, 0m)).HighValue);
            form.Dispose();
        }

        /// <summary>With one single and one team entry, both edited, Yes on closing saves both.</summary>
        [Fact]
        public void CloseSavesEditsOfOneSingleAndOneTeamEntry()
        {
            var module = new ModuleContext(licence);
            module.DataSouce.AddValue(Entry(RecordType.SingleRecord, 380m));
            // Team entries live in a second data set on the form, highValTeamEntriesDataSet,
            // edited separately below.
            module.DataSouce.AddValue(Entry(RecordType.TeamRecord, 1100m));
            var form = (ListEdit)module.GetView();
            form.Show();
            SingleEntries(form).Rows[0]["high_value"] = 390;
            ((DataSet)Field(form, "highValTeamEntriesDataSet")).Tables[0].Rows[0]["high_value"] = 1120;
            // A single Yes answer has to save both tables, checked by reading each type back.
            using (Answer(DialogResult.Yes))
                form.Close();
            Assert.Equal(390m, module.DataSouce.GetRecord(Entry(RecordType.SingleRecord, 0m)).HighValue);
            Assert.Equal(1120m, module.DataSouce.GetRecord(Entry(RecordType.TeamRecord, 0m)).HighValue);
            form.Dispose();
        }

        [Fact]
        public void CsvOfTwoRecordsImportsAndExportsWithSameValues()
        {
            string csv = Path.Combine(temp, "in.csv"), exported = Path.Combine(temp, "out.csv");
            // Eleven semicolon fields with decimal commas: code, name, date, details, shot count,
            // final flag, person, championship, value, final value, club; flag "0" exports as
            // False and "J" as True.
            File.WriteAllLines(csv, new[] {
                "1.10;Luftgewehr;09.05.2026;Serie 1;40;0;Anna Berg;KM 2026;381,5;0;SV Tell",
                "1.40;Luftpistole;10.05.2026;;60;J;Ben Kurz;KM 2026;570;98,2;SG Nord" });
            // The import writes into the single-record table of this edit form, which the export
            // then reads.
            ListEdit form = OpenEditTab(new ModuleContext(licence));
            var import = new ImportCSVForm(RecordType.SingleRecord, form);
            import.Show();
            ((OpenFileDialog)Field(import, "ofdImportFile")).FileName = csv;
            // The preview handler is invoked directly with the file name already set on the
            // private open dialog; the commit button then adds the previewed rows.
            Call(import, "ShowPreview");
            ((Button)import.Controls.Find("btCommit", true)[0]).PerformClick();
            import.Dispose();

            var export = new ExportCSVForm(RecordType.SingleRecord, form);
            ((SaveFileDialog)Field(export, "sfdExportFile")).FileName = exported;
            // DoExport ends with a message box, answered OK.
            using (Answer(DialogResult.OK))
                Call(export, "DoExport");
            export.Dispose();

            // grid columns: ID, contest_rule, contest_name, shot_count, start_id, start_name, high_date,
            // high_value, high_final_value, high_details, final, club_id, club_name, cs_name
            var lines = File.ReadAllLines(exported).Select(l => l.Split(';')).ToArray();
            // Two lines for two rows, so the export writes no header line.
            Assert.Equal(2, lines.Length);
            // Compared columns skip ID (0), start_id (4), high_date (6) and club_id (11); values
            // keep the decimal comma, e.g. "381,5".
            Assert.Equal(new[] { "1.10", "Luftgewehr", "40", "Anna Berg", "381,5", "0", "Serie 1", "False", "SV Tell", "KM 2026" },
                         new[] { 1, 2, 3, 5, 7, 8, 9, 10, 12, 13 }.Select(i => lines[0][i]));
            Assert.Equal(new[] { "1.40", "Luftpistole", "60", "Ben Kurz", "570", "98,2", "", "True", "SG Nord", "KM 2026" },
                         new[] { 1, 2, 3, 5, 7, 8, 9, 10, 12, 13 }.Select(i => lines[1][i]));
            // The date is parsed with the current culture, so the test does not depend on its
            // exact text format.
            Assert.Equal(new DateTime(2026, 5, 10), DateTime.Parse(lines[1][6]));
            form.Dispose();
        }

        [Fact]
        public void CsvLineWithWrongFieldCountIsReportedAndNotAdded()
        {
            string csv = Path.Combine(temp, "in.csv");
            // Ten fields instead of eleven, the final value is missing, so the line is rejected.
            const string bad = "1.40;Luftpistole;10.05.2026;;60;1;Ben Kurz;KM 2026;570;SG Nord";
            File.WriteAllLines(csv, new[] { "1.10;Luftgewehr;09.05.2026;;40;0;Anna Berg;KM 2026;381;0;SV Tell", bad });
            ListEdit form = OpenEditTab(new ModuleContext(licence));
            var import = new ImportCSVForm(RecordType.SingleRecord, form);
            import.Show();
            ((OpenFileDialog)Field(import, "ofdImportFile")).FileName = csv;
            Call(import, "ShowPreview");
            // The error grid is bound through a BindingSource to a DataTable; each row's "text"
            // holds the raw line plus the bracketed reason.
            var errors = (DataTable)((BindingSource)((C1.Win.C1TrueDBGrid.C1TrueDBGrid)Field(import, "tdbgErrors")).DataSource).DataSource;
            Assert.Equal(new[] { bad + " [Falsche Spaltenanzahl]" }, errors.Rows.Cast<DataRow>().Select(r => r["text"]));
            ((Button)import.Controls.Find("btCommit", true)[0]).PerformClick();
            import.Dispose();
            // After commit only the valid line has reached the entries table.
            Assert.Equal(new[] { "Anna Berg" }, SingleEntries(form).Rows.Cast<DataRow>().Select(r => r["start_name"]));
            form.Dispose();
        }
    }
}
