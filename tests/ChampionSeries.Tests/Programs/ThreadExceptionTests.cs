/*
 * Checks that an exception thrown in a handler during the program's message loop reaches
 * Program.ShowThreadException, and that the program keeps running. The test prints one member's
 * start notification as a PDF, clicking "PDF-Ausdruck" as a real X click through xdotool. Four
 * responders are registered together: the start notification dialog, the save dialog, the
 * exception dialog, and the start notification dialog again once the exception text is known.
 * After the menu click, the test asserts the exception text, that the PDF was written, and that
 * the main window and championship are still there.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartInfo;
using Xunit;
using static ChampionSeries.Tests.Fixture.RunningProgram;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// A fault in a handler in the running ChampionShot, with the handler Program.Main sets up for
    /// its message loop: Drucken › Startbenachrichtigungen, one member's notification saved as PDF,
    /// which Mono then cannot open (Process.Start of the file throws). The click on "PDF-Ausdruck" is
    /// a person's click on the X screen (xdotool), so the fault arrives from a window message.
    /// </summary>
    [Collection("Configurator")]
    public class ThreadExceptionTests
    {
        [Fact]
        public void FaultInAHandler_ShowsTheExceptionDialog_AndTheProgramGoesOn()
        {
            // A unique temporary path, so repeated runs never find an old file.
            string pdf = Path.Combine(Path.GetTempPath(), "cs_start_" + Guid.NewGuid().ToString("N") + ".pdf");
            // Stays null until the exception dialog is answered. The last responder waits for it,
            // so it cannot take the dialog's first appearance.
            string shown = null;
            bool goesOn = false;
            Run(() => new Mainframe(), main =>
            {
                OpenFromStartScreen(main);
                using (Answer(f => f is StarterStartInfoDialog, dialog =>
                {
                    // Index 1 is the "Einzelausdruck" tab.
                    Field<TabControl>(dialog, "tcPrintOption").SelectedIndex = 1; // "Einzelausdruck"
                    Field<RadioButton>(dialog, "rbWKP").Checked = true;
                    Field<TextBox>(dialog, "tbWKP").Text = "1000101";
                    Field<Button>(dialog, "btSearchMember").PerformClick();
                    // Adds contest 1110 to the list already ticked, so the notification covers
                    // that start.
                    Field<CheckedListBox>(dialog, "clbContests2").Items.Add(ContestControl.Get(1110), true);
                    Button button = Field<Button>(dialog, "btPdfPrint");
                    // The button's centre in screen coordinates: a 100 by 30 button gives client
                    // point (50,15), converted to screen.
                    Point at = button.PointToScreen(new Point(button.Width / 2, button.Height / 2));
                    // WaitForExit waits only for xdotool itself to finish, not for the click's
                    // handler.
                    Process.Start(new ProcessStartInfo("xdotool", $"mousemove {at.X} {at.Y} click 1") { UseShellExecute = false }).WaitForExit();
                }))
                using (Answer(f => f.Modal && Walk(f).OfType<ComboBox>().Any(c => c.Text == "Startbenachrichtigungen"), save =>
                {
                    Walk(save).OfType<ComboBox>().First(c => c.Text == "Startbenachrichtigungen").Text = pdf;
                    save.AcceptButton.PerformClick();
                }))
                using (Answer(f => f is ThreadExceptionDialog, error =>
                {
                    // Joins the texts of the dialog's top-level controls, where the exception
                    // message is searched for below.
                    shown = string.Join(" ", error.Controls.Cast<Control>().Select(c => c.Text));
                    // Ignore lets the program continue instead of quitting.
                    error.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.Ignore).PerformClick();
                }))
                using (Answer(f => f is StarterStartInfoDialog && shown != null, dialog =>
                {
                    // The PDF must exist, which shows it was written before the exception was
                    // raised.
                    goesOn = File.Exists(pdf);
                    dialog.Close();
                }))
                {
                    Click(main, "miPrint_StartNotifications");
                }
                Assert.Contains("Access denied", shown);
                Assert.True(goesOn);
                Assert.True(main.Visible && ChampionshipControl.IsOpened);
            }, projects => Member(projects[0].DBFilename), Program.ShowThreadException);
        }

        /// <summary>A member of a club with a start in LG Herren (1110).</summary>
        private static void Member(string file)
        {
            // Seeds a club, one person, the membership 1000101 searched for above and that
            // membership's start in contest 1110.
            using (var c = new SQLiteConnection("Data Source=" + file))
            {
                c.Open();
                foreach (string sql in new[]
                {
                    "INSERT INTO CS_CLUBS (VID, name, location) VALUES (10001, 'SV Nord', 'Nord')",
                    "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, anonym) VALUES (1, 'Adler', 'Max', '1980-01-01 00:00:00', 0, 0)",
                    "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES ('1000101', 1, 10001, 1)",
                    "INSERT INTO CS_STARTS (SID, CON_ID, WKP, nzq, forward, preresult) VALUES (1, 1110, '1000101', 0, 0, 0)",
                })
                    using (var cmd = new SQLiteCommand(sql, c)) cmd.ExecuteNonQuery();
            }
        }
    }
}
