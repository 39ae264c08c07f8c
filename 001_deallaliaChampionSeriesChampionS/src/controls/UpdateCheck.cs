/*
 * Downloads a small update file into the temporary folder in the background and reports its first
 * line as a version string to subscribers. StartDownload deletes any earlier copy, picks one of
 * two addresses by licence association and starts an asynchronous download. The completion handler
 * reads the file into the shared version field and then raises OnFileDownloaded with that value.
 */
using System;
using System.Net;
using System.IO;
using System.ComponentModel;
using de.allalia.ChampionSeries.Modules.Configurator.InterOp;
using de.allalia.Libraries.IO;
using de.allalia.Framework.Licence;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.ChampionShot.controls
{
    public class UpdateCheck : IUpdateCheck
    {
        /// <summary>
        /// Fixed per instance, so every download overwrites the same file.
        /// </summary>
        private string file = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Application.Pathes.Temporary") + "\\update";
        /// <summary>
        /// Reported when nothing valid was read; an empty download leaves the previous value
        /// unchanged.
        /// </summary>
        private string version = "Error";

        public UpdateCheck() 
        {
        }

        private event EventHandler OnFileDownloaded;

        /// <summary>
        /// Explicit interface event that forwards to the private event, so handlers added through
        /// IUpdateCheck are the ones the completion handler calls.
        /// </summary>
        event EventHandler IUpdateCheck.OnFileDownloaded
        {
            add { OnFileDownloaded += value; }
            remove { OnFileDownloaded -= value; }
        }

        private const string uname = "<username>";
        private const string cred = "<password>";

        public void StartDownload()
        {
            try
            {
                // Deleting first stops a stale file from being read back if this download never
                // writes one; a failed delete is only logged and the download still starts.
                checkFile();
            }
            catch (Exception e)
            {
                Log.Err.WriteLine(this, "Delete failed: " + e.Message);
            }

            NetworkCredential credential = new NetworkCredential(uname, cred);
            CredentialCache cache = new CredentialCache();
            cache.Add(new Uri("http://www.product-site.example/csuc"), "Basic", credential);

            WebClient _client = new WebClient();
            _client.Credentials = cache;
            _client.DownloadFileCompleted += new AsyncCompletedEventHandler(_client_DownloadFileCompleted);

            try
            {
                // Only an exact match selects the first address; every other association gets the
                // second.
                if (LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0)
                {
                    _client.DownloadFileAsync(new Uri("https://www.vendor-site.example/csuc/update-pssb"), file);
                }
                else
                {
                    _client.DownloadFileAsync(new Uri("https://www.vendor-site.example/csuc/update-rsb"), file);
                }
            }
            catch (Exception e)
            {
                // Only errors raised while starting the download land here; later failures reach
                // the completion handler, which does not read e.Error.
                Log.Err.WriteLine(this, "Download failed: " + e.Message);
                version = "Error";
            }
        }

        private void _client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                FileInfo fi = new FileInfo(file);

                // A missing file makes Length throw, so the catch sets "Error"; a zero-length file
                // skips the read and keeps the earlier version.
                if (fi.Length > 0)
                {
                    StreamReader reader = File.OpenText(file);
                    string tempVersion = reader.ReadLine();
                    reader.Close();
                    reader.Dispose();
                    version = tempVersion;
                }
            }
            catch (Exception ex)
            {
                Log.Err.WriteLine(this, "Check failed: " + ex.Message);
                version = "Error";
            }

            // Copied to a local so a handler removed between the check and the call cannot cause a
            // null call.
            EventHandler fileDownloaded = OnFileDownloaded;
            if (fileDownloaded != null)
            {
                // Passed as plain EventArgs, so subscribers must cast to UpdateCheckEventArgs to
                // read Version.
                UpdateCheckEventArgs up = new UpdateCheckEventArgs();
                up.Version = version;
                fileDownloaded(this, up);
            }
        }

        private void checkFile()
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }
    }
}
