using System;
using System.Reflection;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using ChampionSeries.Tests.Fixture;
using ChampionSeries.Tests.Objects;
using de.allalia.ChampionSeries.Modules.Configurator;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace ChampionSeries.Tests.Printing
{
    /// <summary>
    /// A championship made from the shipped template ms_ behind the checks: two clubs, four
    /// starters in "LG Herren" (1110) with start plan rows and results of four series (stored
    /// '$'-joined as the result input writes them), one team, opened as the
    /// Configurator opens it (DBAccess.Connect, then the contest, class set and discipline
    /// controls).
    /// </summary>
    public sealed class PrintChampionship : IDisposable
    {
        public const int CONTEST = 1110;
        public static readonly string[] Names = { "Adler", "Becker", "Claasen", "Dorn" };
        private static string folder;

        public static string Folder => folder;

        /// <summary>Made once per test class (IClassFixture), closed after it.</summary>
        public PrintChampionship()
        {
            BehindChecks.Start();
            _ = BehindChecks.Settings;
            TestLicence.Use("RSB");
            if (ModuleContext.Instance == null || !ModuleContext.Instance.Inited) (ModuleContext.Instance ?? new ModuleContext()).Init();
            string dir = Path.Combine(Path.GetTempPath(), "cs_print_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "print.csp");
            File.Copy(Path.Combine(BehindChecks.Output, "templates", "ms_.csp"), file);
            Fill(file);
            if (!DBAccess.Connect(file)) throw new InvalidOperationException("championship did not connect");
            ContestControl.Init();
            ClassSetControl.Init();
            DisciplineControl.Init();
            var control = new ChampionshipControl(new CSProject { Location = dir, DBFilename = file });
            typeof(ChampionshipControl).GetProperty("Instance").SetValue(null, control);
            folder = dir;
        }

        public void Dispose()
        {
            DBAccess.Connection?.Close();
            try { Directory.Delete(folder, true); } catch (IOException) { }
            folder = null;
        }

        public static Contest LgHerren => ContestControl.Get(CONTEST);

        internal static void Fill(string file)
        {
            using (var c = new SQLiteConnection("Data Source=" + file))
            {
                c.Open();
                Exec(c, "INSERT INTO CS_CLUBS (VID, name, location) VALUES (@v, @n, 'Nord')", ("@v", 10001), ("@n", "SV Nord"));
                Exec(c, "INSERT INTO CS_CLUBS (VID, name, location) VALUES (@v, @n, 'Sued')", ("@v", 10002), ("@n", "SG Sued"));
                for (int i = 0; i < Names.Length; i++)
                {
                    int pid = i + 1, vid = 10001 + i % 2;
                    string wkp = "W" + pid;
                    Exec(c, "INSERT INTO CS_PERSONS (PID, name, firstname, birth, sex, anonym) VALUES (@p, @n, @f, '1980-01-01 00:00:00', 0, 0)",
                        ("@p", pid), ("@n", Names[i]), ("@f", "Max"));
                    Exec(c, "INSERT INTO CS_MEMBERSHIPS (WKP, PID, VID, home) VALUES (@w, @p, @v, 1)", ("@w", wkp), ("@p", pid), ("@v", vid));
                    Exec(c, "INSERT INTO CS_STARTS (SID, CON_ID, WKP, nzq, forward, preresult) VALUES (@s, @c, @w, 0, 0, 0)", ("@s", pid), ("@c", CONTEST), ("@w", wkp));
                    Exec(c, "INSERT INTO CS_START_PLAN (SID, manual, planned, row, fixed, startrun, starttime, startstand, pinned, STARTDAY) " +
                        "VALUES (@s, 0, 1, @s, 0, 1, '09:00', @st, 0, '2026-03-07')", ("@s", pid), ("@st", pid.ToString()));
                    Exec(c, "INSERT INTO CS_START_RESULT (SID, result, series, disq, abort) VALUES (@s, @r, @se, 0, 0)",
                        ("@s", pid), ("@r", 390 - i * 5), ("@se", string.Join("$", 97 - i, 98 - i, 97 - i, 98 - 2 * i)));
                }
                // one team of the first club: Adler and Claasen
                Exec(c, "INSERT INTO CS_TEAMS (TID, CON_ID, VID, num, nzq, equalplace) VALUES (1, @c, 10001, 1, 0, 0)", ("@c", CONTEST));
                Exec(c, "INSERT INTO CS_TEAM_STARTS (TID, SID) VALUES (1, 1), (1, 3)");
            }
        }

        private static void Exec(SQLiteConnection c, string sql, params (string, object)[] values)
        {
            using (var cmd = new SQLiteCommand(sql, c))
            {
                foreach (var v in values) cmd.Parameters.AddWithValue(v.Item1, v.Item2);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Prints the document to a controller that draws every page on a bitmap; returns the
        /// number of pages drawn.
        /// </summary>
        public static int PrintToBitmaps(PrintDocument document)
        {
            var controller = new BitmapPrintController();
            document.PrintController = controller;
            document.Print();
            return controller.Pages;
        }

        private sealed class BitmapPrintController : PrintController
        {
            private Bitmap page;
            public int Pages { get; private set; }

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                page = new Bitmap(827, 1169);
                return Graphics.FromImage(page);
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                e.Graphics.Dispose();
                Pages++;
                page.Dispose();
            }
        }

        /// <summary>
        /// Runs print, which prints through the default printer (stubs/printer: the cups-pdf queue),
        /// waits for the PDF it writes into ~/PDF and returns that PDF's text (pdftotext: a form feed
        /// ends each page; "-bbox": each word with its place in points).
        /// </summary>
        public static string PrintedPdf(Action print, string how = "-layout")
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Func<string[]> files = () => Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
            string[] before = files();
            print();
            for (DateTime until = DateTime.Now.AddSeconds(60); DateTime.Now < until; System.Threading.Thread.Sleep(200))
            {
                string[] made = files().Except(before).ToArray();
                if (made.Length > 0 && Run("lpstat", "-o") == "")
                    return Run("pdftotext", how + " \"" + made.Single() + "\" -");
            }
            throw new TimeoutException("the printer wrote no PDF into " + dir);
        }

        internal static string Run(string program, string args)
        {
            using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(program, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>Answers the next print dialog (a modal window with an OK button) with OK, on a timer.</summary>
        public static void AnswerPrintDialog()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Modal && f.AcceptButton != null);
                if (dialog == null) return;
                timer.Dispose();
                dialog.AcceptButton.PerformClick();
            };
            timer.Start();
        }

        /// <summary>The text drawn into the PDF file: its inflated (Flate) streams.</summary>
        public static string PdfText(string file)
        {
            byte[] raw = File.ReadAllBytes(file);
            string pdf = System.Text.Encoding.ASCII.GetString(raw);
            var content = new System.Text.StringBuilder();
            for (int i = pdf.IndexOf("stream\n"); i >= 0; i = pdf.IndexOf("stream\n", i + 1))
            {
                try
                {
                    using (var z = new System.IO.Compression.DeflateStream(new MemoryStream(raw, i + 9, raw.Length - i - 9), System.IO.Compression.CompressionMode.Decompress))
                    using (var r = new StreamReader(z, System.Text.Encoding.ASCII))
                        content.Append(r.ReadToEnd());
                }
                catch (Exception) { } // not a Flate stream
            }
            return content.ToString();
        }

        public static string NewPdf() => Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".pdf");
    }
}
