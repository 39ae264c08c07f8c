/*
 * Holds where licence files live, reading everything from application properties at construction:
 * the licence folder, the file extension, and the used and demo licence file names. The folder
 * stays fixed, while the other values can be replaced through the properties. GetNewFileName
 * searches that folder for the first free five-digit name. AddedLicenceFileName calls it once and
 * keeps the result.
 */
using System;
using de.allalia.Framework.Database;
using static de.allalia.Framework.Database.Constants;
using de.allalia.Framework.Licence.Data;
using de.allalia.Libraries;
using static de.allalia.Libraries.IO.Log;
using de.allalia.Libraries.Properties;
using System.IO;
using System.Windows.Forms;

namespace de.allalia.Framework.Licence.Data
{
    public class LicenceData
    {
        #region class variables

        /// <summary>
        /// Folder for new licence files; GetNewFileName builds paths under it with a backslash
        /// separator.
        /// </summary>
        private readonly String lic_path;

        private String _file_ext;
        private String _lic_file;

        private String _added_lic_file_name;

        private String _demo_lic_file;

        private Boolean use_install_text = true;

        #endregion

        #region Clazz
        public LicenceData ()
        {
            lic_path = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.Path").ToString();
            _file_ext =
                ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.FileExtension").ToString();
            _lic_file =
                ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.UsedLicence").ToString();
            _demo_lic_file = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.DemoLicence").ToString();
        }
        #endregion

        #region properties

        public String LicenceFileExtension
        {
            get { return _file_ext; }
            set { _file_ext = value; }
        }

        public String LicenceFile
        {
            get { return _lic_file; }
            set { _lic_file = value; }
        }

        public String AddedLicenceFileName
        {
            get
            {
                // Computed on first read and then cached, so a file created in the folder
                // afterwards does not move this name; assigning null makes the next read search
                // again.
                if (_added_lic_file_name == null)
                {
                    _added_lic_file_name = GetNewFileName();
                }
                return _added_lic_file_name;
            }
            set { _added_lic_file_name = value; }
        }

        public String DemoLicFile
        {
            get { return _demo_lic_file; }
            set { _demo_lic_file = value; }
        }

        public Boolean UseInstallText
        {
            get { return use_install_text; }
            set { use_install_text = value; }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Tries 00000, 00001 and so on, and returns the first path whose file does not exist. For
        /// example, with 00000 and 00001 present it returns folder\00002. No extension is appended.
        /// </summary>
        public String GetNewFileName()
        {
            int count = 0;
            String filename;
            do
            {
                filename = this.FillNumber(count++, 5);
            } while (File.Exists(this.lic_path + "\\" + filename));
            return this.lic_path + "\\" + filename;
        }

        private String FillNumber(int number, int digit_count)
        {
            // Only pads, never cuts: FillNumber(7, 5) gives "00007", while 123456 stays six
            // digits.
            String result = number.ToString();
            while (result.Length < digit_count)
            {
                result = "0" + result;
            }
            return result;
        }

        #endregion

    }
}
