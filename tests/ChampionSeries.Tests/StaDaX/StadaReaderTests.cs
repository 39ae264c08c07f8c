/*
 * Reads club and person master data with the two StaDaX readers and checks the objects and log
 * entries they produce. The XML reader reads either the data folder or a temporary folder holding
 * the shared club.xml and an altered person.xml. The HTML reader reads the member table, once in a
 * copy with one cell changed so that its checksum no longer matches. Each test selects a licence
 * with TestLicence.Use before building a reader. The dialog test starts the read through
 * StadaReadDialog and pumps a LoopContext until the log shows its closing line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChampionSeries.Tests.Objects;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Libraries.StaDaX;
using de.allalia.Libraries.StaDaX.data;
using de.allalia.Libraries.StaDaX.reader;
using de.allalia.Libraries.StaDaX.view;
using Xunit;

namespace ChampionSeries.Tests.StaDaX
{
    /// <summary>
    /// Master data from data/StaDaX: club.xml/person.xml (two clubs, three persons, one club without
    /// postal code, one person without birth date) and the member HTML table.
    /// </summary>
    public class StadaReaderTests
    {
        /// <summary>
        /// Resolved from the test run's base directory, so data/StaDaX must be copied beside the
        /// test assembly.
        /// </summary>
        private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "StaDaX");

        private static List<CSClass> Classes()
        {
            // Two classes split by birth date, 1940–1979 and 1980–2010; both have CLS_ID 0.
            return new List<CSClass>
            {
                new CSClass { CLS_ID = 0, Code = "H", MinDate = new DateTime(1940, 1, 1), MaxDate = new DateTime(1979, 12, 31) },
                new CSClass { CLS_ID = 0, Code = "D", MinDate = new DateTime(1980, 1, 1), MaxDate = new DateTime(2010, 12, 31) },
            };
        }

        [Fact]
        public void XmlStadaReader_ReadsClubsAndPersons_LogsMissingFields()
        {
            TestLicence.Use("RSB");
            // Only the first class list is filled; the three others are empty.
            var reader = new XmlStadaReader(Data, null, Classes(), new List<CSClass>(), new List<CSClass>(), new List<CSClass>());

            var clubs = reader.GetClubObjects();
            var persons = reader.GetPersonObjects();

            // The second club has no city, which leaves the trailing space after its label.
            Assert.Equal(new[] { "12001 SV Nordheim Nordheim", "12002 SG Suedtal " },
                clubs.Select(c => c.VID + " " + c.Label + " " + c.Adress.City));
            // The person without a birth date is missing here; the log entry below says that
            // person is not read.
            Assert.Equal(new[] { "Berg, Anna 1200111 F", "Kurz, Bernd 1200212 M" },
                persons.Select(p => p.Fullname + " " + p.DefaultMembership.WKP + " " + p.Sex.ToString()[0]));
            // Memberships keep the order they are read in: 12002 first, then 12001.
            Assert.Equal(new[] { 12002, 12001 }, persons[1].Memberships.Select(m => m.VID));
            Assert.Equal(new[] { "1.10" }, persons[1].Memberships[1].Permitted_Disciplines);
            // Exactly two log entries, in order: the club error first, then the member error.
            Assert.Equal(new[] { "Vereinskontakt-Fehler (Error C1035)", "Lang, Carla; Geburtsdatum-Fehler (Error M1033) --> wird nicht eingelesen" },
                reader.LogEntryList.Select(l => l.LogText));
            Assert.All(reader.LogEntryList, l => Assert.True(l.LogType is LogEntry.LogTypes.ClubError or LogEntry.LogTypes.MemberError));
        }

        /// <summary> Reads the given person.xml beside data/StaDaX's club.xml from a folder of their own. </summary>
        private static List<de.allalia.ChampionSeries.Framework.Objects.StaticData.Person> ReadPersons(string personXml)
        {
            TestLicence.Use("RSB");
            // Each call gets its own temporary folder, which is deleted once the persons have been
            // read.
            string dir = Path.Combine(Path.GetTempPath(), "cs_stada_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Data, "club.xml"), Path.Combine(dir, "club.xml"));
            File.WriteAllText(Path.Combine(dir, "person.xml"), personXml);
            var reader = new XmlStadaReader(dir, null, Classes(), new List<CSClass>(), new List<CSClass>(), new List<CSClass>());
            // Clubs are read before persons, the same order the first test uses.
            reader.GetClubObjects();
            var persons = reader.GetPersonObjects();
            Directory.Delete(dir, true);
            return persons;
        }

        [Fact]
        public void XmlStadaReader_BadAdditionalMembership_KeepsTheNextOne()
        {
            // Inserts, before the existing additional membership, one more for club 12003, which
            // is not one of the two clubs in club.xml.
            var persons = ReadPersons(File.ReadAllText(Path.Combine(Data, "person.xml"))
                .Replace("<additional_membership>", "<additional_membership><club_id>12003</club_id></additional_membership><additional_membership>"));

            // The membership for 12003 is dropped, and the valid ones after it are still read.
            Assert.Equal(new[] { 12002, 12001 }, persons[1].Memberships.Select(m => m.VID));
        }

        [Fact]
        public void PersonWithoutHomeClub_IsWrittenAndReadAsClubless()
        {
            var person = new de.allalia.ChampionSeries.Framework.Objects.StaticData.Person { PID = 14, Lastname = "Ohne", Firstname = "Dora", Birthdate = new DateTime(1985, 1, 2) };
            // The person is written with ToStadaXML and read back. Without a home club it comes
            // back with VID 0 and a WKP made from PID 14, giving 0000014.
            var persons = ReadPersons("<personlist version=\"1\">" + person.ToStadaXML() + "</personlist>");

            Assert.Equal("Ohne, Dora 0 0000014", persons.Select(p => p.Fullname + " " + p.DefaultMembership.VID + " " + p.DefaultMembership.WKP).Single());
        }

        [Fact]
        public void XmlStadaReader_MissingFolder_LogsGeneralErrorAndReturnsNull()
        {
            TestLicence.Use("RSB");
            var reader = new XmlStadaReader(Path.Combine(Data, "nope"), null, Classes(), null, null, null);
            // A missing folder gives null clubs and a single log entry of type GeneralError.
            Assert.Null(reader.GetClubObjects());
            Assert.Equal(LogEntry.LogTypes.GeneralError, reader.LogEntryList.Single().LogType);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SyrovanStadaReader_ReadsTable_ChecksRowsAndChecksum(bool corrupt)
        {
            TestLicence.Use("SYROVAN");
            string file = Path.Combine(Data, "members.html");
            if (corrupt)
            {
                file = Path.Combine(Path.GetTempPath(), "cs_syrovan_" + Guid.NewGuid().ToString("N") + ".html");
                // Changes one cell of a copy, so the table no longer matches its checksum; the
                // shipped file is left unchanged.
                File.WriteAllText(file, File.ReadAllText(Path.Combine(Data, "members.html")).Replace("<td>3914</td>", "<td>3915</td>"));
            }
            var reader = new SyrovanStadaReader(file, true, Classes());

            // All three members are rejected in both cases, so no person is returned.
            Assert.Empty(reader.GetPersonObjects());

            var texts = reader.LogEntryList.Select(l => l.LogText).ToList();
            Assert.Contains("Mitglied 21 Anna Berg kann nicht eingelesen werden, Verein ist für die verwendete Lizenz nicht gültig: '3001'", texts);
            Assert.Contains("Mitglied 22 Bernd Kurz kann nicht eingelesen werden, Geschlechtsangabe ungültig (nicht M oder W): 'X'", texts);
            Assert.Contains("Mitglied 23 Carla Lang kann nicht eingelesen werden, Geburtsdatum fehlerhaft: '1980-01-01'", texts);
            // The checksum error is logged exactly when the file was altered.
            Assert.Equal(corrupt, reader.LogEntryList.Any(l => l.LogType == LogEntry.LogTypes.GeneralError && l.LogText.Contains("Prüfsumme")));
            if (corrupt) File.Delete(file);
        }

        [Fact]
        public void StadaReadDialog_ReadsFolder_ShowsLogAndReturnsLists()
        {
            TestLicence.Use("RSB");
            // The worker's completion must come back to this thread, as in the program's message loop
            // (Mono's WinForms context posts to the thread that first used it, which xunit may not run on).
            var loop = new LoopContext();
            SynchronizationContext.SetSynchronizationContext(loop);
            using var dialog = new StadaReadDialog(Classes(), false);
            dialog.Show();
            typeof(StadaReadDialog).GetField("sPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, Data);
            // sPath is set first, so ReadStadaFiles reads the data folder without asking for one.
            typeof(StadaReadDialog).GetMethod("ReadStadaFiles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });

            var log = (ListView)dialog.Controls.Find("listView1", true).Single();
            // Waits up to 20 seconds for the final log line starting "Wenn Sie". Every 10 ms it
            // runs posted work and Windows messages.
            var until = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < until && !log.Items.Cast<ListViewItem>().Any(i => i.Text.StartsWith("Wenn Sie")))
            {
                loop.RunPosted();
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.Equal(2, dialog.ClubList.Count);
            Assert.Equal(2, dialog.PersonList.Count);
            // The missing birth date shows in the log with image index 2.
            Assert.Contains(log.Items.Cast<ListViewItem>(), i => i.Text.Contains("Error M1033") && i.ImageIndex == 2);
            Assert.True(((Button)dialog.Controls.Find("btCommit", true).Single()).Enabled);
            dialog.Close();
        }
    }

    /// <summary>Runs what is posted to it when the test's loop asks, on the test's thread.</summary>
    internal sealed class LoopContext : SynchronizationContext
    {
        /// <summary>
        /// A concurrent queue, since Post may be called from the worker's thread while the test
        /// thread drains it.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentQueue<Action> posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

        /// <summary>
        /// Post only queues the callback; nothing runs until RunPosted is called.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) => posted.Enqueue(() => d(state));

        /// <summary>
        /// Runs queued callbacks on the calling thread until the queue is empty, including any
        /// queued while it runs.
        /// </summary>
        public void RunPosted()
        {
            while (posted.TryDequeue(out Action work))
                work();
        }
    }
}
