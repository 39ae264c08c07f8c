/*
 * Drives the StaDaX XML read dialogs and the master-data viewer against the XML files in
 * data/StaDaX under the test output folder. Each test selects the RSB licence and builds the
 * dialog with one class, code A, dated 1940 to 2010. The read handler is fired by reflection, then
 * the message loop is pumped until the commit button turns enabled, which is taken as the end of
 * the read. The counts asserted follow from what those files hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Objects;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Framework.Objects.StaticData.GridObjects;
using de.allalia.Libraries.StaDaX.view;
using Xunit;

namespace ChampionSeries.Tests.StaDaX
{
    /// <summary>The XML read dialogs and the master-data viewer, on data/StaDaX.</summary>
    public class StadaViewTests
    {
        /// <summary>
        /// Resolved from the test output folder, so the files must be copied there with the build.
        /// </summary>
        private static readonly string Data = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "StaDaX");
        private const BindingFlags Priv = BindingFlags.NonPublic | BindingFlags.Instance;

        private static List<CSClass> Classes() => new List<CSClass>
        {
            new CSClass { CLS_ID = 0, Code = "A", MinDate = new DateTime(1940, 1, 1), MaxDate = new DateTime(2010, 12, 31) }
        };

        private static void ClickAndWait(Form dialog, string handler)
        {
            // Called like a button click, with a null sender.
            dialog.GetType().GetMethod(handler, Priv).Invoke(dialog, new object[] { null, EventArgs.Empty });
            var commit = (Button)dialog.Controls.Find("btCommit", true).Single();
            // Capped at 20 seconds so a read that never finishes fails the assertions instead of
            // hanging; DoEvents lets the dialog process its pending messages meanwhile.
            var until = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < until && !commit.Enabled) Application.DoEvents();
        }

        [Fact]
        public void XmlReadDialog_ReadsFolder_AndLogsErrors()
        {
            TestLicence.Use("RSB");
            using var dialog = new XmlReadDialog(Classes());
            dialog.Show();
            // The folder is set through the private field sPath, so no folder picker is shown.
            typeof(XmlReadDialog).GetField("sPath", Priv).SetValue(dialog, Data);
            ClickAndWait(dialog, "ReadFiles_Click");

            // The folder yields two clubs and two persons, and the error box lists an entry
            // containing M1033.
            Assert.Equal(2, dialog.DataSource.ClubList.Count);
            Assert.Equal(2, dialog.DataSource.PersonList.Count);
            Assert.Contains("Error M1033", ((RichTextBox)dialog.Controls.Find("rtbError", true).Single()).Text);
            dialog.Close();
        }

        [Fact]
        public void XmlMultiReadDialog_SecondFolderSkipsKnownHomeMembers()
        {
            TestLicence.Use("RSB");
            using var dialog = new XmlMultiReadDialog(Classes());
            dialog.Show();
            var paths = (ListBox)dialog.Controls.Find("listBoxPathes", true).Single();
            // The same folder twice: clubs add up to four, but the persons of the second read are
            // already known, leaving only PIDs 11 and 12.
            paths.Items.Add(Data);
            paths.Items.Add(Data);
            ClickAndWait(dialog, "ReadFiles_Click");

            Assert.Equal(4, dialog.DataSource.ClubList.Count);
            Assert.Equal(new[] { 11, 12 }, dialog.DataSource.PersonList.Select(p => p.PID));
            dialog.Close();
        }

        [Fact]
        public void XmlMultiReadDialog_SecondReadReplacesTheFirst()
        {
            TestLicence.Use("RSB");
            using var dialog = new XmlMultiReadDialog(Classes());
            dialog.Show();
            ((ListBox)dialog.Controls.Find("listBoxPathes", true).Single()).Items.Add(Data);
            ClickAndWait(dialog, "ReadFiles_Click");
            ((Button)dialog.Controls.Find("btCommit", true).Single()).Enabled = false;
            // Commit was disabled by hand so this wait lasts until the second read ends instead of
            // returning at once.
            ClickAndWait(dialog, "ReadFiles_Click");

            // The counts match a single folder, so the second read replaced the first rather than
            // adding to it.
            Assert.Equal(2, dialog.DataSource.ClubList.Count);
            Assert.Equal(new[] { 11, 12 }, dialog.DataSource.PersonList.Select(p => p.PID));
            dialog.Close();
        }

        [Fact]
        public void StammdataViewer_ShowsListsAndFiltersPersons()
        {
            TestLicence.Use("RSB");
            var persons = new List<Person> { new Person { PID = 1, Lastname = "Berg", Firstname = "Anna" }, new Person { PID = 2, Lastname = "Kurz", Firstname = "Bernd" } };
            using var viewer = new StammdataViewer(persons, new List<Club> { new Club(12001, "SV Nordheim") });
            viewer.Show();
            var list = (PersonGridList)typeof(StammdataViewer).GetField("personGridList", Priv).GetValue(viewer);

            // The filter expression "[Lastname] LIKE 'ku*'" matches "Kurz" despite the lowercase
            // "ku", and "Berg" drops out.
            typeof(StammdataViewer).GetMethod("dataGridPerson_Filter", Priv)
                .Invoke(viewer, new object[] { null, new C1.Win.C1TrueDBGrid.FilterEventArgs("[Lastname] LIKE 'ku*'") });

            Assert.Equal(new[] { "Kurz" }, list.PersonList.Select(p => p.Lastname));
            viewer.Close();
        }
    }
}
