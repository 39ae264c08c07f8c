/*
 * Collects the identity of the running application from application properties: name, URL, logo,
 * the public key for licence checks and the verify mode. The constructor also picks the licence
 * reader from that mode and hands it this object, so the reader can use these values.
 */
using System;
using System.Drawing;

using de.allalia.Framework.Licence.Xml;

using de.allalia.Libraries;
using de.allalia.Libraries.Properties;

namespace de.allalia.Framework.Licence.Data
{
    public class LicensedApplication
    {
        #region constructor
        
        public LicensedApplication()
        {
            this.ApplicationName = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Name").ToString();
            this.URL = ApplicationProperties.Get("de.allalia.ChampionSeries.Application.URL").ToString();
            this.Logo = (Bitmap) ApplicationProperties.Get("de.allalia.ChampionSeries.Application.Logo");
            // Builds the RSA public key in the RSAKeyValue XML layout, inserting the stored
            // modulus and exponent strings unchanged.
            this.Key = "<RSAKeyValue>" +
                "<Modulus>" + ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Licence.Modulus").ToString()
                    + "</Modulus>" +
                "<Exponent>" + ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Licence.Exponent").ToString()
                    + "</Exponent>" +
                "</RSAKeyValue>";
            this.VerifyMode = ApplicationProperties.Get("de.allalia.ChampionSeries.Framework.Licence.VerifyMode").ToString();
            // Only the exact text CHAMPIONSHOT selects CSLicenceReader; any other value selects
            // FwkLicenceReader. The choice is made once, so setting VerifyMode later does not
            // change Reader.
            if (VerifyMode.Equals("CHAMPIONSHOT"))
            {
                Reader = new CSLicenceReader();
            } else {
                Reader = new FwkLicenceReader();
            }
            Reader.Application = this;
        }

        #endregion

        #region properties

        public String ApplicationName { get; }

        public String VerifyMode { get; set; }

        public ILicenceReader Reader { get; }

        public String URL { get; set; }

        public Bitmap Logo { get; }

        public String Key { get; }

        #endregion
    }
}
