/*
 * Reads a licence XML file into a typed dataset, copies its first licence row, number rows and
 * module rows into a LicenceFile, then verifies an RSA signature with SHA1 over the ASCII bytes of
 * that object's ToString output, using the key XML in Application.Key. Application must be set
 * before CheckLicence is called. Every exception is caught, so a malformed file, a missing key or
 * a failed signature all yield null. On success the result can also be published to
 * LicenceHost.CurrentLicence.
 */
using System;
using System.Text;
using de.allalia.Framework.Licence.Data;
using System.Xml;
using System.Data;
using System.Security.Cryptography;

namespace de.allalia.Framework.Licence.Xml
{
    internal class FwkLicenceReader : ILicenceReader
    {
        /// <summary>
        /// Supplies the key for verification; if it is null, the Key access throws and CheckLicence
        /// returns null.
        /// </summary>
        private LicensedApplication _application;

        public LicensedApplication Application
        {
            get { return _application; }
            set { _application = value; }
        }


        public FwkLicenceReader()
        {
        }

        #region ILicenceReader Member

        public LicenceFile CheckLicence(string lic_file)
        {
            return CheckLicence(lic_file, false);
        }

        public LicenceFile CheckLicence(string lic_file, bool load_in_licence_host)
        {
            LicenceFile lf;
            try
            {
                LicenceDS lic = new LicenceDS();
                lic.ReadXml(lic_file);
                lf = new LicenceFile();
                // Only the first licence row is read; an empty table throws and the result is
                // null.
                lf.Application = lic.licence.Rows[0]["application"].ToString();
                lf.LicenceType = lf.Converter.ToType(lic.licence.Rows[0]["type"].ToString());

                foreach (DataRow r in lic.number.Rows)
                {
                    lf.Numbers.Add(r[lic.number.number_TextColumn].ToString());
                }

                // bool.Parse accepts only true or false in any letter case, so other text ends in
                // null.
                lf.LicenceSwitching = bool.Parse(lic.licence.Rows[0]["switching"].ToString());
                lf.Licensee = lic.licence.Rows[0]["licensee"].ToString();
                lf.Name = lic.licence.Rows[0]["name"].ToString();
                lf.Association = lic.licence.Rows[0]["association"].ToString();
                lf.LicenceTime = DateTime.Parse(lic.licence.Rows[0]["date"].ToString());

                foreach (DataRow r in lic.module.Rows)
                {
                    lf.Modules.Add(r[lic.module.module_TextColumn].ToString());
                }

                // Taken before the dataset is cleared, since it is needed after disposal.
                string signature = lic.licence.Rows[0]["signature"].ToString();

                lic.Clear();
                lic.Dispose();

                RSACryptoServiceProvider prov = new RSACryptoServiceProvider();
                prov.FromXmlString(_application.Key);
                // The signed data is this object's string form, so it must match what the signer
                // produced byte for byte.
                char[] chars = lf.ToString().ToCharArray();
                byte[] tmp = Encoding.ASCII.GetBytes(chars, 0, chars.Length);
                // A signature that is not valid Base64 throws and ends in null.
                bool OK = prov.VerifyData(tmp, new SHA1CryptoServiceProvider(), Convert.FromBase64String(signature));

                prov.Clear();

                if (!OK)
                {
                    lf = null;
                }
                else if (load_in_licence_host)
                {
                    // Lizenzierungsrechner aktualisieren 
                    LicenceHost.CurrentLicence = lf;
                }
            }
            catch
            {
                lf = null;
            }

            return lf;
        }

        #endregion
    }
}
