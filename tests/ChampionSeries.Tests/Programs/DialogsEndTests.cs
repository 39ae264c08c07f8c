/*
 * Opens dialogs from the running Mainframe and lets each one end through its own button. Each test
 * then checks that the dialog is gone and that the windows under it take input again. The licence
 * manager is closed with btClose. The invoice test books an entry in AddDialog inside
 * CalculationDialog, then ends the calculation. The machine settings dialog is reached through the
 * result input step's menu, and its choice is read back from the database.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.InterOp;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.invoice;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_8_ResultInput.InputPanel;
using de.allalia.Framework.Licence.UI;
using de.allalia.Libraries.MachineCom.Gui;
using de.allalia.Libraries.Properties;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// Dialogs that end themselves, in the running ChampionShot (on Mono a dialog disposed within its
    /// own ShowDialog with no DialogResult set left the windows under it disabled).
    /// </summary>
    [Collection("Configurator")]
    public class DialogsEndTests
    {
        [Fact]
        public void HilfeLizenz_Schliessen_EndsTheLicenceManager()
        {
            // the licence database the program ships beside it
            string db = ApplicationProperties.Get(BehindChecks.P + "Framework.Licence.DataSource").ToString();
            // File.Copy creates no folders, so the target directory must exist first.
            Directory.CreateDirectory(Path.GetDirectoryName(db));
            // Overwrites any earlier copy (true), so every run starts from the database shipped in
            // the output.
            File.Copy(Path.Combine(BehindChecks.Output, "data", "licence.db"), db, true);
            Run(() => new Mainframe(), main =>
            {
                // btClose is looked up through all nested controls, because it need not be a
                // direct child of the form.
                using (Answer(f => f is LicenceManager, manager => ((Button)manager.Controls.Find("btClose", true)[0]).PerformClick()))
                {
                    Click(main, "miHelp_Licence");
                }
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is LicenceManager);
                // A main window left disabled after the manager ends is the failure this test
                // looks for.
                Assert.True(main.Enabled);
            });
        }

        [Fact]
        public void DruckenAbrechnung_Buchung_Hinzufuegen_StoresIt_AndTheAbrechnungGoesOn()
        {
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                // The value is taken inside the handler, because the calculation dialog no longer
                // exists when the asserts run.
                bool calculationEnabled = false;
                using (Answer(f => f is AddDialog, add =>
                {
                    // Two items at 12,50 each (decimal comma), named Scheiben, which the later
                    // query looks for.
                    add.Controls.Find("tbAnzahl", true)[0].Text = "2";
                    add.Controls.Find("tbBetrag", true)[0].Text = "12,50";
                    add.Controls.Find("tbBezeichnung", true)[0].Text = "Scheiben";
                    ((Button)add.Controls.Find("btAdd", true)[0]).PerformClick();
                }))
                using (Answer(f => f is CalculationDialog, calculation =>
                {
                    Buttons(calculation).Single(b => b.Text == "Buchung...").PerformClick();
                    // Read right after the booking dialog ends, while the calculation dialog is
                    // still open.
                    calculationEnabled = calculation.Enabled;
                    // Setting DialogResult ends the modal ShowDialog without closing the form by
                    // hand.
                    calculation.DialogResult = DialogResult.Cancel;
                }))
                {
                    Click(main, "miPrint_Invoices");
                }
                Assert.True(calculationEnabled, "the Abrechnung takes input again after the booking");
                // The booking must be stored, not only shown: it is looked up by its Bezeichnung
                // among all bookings.
                Assert.Contains(DB_Invoices.GetBookingsForAll().Rows.Cast<DataRow>(), r => (string)r["Bezeichnung"] == "Scheiben");
                Assert.True(main.Enabled);
            });
        }

        /// <summary>
        /// Each button is yielded once, by the level of its parent, while the recursion still walks
        /// every child to reach buttons nested in panels.
        /// </summary>
        private static IEnumerable<Button> Buttons(Control c)
            => c.Controls.OfType<Button>().Concat(c.Controls.Cast<Control>().SelectMany(Buttons));

        [Fact]
        public void ResultInput_MachineSettings_Uebernehmen_StoresTheMachine_AndEnds()
        {
            Run(() => new Mainframe(), main =>
            {
                ConfiguratorForm form = OpenFromStartScreen(main);
                // The step is clicked first, so GetStep returns the result input panel with its
                // controls.
                ClickStep(form, "l_8_resultinput");
                var input = Walk((Control)form.GetStep(PublicConstants.Configurator.Steps.RESULT_INPUT)).OfType<ResultInputSingle>().First();
                using (Answer(f => f is MachineConfigDialog, dialog =>
                {
                    ((RadioButton)dialog.Controls.Find("rbDisagFull", true)[0]).Checked = true;
                    ((Button)dialog.Controls.Find("bCommit", true)[0]).PerformClick();
                }))
                {
                    ((ToolStripMenuItem)input.Controls.Find("menuKontoAction", true).Cast<MenuStrip>().Single()
                        .Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>())
                        .Single(i => i.Name == "auswertmaschineToolStripMenuItem")).PerformClick();
                }
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is MachineConfigDialog);
                // Choosing rbDisagFull and committing must store "DISAGFULL" as the MachineType
                // setting.
                Assert.Equal("DISAGFULL", new MachineComControl().GetDBSetting(typeof(string), "MachineType"));
                Assert.True(form.Enabled);
                Assert.True(main.Enabled);
            });
        }
    }
}
