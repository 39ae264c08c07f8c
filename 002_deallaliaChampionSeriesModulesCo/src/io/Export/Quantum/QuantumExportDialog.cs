/*
 * Writes the starts of each contest chosen in the contest selection into semicolon-separated CSV
 * files in a folder the user picks. By default there is one file per contest and start time; when
 * the all-in-one option is checked, a single file is used. Export runs from the export button,
 * loads each contest's starts from the database layer and writes one row per start. It reuses a
 * single writer and reopens it whenever a new file begins. A monitor window shows progress per
 * contest. The constructor must call InitializeComponent before it sets the icon and colors,
 * because those controls exist only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using System.Threading;
using de.allalia.ChampionSeries.Modules.Configurator.controls;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.Quantum
{
   public partial class QuantumExportDialog
   {
      public QuantumExportDialog()
      {
         InitializeComponent();

         this.Icon = System.Drawing.Icon.FromHandle(Configurator.Properties.Resources.machine.GetHicon());

         // Replaces the fixed green of the navigation gradient and both buttons with the module's
         // color scheme.
         pNavigation.GradientColorOne = ModuleContext.Instance.ColorControl.DesktopColor;
         pNavigation.GradientColorTwo = ModuleContext.Instance.ColorControl.BackColor;
         btCancel.BackColor = ModuleContext.Instance.ColorControl.BackColor;
         btExport.BackColor = ModuleContext.Instance.ColorControl.BackColor;

      }

      private void Cancel_Click(object sender, System.EventArgs e)
      {
         Dispose();
      }

      /// <summary>
      /// OutStream stays open across starts and contests, and LastTime holds the start time of the
      /// file that is currently open.
      /// </summary>
      public void Export(object sender, System.EventArgs e)
      {
         String LastTime = "";
         StreamWriter OutStream = null;
         List<Start2> Starts;
         bool AllInOneFile = cbAllInOneFile.Checked;

         // Cancelling the folder dialog stops the export before any file or monitor is created.
         if (folderBrowser.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            return;

         if (!Directory.Exists(folderBrowser.SelectedPath))
            Directory.CreateDirectory(folderBrowser.SelectedPath);

         List<int> Contests = multiContestSelection1.GetSelectedContests();

         if (Contests.Count == 0)
         {
            ModuleContext.Instance.MessageBoxes.ShowAlert(this, "Es wurde kein Wettkampf ausgewählt!");
            return;
         }

         view.monitoring.Monitor m = new view.monitoring.Monitor();
         // The monitor is sized for one step per contest plus one more.
         m.Init("Export wird erstellt", Contests.Count + 1, this);
         m.Show();
         m.Refresh();

         foreach (int CON_ID in Contests)
         {
            ContestStartplan Contest = new ContestStartplan(CON_ID);
            // A new contest starts a new file, even at the same time.
            LastTime = "";

            m.AddText(0, "Export wird erstellt: " + Contest.Code, false);
            m.Refresh();

            Starts = DB_Startplan.GetAllStarts(CON_ID, false, true, false, false);

            if (Starts.Count == 0)
               continue;

            foreach (Start2 St in Starts)
            {
               // Because && binds tighter than ||, a new file opens when there is no writer yet,
               // or, outside all-in-one mode, when this start's time differs from the open file's
               // time. In all-in-one mode the first file stays open for every contest.
               if (LastTime.CompareTo(St.Time) != 0 && !AllInOneFile || OutStream == null)
               {
                  if (OutStream != null)
                  {
                     OutStream.Flush();
                     OutStream.Close();
                  }

                  String FilePath;

                  // For contest code 1.10 and time 09:30, the name part becomes 110_Durchgang0930.
                  if (AllInOneFile)
                     FilePath = folderBrowser.SelectedPath + "\\SportQuantum-StarterExport";
                  else
                     FilePath = folderBrowser.SelectedPath + "\\" + Contest.Code.Replace(".", "") + "_Durchgang" + St.Time.Replace(":", "");

                  // All dots are stripped from the file name part only, before the extension is
                  // added; the chosen folder is kept as it is.
                  FilePath = folderBrowser.SelectedPath + "\\" + FilePath.Substring(folderBrowser.SelectedPath.Length + 1).Replace(".", "") + ".csv";

                  // File.OpenWrite does not truncate, so without this step an older, longer file
                  // would leave stale bytes after the new rows.
                  if (File.Exists(FilePath))
                     File.Delete(FilePath);

                  // Code page 65001 is UTF-8.
                  OutStream = new StreamWriter(File.OpenWrite(FilePath), Encoding.GetEncoding(65001));
                  LastTime = St.Time;
               }

               OutStream.Write(String.Format("{0};", St.SID));

               OutStream.Write("\"" + St.Lastname + ", " + St.Firstname + "\";");

               OutStream.Write(St.WKP + ";");

               // A TeamID of -1 means the start has no team; the two empty fields keep the same
               // column count as team rows.
               if (St.TeamID == -1)
               {
                  OutStream.Write(";;");
               }
               else
               {
                  OutStream.Write(String.Format("\"{0} {1}\";", St.Club.Label, St.TeamNo));
                  OutStream.Write(String.Format("{0};", St.TeamID));
               }

               OutStream.Write("\"" + St.Club.Label + "\";");

               OutStream.Write(St.Club.VID_FilledString + ";");

               OutStream.Write(St.Stand + ";");

               // Half-schedule contests take the discipline's HPShots; all others take VPShots.
               int ShotCount = ContestControl.IsHalfSchedule(St.Contest) ? ContestControl.Get(St.Contest.CON_ID).Discipline.HPShots : ContestControl.Get(St.Contest.CON_ID).Discipline.VPShots;

               // The shot count is zero-padded to three digits, so code 1.10 with 40 shots is
               // written as 110040.
               OutStream.Write(String.Format("\"-m\";{0}{1:D3};", St.Contest.Discipline.Code.Replace(".", ""), ShotCount));
               // The start date in yyyyMMdd form is followed directly by the time without its
               // colon.
               OutStream.Write(String.Format("\"-D\";{0:yyyyMMdd}{1};", St.StartDate, St.Time.Replace(":", "")));

               OutStream.Write("\r\n");

               // Each row is pushed out to the file before the next start is written.
               OutStream.Flush();
            }

            m.PerformStep();

         }

         // If no contest had any starts, OutStream is still null here; the exception this throws
         // is swallowed so the monitor still finishes.
         try
         {
            OutStream.Flush();
            OutStream.Close();
         }
         catch (Exception)
         { }

         if (OutStream != null)
            OutStream.Dispose();

         m.AddText(0, "Export fertiggestellt...", true);
         m.Refresh();

         // Keeps the finished message on screen for two seconds before Finish is called.
         Thread.Sleep(2000);

         m.Finish();
      }

   }
}
