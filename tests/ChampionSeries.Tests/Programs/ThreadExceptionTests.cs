using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Printing;
using de.allalia.ChampionSeries.ChampionShot;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.StartInfo;
using Xunit;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// A fault in a handler, in a message loop set up as Program.Main sets it up: the start
    /// notifications saved as PDF, which Mono then cannot open (Process.Start of the file throws).
    /// The click is a person's click on the X screen (xdotool), so it arrives as a window message.
    /// </summary>
    public class ThreadExceptionTests : IClassFixture<PrintChampionship>
    {
        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        [Fact]
        public void FaultInAHandler_ShowsTheExceptionDialog_AndTheProgramGoesOn()
        {
            if (ModuleContext.Instance.Host == null) ModuleContext.Instance.Host = new Fixture.TestHost();
            string pdf = Path.Combine(PrintChampionship.Folder, "start.pdf");
            string shown = null;
            bool goesOn = false;
            Application.ThreadException += Program.ShowThreadException;
            try
            {
                var dialog = new StarterStartInfoDialog();
                var timer = new Timer { Interval = 300 };
                int ticks = 0;
                timer.Tick += (s, e) =>
                {
                    ticks++;
                    if (ticks == 1)
                    {
                        // one member's notification, from the "Einzelausdruck" tab
                        Field<TabControl>(dialog, "tcPrintOption").SelectedIndex = 1;
                        Field<RadioButton>(dialog, "rbWKP").Checked = true;
                        Field<TextBox>(dialog, "tbWKP").Text = "W1";
                        Field<Button>(dialog, "btSearchMember").PerformClick();
                        Field<CheckedListBox>(dialog, "clbContests2").Items.Add(ContestControl.Get(PrintChampionship.CONTEST), true);
                        Button button = Field<Button>(dialog, "btPdfPrint");
                        Point at = button.PointToScreen(new Point(button.Width / 2, button.Height / 2));
                        Process.Start(new ProcessStartInfo("xdotool", $"mousemove {at.X} {at.Y} click 1") { UseShellExecute = false }).WaitForExit();
                        return;
                    }
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (f is ThreadExceptionDialog)
                        {
                            shown = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
                            f.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.Ignore).PerformClick();
                        }
                        else if (f.AcceptButton != null) // the save dialog: the file name, then "Speichern"
                        {
                            Walk(f).OfType<ComboBox>().First(c => c.Text == "Startbenachrichtigungen").Text = pdf;
                            f.AcceptButton.PerformClick();
                        }
                    }
                    if (shown != null && ticks > 20)
                    {
                        timer.Stop();
                        goesOn = dialog.Visible && File.Exists(pdf);
                        dialog.Close();
                    }
                    if (ticks > 150) { timer.Stop(); dialog.Close(); }
                };
                timer.Start();
                Application.Run(dialog);
            }
            finally
            {
                Application.ThreadException -= Program.ShowThreadException;
            }
            Assert.Contains("Access denied", shown);
            Assert.True(goesOn);
        }

        private static System.Collections.Generic.IEnumerable<Control> Walk(Control c)
        {
            foreach (Control k in c.Controls) { yield return k; foreach (Control d in Walk(k)) yield return d; }
        }
    }
}
