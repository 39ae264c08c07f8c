/*
 * Runs the main window, reads master data in, then enters the same member twice in one discipline
 * of step 2 by invoking the tab's private handlers through reflection. The second entry must raise
 * a message box naming the member's club, which the test answers No.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;
using Steps = de.allalia.ChampionSeries.Modules.Configurator.PublicConstants.Configurator.Steps;

namespace ChampionSeries.Tests.Configurator
{
    /// <summary>
    /// Step 2 (Starter-Eingabe) in the running ChampionShot: a second start in the same discipline
    /// for a person that Verwaltung › Stammdaten aktualisieren read in.
    /// </summary>
    [Collection("Configurator")]
    public class SecondStartTests
    {
        /// <summary>
        /// Lets GetMethod find handlers whether they are public or private, as long as they are
        /// instance methods.
        /// </summary>
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Passes a null sender and EventArgs.Empty, so it fits only handlers with the usual
        /// two-parameter event signature.
        /// </summary>
        private static void Call(object o, string method) => o.GetType().GetMethod(method, Own).Invoke(o, new object[] { null, EventArgs.Empty });

        [Fact]
        public void PersonReadInThroughMasterData_EnteredTwiceInADiscipline_IsAsked()
        {
            Run(() => new Mainframe(), main =>
            {
                ConfiguratorForm form = OpenFromStartScreen(main);
                MasterDataUpdate.Update(main, MasterDataUpdate.TakeAll, 2);
                // The member number is read back after the read-in rather than written into the
                // test, so both entries below use whatever number the read-in stored.
                string wkp = DBAccess.Connection.GetString("SELECT m.WKP FROM CS_MEMBERSHIPS m JOIN CS_PERSONS p ON p.PID=m.PID WHERE p.name='Berg'");
                // Concatenating with '' makes SQLite return the stored value as text, so the
                // assert sees its exact stored form.
                Assert.Equal("1980-03-07 00:00:00", DBAccess.Connection.GetString("SELECT ''||birth FROM CS_PERSONS WHERE name='Berg'")); // as ToSqliteDate writes it

                // step 2, discipline 1.10: Berg entered by her WKP number with start number 101
                ClickStep(form, "l_2_starterinput");
                var step = (Control)form.GetStep(Steps.STARTER_INPUT);
                var search = step.Controls.Find("tbQuicksearch", true)[0];
                search.Text = "1.10";
                // Raises the KeyUp handler with Enter and the search box as sender, as typing the
                // code and pressing Enter would.
                step.GetType().GetMethod("Quicksearch_KeyUp", Own).Invoke(step, new object[] { search, new KeyEventArgs(Keys.Enter) });
                // Single fails the test unless exactly one ShootingTabs is among the controls Walk
                // yields.
                ShootingTabs tabs = Walk(step).OfType<ShootingTabs>().Single();
                Field<RadioButton>(tabs, "rbWKP").Checked = true;
                Field<Control>(tabs, "tfInputWKPNr").Text = wkp;
                Call(tabs, "Search_Click");
                Field<Control>(tabs, "dtbStartNr").Text = "101";
                Call(tabs, "Commit_Click");
                Assert.Equal(1, DBAccess.Connection.GetInt("SELECT count(*) FROM CS_STARTS WHERE SID=101 AND WKP='" + wkp + "'", -1));

                // entered again: asked whether to edit her start instead, answered "Nein"
                string asked = null;
                // Non-string fields turn into null and are joined as empty text, so the message is
                // found whichever string field holds it.
                using (Answer(IsMessageBox, box => { asked = string.Join(" ", box.GetType().GetFields(Own).Select(x => x.GetValue(box) as string)); box.DialogResult = DialogResult.No; }))
                {
                    Field<Control>(tabs, "tfInputWKPNr").Text = wkp;
                    Call(tabs, "Search_Click");
                }
                Assert.Contains("bereits für den Verein SV Nordheim eingetragen", asked);
            }, MasterDataUpdate.OneMember);
        }
    }
}
