/*
 * Packages the open championship database into a compressed report file at the caller's path, with
 * a three-step progress monitor shown meanwhile. The database is copied to a temporary file and
 * zipped into a second temporary file, which is then copied to the destination. Failures during
 * compression or the final copy are logged rather than thrown, and both temporary files are
 * removed either way.
 */
#region

using System;
using System.IO;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Properties;
using de.allalia.Libraries.Utils;

#endregion

namespace de.allalia.ChampionSeries.Modules.Configurator.db.vm
{
    public class CSExportHandler
    {
        public CSExportHandler() {}
        public void CreateReport(string save_filename)
        {
            var monitor = new Monitor();
            // The step count of 3 matches the three PerformStep calls below.
            monitor.Init("VMReport-Datei wird erstellt...", 3, ChampionshipControl.Configurator);
            monitor.Show();
            monitor.Refresh();

            var sender = DB_Settings.GetString("sender", LicenceHost.CurrentLicence.Name);

            monitor.PerformStep();

            var champ_filename = ChampionshipControl.Instance.ProjectInfo.DBFilename;
            var tmp_path = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary");
            var tmp_zipfile = tmp_path + "\\vmreport.dbf";
            // File.Copy without the overwrite flag throws if the target exists, so any leftover
            // copy is deleted first.
            if (File.Exists(tmp_zipfile)) File.Delete(tmp_zipfile);
            File.Copy(champ_filename, tmp_zipfile);

            var zip_filename = tmp_path + "\\vmexport.tmp";
            if (File.Exists(zip_filename)) File.Delete(zip_filename);

            monitor.PerformStep();

            try
            {
                // A false result from ZipUtil becomes an exception, so the catch logs it and the
                // finally still cleans up.
                if (!ZipUtil.ZipFile(zip_filename, tmp_zipfile)) throw new Exception("Ausgabefehler beim komprimieren");
                if (File.Exists(tmp_zipfile)) File.Delete(tmp_zipfile);
                monitor.PerformStep();
                monitor.Finish();
                if (File.Exists(save_filename)) File.Delete(save_filename);
                File.Copy(zip_filename, save_filename);
                File.Delete(zip_filename);
            }
            catch (Exception e)
            {
                var message = "Die VMReport-Datei konnte nicht erstellt werden:\n" + e.Message;
                ModuleContext.Instance.MessageBoxes.LogAlert("CSExportHandler:CreateReport()", message);
            }
            finally
            {
                // This cleanup runs whether the zip and copy succeeded or failed.
                if (File.Exists(tmp_zipfile)) File.Delete(tmp_zipfile);
                if (File.Exists(zip_filename)) File.Delete(zip_filename);
                monitor.Finish();
            }
        }

        public void Dispose() { }
    }
}
