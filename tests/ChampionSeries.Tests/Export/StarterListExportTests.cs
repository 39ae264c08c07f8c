using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using de.allalia.ChampionSeries.Modules.Configurator.io.export.Meyton;
using de.allalia.ChampionSeries.Modules.Configurator.io.export.SIUS;
using de.allalia.ChampionSeries.Modules.Configurator.io.Export.Label;
using Xunit;

namespace ChampionSeries.Tests.Export
{
    /// <summary> The start list files for the shooting systems and the label file, read back. </summary>
    public class StarterListExportTests
    {
        private static readonly List<int> contest = new List<int> { ExportChampionship.CON_ID };

        [Fact]
        public void MeytonTextFilePerRunListsStartNumberAndName()
        {
            using (var cs = new ExportChampionship())
            using (var dialog = new MeytonExportDialog())
            {
                // a second contest with a run at the first contest's last start time
                cs.AddSecondContest();
                dialog.Export(cs.Dir, new List<int> { ExportChampionship.CON_ID, ExportChampionship.CON_ID2 }, false);
                string[] lines = File.ReadAllLines(Path.Combine(cs.Dir, "1.10.10_Durchgang1000.csv"), Encoding.Default);
                Assert.Equal(new[] { "3;\"Conrad, Carl\"", "4;\"Dietz, Dieter\"" }, lines.Select(l => string.Join(";", l.Split(';').Take(2))));
                lines = File.ReadAllLines(Path.Combine(cs.Dir, "2.10.10_Durchgang1000.csv"), Encoding.Default);
                Assert.Equal(new[] { "5;\"Pistole5, Paul\"", "6;\"Pistole6, Paul\"" }, lines.Select(l => string.Join(";", l.Split(';').Take(2))));
            }
        }

        [Fact]
        public void MeytonXmlFilePerStartplanAndRunStartsANewFileAtTheNextContest()
        {
            using (var cs = new ExportChampionship())
            using (var dialog = new MeytonExportDialog())
            {
                // a second contest with a run at the first contest's last start time
                cs.AddSecondContest();
                var option = (System.Windows.Forms.ComboBox)typeof(MeytonExportDialog).GetField("cbFileOption", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
                option.BindingContext = new System.Windows.Forms.BindingContext(); // as when the dialog is shown
                option.SelectedValue = FileExportOption.OneFilePerStartplanAndRun;
                dialog.Export(cs.Dir, new List<int> { ExportChampionship.CON_ID, ExportChampionship.CON_ID2 }, true);
                XDocument doc = XDocument.Load(Path.Combine(cs.Dir, "2.10.10_10.00.xml"));
                Assert.Equal(new[] { "5", "6" }, doc.Root.Elements("StarterRecord").Select(r => r.Element("StartID").Element("StartNo").Value));
            }
        }

        [Fact]
        public void SiusStartlistPerRunHoldsStartersWithLane()
        {
            using (var cs = new ExportChampionship())
            using (var dialog = new SIUSExportDialog())
            {
                dialog.Export(cs.Dir, contest);
                XDocument doc = XDocument.Load(Path.Combine(cs.Dir, "1.10.10_09.00.xml"));
                Assert.Equal(new[] { "1|Adler|1", "2|Berger|2" }, doc.Root.Elements("StarterRecord").Select(r =>
                    r.Element("StartID").Element("StartNo").Value + "|" + r.Element("Shooter").Element("FamilyName").Value + "|" + r.Element("LaneNo").Value));
            }
        }

        [Fact]
        public void LabelFileHoldsEveryStarter()
        {
            using (var cs = new ExportChampionship())
            using (var form = new LabelForm())
            {
                string file = Path.Combine(cs.Dir, "Etiketten.csv");
                form.Export(file, contest);
                string[] lines = File.ReadAllLines(file, Encoding.GetEncoding(1252));
                Assert.Equal(ExportChampionship.Starters.Select(s => $"{s[0]};{s[1]};{s[2]};{(s[3].Equals(1001) ? "SV Nord" : "SG Süd")};1.10.10;{s[6]}"), lines.Skip(1));
            }
        }
    }
}
