using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using de.allalia.Certification.IO;
using de.allalia.ChampionSeries.Modules.Certification;
using de.allalia.Framework.Modules;
using Xunit;

namespace ChampionSeries.Tests.Certification
{
    /// <summary>
    /// Certificate templates: the designer module places fields and saves the template, the
    /// print dialogs' path (Document, print factory, IDataFactory) prints the values there.
    /// </summary>
    public class CertificateTemplateTests
    {
        private const float DPI = 100f;

        // Fills the printable fields the way 002's data factories do: one PrintObject per document.
        private class DataFactory : IDataFactory
        {
            private readonly List<PrintObject> docs = new List<PrintObject>();

            public void Create(IPrintFactory printFactory, PrintObject po, Dictionary<int, object> values)
            {
                foreach (int id in printFactory.GetPrintableFields())
                    if (values.ContainsKey(id))
                        po.Data.Add(id, values[id]);
                docs.Add(po);
            }

            public int GetDocumentCount() => docs.Count;
            public PrintObject GetDataForDocument(int doc) => docs[doc];
        }

        // Prints document 0 on an A4 portrait page drawn into a bitmap; returns the bounds of the ink.
        private static Rectangle Print(Document doc, PrintObject po, Dictionary<int, object> values, out List<int> fields)
        {
            var data = new DataFactory();
            IPrintFactory pf = doc.GetPrintFactory(data);
            fields = pf.GetPrintableFields();
            data.Create(pf, po, values);

            int w = (int)(210 / 25.4f * DPI), h = (int)(297 / 25.4f * DPI);
            using (var bmp = new Bitmap(w, h))
            {
                bmp.SetResolution(DPI, DPI);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    var page = new Rectangle(0, 0, w, h);
                    pf.PrintDocument(new PrintPageEventArgs(g, page, page, null), 0);
                }
                int x0 = w, y0 = h, x1 = -1, y1 = -1;
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                        {
                            x0 = System.Math.Min(x0, x); x1 = System.Math.Max(x1, x);
                            y0 = System.Math.Min(y0, y); y1 = System.Math.Max(y1, y);
                        }
                return x1 < 0 ? Rectangle.Empty : Rectangle.FromLTRB(x0, y0, x1 + 1, y1 + 1);
            }
        }

        private static int Px(float mm) => (int)(mm / 25.4f * DPI);

        [Fact]
        public void DesignerTemplate_PrintsStarterNameCentredAtItsField()
        {
            string file = Path.Combine(Path.GetTempPath(), "cs_ukd_test.ukd");
            var module = new ModuleContext();
            var designer = (DesignerForm)module.LinkClicked(new NavLinkItem { Text = "Urkunden-Designer starten" });
            designer.Show();
            try
            {
                // Pick a field in the list, click on the page (3 px per mm): last name at 105/100 mm,
                // a fifth team member (which a single certificate has no value for) at 105/150 mm.
                var list = (ListBox)designer.Controls.Find("lbFields", true)[0];
                Control page = designer.Controls.Find("page", true)[0];
                foreach (var (id, x, y) in new[] { (FieldIDs.NACHNAME, 315, 300), (FieldIDs.MANNSCHAFT_TEILNEHMERNAME5, 315, 450) })
                {
                    list.SelectedItem = list.Items.Cast<object>().First(i => i.ToString() == FieldIDs.GetName(id));
                    page.GetType().GetMethod("fireOnMouseClick").Invoke(page, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                }
                designer.SaveFile(file);
            }
            finally
            {
                designer.Close();
            }

            var doc = new Document();
            Assert.True(doc.Load(file));
            File.Delete(file);
            Rectangle ink = Print(doc, new PrintObject(), new Dictionary<int, object> { { FieldIDs.NACHNAME, "Mustermann" }, { FieldIDs.VORNAME, "Max" } }, out List<int> fields);

            Assert.Equal(new[] { FieldIDs.NACHNAME, FieldIDs.MANNSCHAFT_TEILNEHMERNAME5 }, fields);
            // The name's ink is centred on 105 mm, starts just below 100 mm and is one line high.
            Assert.InRange(ink.Left + ink.Width / 2, Px(105) - 6, Px(105) + 6);
            Assert.InRange(ink.Top, Px(100), Px(106));
            Assert.InRange(ink.Bottom, Px(103), Px(110));
            // and as wide as the name (the place holder "<Nachname>" would be wider)
            using (var bmp = new Bitmap(1, 1))
            {
                bmp.SetResolution(DPI, DPI);
                using (Graphics g = Graphics.FromImage(bmp))
                using (var font = new Font(DocumentField.DEFAULT_FONT, DocumentField.DEFAULT_SIZE))
                {
                    float name = g.MeasureString("Mustermann", font).Width;
                    Assert.InRange(ink.Width, name * 0.85, name * 1.05);
                }
            }
        }

        [Fact]
        public void MultiDocument_PrintsOneLinePerContestAtTheAllResultsField()
        {
            var doc = new Document();
            doc.Fields.Add(new DocumentField(FieldIDs.ALLE_WK_ERGEBNISSE, 20, 50) { Alignment = StringAlignment.Near });
            var multi = new MultiPrintDoc { PID = 7, MultiDocRows = new List<MultiDocRow>() };
            for (int i = 1; i <= 3; i++)
                multi.MultiDocRows.Add(new MultiDocRow { Place = i, Contest = "Luftgewehr " + i, ContestCode = "LG" + i, Result = 380 + i });

            Rectangle ink = Print(doc, multi, new Dictionary<int, object>(), out _);

            float lineMm = DocumentField.DEFAULT_SIZE * 25.4f / 72f;
            Assert.InRange(ink.Left, Px(20), Px(23));
            Assert.InRange(ink.Top, Px(50), Px(55));
            // three lines of text: well over two and under four line heights
            Assert.InRange(ink.Height, Px(lineMm * 2.2f), Px(lineMm * 4f));
        }

        [Fact]
        public void OnThePrinter_TheNameLiesAtItsField()
        {
            var doc = new Document();
            doc.Fields.Add(new DocumentField(FieldIDs.NACHNAME, 20, 50) { Alignment = StringAlignment.Near });
            var data = new DataFactory();
            IPrintFactory pf = doc.GetPrintFactory(data);
            data.Create(pf, new PrintObject(), new Dictionary<int, object> { { FieldIDs.NACHNAME, "Mustermann" } });
            var document = new PrintDocument();
            document.PrintPage += (s, e) => pf.PrintDocument(e, 0);

            // 20 mm and 50 mm are 56.7 and 141.7 points (Mono's printer page took the 300 dpi pixels as points)
            Match word = Regex.Match(ChampionSeries.Tests.Printing.PrintChampionship.PrintedPdf(document.Print, "-bbox"), "xMin=\"([0-9.]+)\" yMin=\"([0-9.]+)\"[^>]*>Mustermann<");
            Assert.InRange(double.Parse(word.Groups[1].Value, CultureInfo.InvariantCulture), 56, 59);
            Assert.InRange(double.Parse(word.Groups[2].Value, CultureInfo.InvariantCulture), 140, 145);
        }

        [Fact]
        public void LandscapeTemplate_OnPortraitPaper_IsTurnedAQuarter()
        {
            var doc = new Document { PageSize = new SizeF(297, 210) };
            doc.Fields.Add(new DocumentField(FieldIDs.NACHNAME, 20, 30) { Alignment = StringAlignment.Near });

            Rectangle ink = Print(doc, new PrintObject(), new Dictionary<int, object> { { FieldIDs.NACHNAME, "Mustermann" } }, out _);

            // template (x, y) lands at paper (210 - y, x): the name runs down from 20 mm, left of 180 mm
            Assert.InRange(ink.Top, Px(20), Px(22));
            // Right is one past the last inked column, which may be the column of the 180 mm line itself
            // (with Arial as Nimbus Sans, from fonts-urw-base35 that the printer's ghostscript brings)
            Assert.InRange(ink.Right, Px(176), Px(180) + 1);
            Assert.True(ink.Height > ink.Width * 3);
        }
    }
}
