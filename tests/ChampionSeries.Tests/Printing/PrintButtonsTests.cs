using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChampionSeries.Tests.Fixture;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Certificates;
using de.allalia.ChampionSeries.Modules.Configurator.io.printing.Final;
using Xunit;
using static ChampionSeries.Tests.Printing.PrintChampionship;
using Document = de.allalia.Certification.IO.Document;

namespace ChampionSeries.Tests.Printing
{
    /// <summary>
    /// A print dialog's buttons clicked one after another, as a person does: each "Vorschau" runs
    /// its job into the preview, each "Drucken" (its print dialog answered OK) runs its job to the
    /// printer. A job is noted at its start with where its controller sends it; a printer job is
    /// stopped there, so nothing reaches the printer (stubs/printer gives the page settings).
    /// </summary>
    public class PrintButtonsTests : IClassFixture<PrintChampionship>
    {
        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>Clicks the buttons in turn; returns for each job started whether it went to the preview.</summary>
        private static List<bool> Click(Form dialog, PrintDocument document, params string[] buttons)
        {
            if (ModuleContext.Instance.Host == null) ModuleContext.Instance.Host = new TestHost();
            var previews = new List<bool>();
            document.BeginPrint += (s, e) =>
            {
                previews.Add(document.PrintController.IsPreview);
                e.Cancel = !document.PrintController.IsPreview;
            };
            dialog.Show();
            foreach (string button in buttons)
            {
                int jobs = previews.Count;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (!(f is PrintPreviewDialog)) f.AcceptButton?.PerformClick(); // the print dialog's OK
                        else if (previews.Count > jobs) f.Close();                    // the preview, once its job ran
                    }
                };
                timer.Start();
                try { Field<Button>(dialog, button).PerformClick(); }
                finally { timer.Dispose(); }
            }
            return previews;
        }

        [Fact]
        public void FinalList_PreviewPrintPreview_EachButtonDoesItsJob()
        {
            DB_Final.SetFinal(CONTEST, 8, 10, 300, 180, 75);
            using (var dialog = new FinalStarterDialog())
            {
                Field<CheckedListBox>(dialog, "clbFinals").SetItemChecked(0, true);
                Assert.Equal(new[] { true, false, true },
                    Click(dialog, Field<PrintDocument>(dialog, "pdDoc"), "previewButton", "printButton", "previewButton"));
            }
        }

        [Fact]
        public void Certificates_PreviewPrintPreview_EachButtonDoesItsJob()
        {
            string template = Path.Combine(Folder, "urkunde.ukd");
            using (var blank = new Document()) blank.Save(template);
            var doc = new Document();
            Assert.True(doc.Load(template));
            using (var dialog = new MultiDocDialog { MultiDocEnabled = false })
            {
                // the template chosen, a member found by number, and the contest from the contest chooser
                dialog.Show();
                typeof(MultiDocDialog).GetField("docSingle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, doc);
                Field<TabControl>(dialog, "tcPrintOption").SelectedIndex = 1;
                Field<RadioButton>(dialog, "rbWKP").Checked = true;
                Field<TextBox>(dialog, "tbWKP").Text = "W1";
                Field<Button>(dialog, "btSearchMember").PerformClick();
                Field<CheckedListBox>(dialog, "clbContests2").Items.Add(new ContestStartplan(CONTEST), true);
                Assert.Equal(new[] { true, false, true },
                    Click(dialog, Field<PrintDocument>(dialog, "printDocument"), "btPreview", "btPrint", "btPreview"));
            }
        }
    }
}
