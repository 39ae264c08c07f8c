using System;
using System.Drawing;
using de.allalia.ChampionSeries.Framework.Licence.Xml;
using de.allalia.Libraries.Properties;

namespace de.allalia.ChampionSeries.Framework.Licence.Data
{
    /// <summary>
    /// Die LicensedApplication enthaltet alle Daten zu einer zu verwendenden Anwendung.
    /// </summary>
    public class LicensedApplication
    {
        private string sApplicationName;        /** Der Anwendungsname */
        private string sVerifyMode;             /** Legt fest mit welcher Art die Lizenz geprüft werden soll. */
        private ILicenceReader reader;          /** Der verwendete LizenzReader */
        private string sUrl;                    /** Die URL der Anwendung */
        private Bitmap imgLogo;                 /** Supportlogo der Applikation */
        private string sKey;                    /** Der RSA-Schlüssel zur Prüfung der Lizenz */

        public LicensedApplication()
        {
            sApplicationName = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString();
            sUrl = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.URL").ToString();
            imgLogo = (Bitmap)ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Logo");
            // Builds the RSA public key in the XML RSAKeyValue form from the stored modulus and
            // exponent; the values are inserted unchecked.
            sKey = "<RSAKeyValue><Modulus>" + ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Licence.Modulus").ToString()
                + "</Modulus><Exponent>" + ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Licence.Exponent").ToString()
                + "</Exponent></RSAKeyValue>";
            sVerifyMode = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Licence.VerifyMode").ToString();
            // Only the exact, case-sensitive value "CHAMPIONSHOT" selects CSLicenceReader; every
            // other value uses FwkLicenceReader.
            if (sVerifyMode.Equals("CHAMPIONSHOT")) reader = new CSLicenceReader();
            else reader = new FwkLicenceReader();
            // The reader gets a back reference to this application so it can reach its key and
            // settings.
            reader.Application = this;
        }

        /// <summary>
        /// default getter für Anwendungsname.
        /// </summary>
		public String ApplicationName
		{
            get { return sApplicationName; }
		}

        /// <summary>
        /// default getter und setter für verify-type.
        /// </summary>
        public String VerifyMode
        {
            get { return sVerifyMode; }
            // Changing VerifyMode later does not swap the reader chosen in the constructor.
            set { sVerifyMode = value; }
        }

        /// <summary>
        /// default getter für Reader.
        /// </summary>
        public ILicenceReader Reader
        {
            get { return reader; }
        }

        /// <summary>
        /// default getter und setter für URL.
        /// </summary>
        public String URL
        {
            get { return sUrl; }
            set { sUrl = value; }
        }

        /// <summary>
        /// default getter für Supportlogo der Application.
        /// </summary>
        public Bitmap Logo
        {
            get { return imgLogo; }
        }

        /// <summary>
        /// default getter für RSA-Key.
        /// </summary>
        public String Key
        {
            get { return sKey; }
        }
	}
}
