using System;
using System.IO;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.Framework.Licence.Data
{
    /// <summary>
    /// Wird für die verschiedene Daten gebraucht.
    /// </summary>
    public class LicenceData
    {
        private String lic_path;            /** Der Licensenpfad, der in der properties-Datei obtained wird. */
        private String _file_ext;           /** Dateinendungen für Lizenzdateien. */
        private String _lic_file;           /** Die gültige Lizenzdatei. */
        private String _added_lic_file_name = null;    /** Der Name einer Datei, die vor dem Start der Anwendung hinzugefügt wird. */
        private String _demo_lic_file;      /** Demolizenzdatei. */
        private bool use_install_text = true;

        public LicenceData()
        {
            // Each property must exist in the application properties; a missing key makes ToString
            // throw here.
            lic_path = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.Path").ToString();
            _file_ext = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.FileExtension").ToString();
            _lic_file = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.UsedLicence").ToString();
            _demo_lic_file = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Security.Licence.DemoLicence").ToString();
        }

        /// <summary>
        /// Die Getter und Setter für die Lizenzendungen.
        /// </summary>
        public String LicenceFileExtension
        {
            get { return _file_ext; }
            set { _file_ext = value; }
        }

        /// <summary>
        /// Die Getter und Setter für die gültige Lizenzdateien.
        /// </summary>
        public String LicenceFile
        {
            get { return _lic_file; }
            set { _lic_file = value; }
        }

        /// <summary>
        /// Die Getter und Setter für den Namen der hinzugefügten Lizenzdateien.
        /// </summary>
        public String AddedLicenceFileName
        {
            // A free file name is chosen once and then reused, even if that file is created by the
            // time of a later read.
            get { if (_added_lic_file_name == null) _added_lic_file_name = GetNewFileName(); return _added_lic_file_name; }
            set { _added_lic_file_name = value; }
        }

        /// <summary>
        /// Die Getter und Setter für die Demolizenzdatei.
        /// </summary>
        public String DemoLicFile
        {
            get { return _demo_lic_file; }
            set { _demo_lic_file = value; }
        }

        /// <summary>
        /// Die Getter und Setter für die Verwendung der Install-Text.
        /// </summary>
        public bool UseInstallText
        {
            get { return use_install_text; }
            set { use_install_text = value; }
        }

        /// <summary>
        /// Returns the first unused five-digit name in the licence folder, e.g. "00000", then
        /// "00001" if that exists.
        /// </summary>
        public String GetNewFileName()
        {
            int file_i = 0;
            String renamed = null;
            do
            {
                renamed = FillNumber(file_i++, 5);
            }
            while (File.Exists(lic_path + "\\" + renamed));

            return lic_path + "\\" + renamed;
        }

        private String FillNumber(int number, int digit_count)
        {
            String ret = number.ToString();
            while (ret.Length < digit_count) ret = "0" + ret;
            return ret;
        }
    } // class
} // namespace
