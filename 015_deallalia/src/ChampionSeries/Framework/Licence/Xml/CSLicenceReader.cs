/*
 * Validates a licence XML file and turns it into a LicenceFile, returning null when anything
 * fails. The file is read into a DataSet, integer values from columns whose caption starts with
 * "number" are collected, and type, licensee, description, licence key and association come from
 * the first row of the first table. A text built from these fields is checked against the base64
 * signature with the RSA public key in Application.Key, and the licence type is then matched
 * against the application name. Application must be set before CheckLicence is called.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Resources;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Framework.Licence.Xml
{
	internal class CSLicenceReader : ILicenceReader 
	{
        /*
         *  Nummern, die nicht als Lizenzen anerkannt werden
         */
        private static List<string> disabledNumbers = new List<string>() { "91" };

        private LicensedApplication _application = null;
        public LicensedApplication Application
        {
            get { return _application; }
            set { _application = value; }
        }

		public CSLicenceReader()
		{
		}

		public LicenceFile CheckLicence(string lic_file)
		{
            return CheckLicence(lic_file, false);
		}

        /// <summary>
        /// Any exception inside, such as a missing column or an unreadable file or key, is caught
        /// and yields null.
        /// </summary>
        public LicenceFile CheckLicence(string lic_file, bool load_in_licence_host)
        {
            bool lic_ok;
            LicenceFile lf = new LicenceFile();

            try
            {
                int int_item_id = 0;
                DataSet lic_set = new DataSet();
                lic_set.ReadXml(lic_file);

                foreach (DataTable lic_table in lic_set.Tables)
                {
                    foreach (DataRow row in lic_table.Rows)
                    {
                        foreach (DataColumn col in lic_table.Columns)
                        {
                            try
                            {
                                int hug;
                                // A cell counts when it parses as an integer and its column
                                // caption starts with "number"; failures while reading a cell are
                                // ignored by the inner catch.
                                if (int.TryParse(row[int_item_id].ToString(), out hug) && col.Caption.StartsWith("number"))
                                {
                                    if (disabledNumbers.Contains(hug.ToString()) == false)
                                    {
                                        lf.Numbers.Add(hug.ToString());
                                    }
                                }
                            }
                            catch { }
                            int_item_id++;
                        }
                    }
                }

                // Throwing here routes into the outer catch, so a file without accepted numbers
                // yields null.
                if (lf.Numbers.Count == 0) throw new IndexOutOfRangeException();

                // Example: Numbers "12" and "34" give "12#34#", and the Substring below cuts the
                // trailing '#' to "12#34".
                string numberlist = "";
                foreach (string number in lf.Numbers)
                {
                    numberlist += number + "#";
                }

                numberlist = numberlist.Substring(0, numberlist.Length - 1);
                string licencetype = (string)lic_set.Tables[0].Rows[0]["type"];
                string licencee = (string)lic_set.Tables[0].Rows[0]["licensee"];
                string lic_desc = (string)lic_set.Tables[0].Rows[0]["description"];
                string keynry = (string)lic_set.Tables[0].Rows[0]["licence_key"];
                // Defaults to "RSB" when the association column is absent; an association of
                // "PSSB" rejects the file outright.
                string association = "RSB";
                try
                {
                    association = (string)lic_set.Tables[0].Rows[0]["association"];
                }
                catch
                {
                }
                if (association.CompareTo("PSSB") == 0)
                {
                    lic_ok = false;
                    lf = null;
                    return (lf);
                }
                // The signed text is type, number list, licensee and description joined by single
                // spaces, e.g. "T 12#34 L D"; any change in field order or separators breaks
                // verification.
                string licper = licencetype + " " + numberlist + " " + licencee + " " + lic_desc;
                lic_set.Clear();
                lic_set.Dispose();

                //------------ Key
                RSACryptoServiceProvider csp = new RSACryptoServiceProvider();

                // Application.Key holds the RSA public key in XML form, and VerifyData below
                // checks a SHA-1 signature over the ASCII bytes.
                csp.FromXmlString(_application.Key);
                char[] lic_key_words = licper.ToCharArray();
                // ASCII encoding turns non-ASCII characters such as umlauts into '?', so
                // verification succeeds only if the signature was made over the same bytes.
                byte[] lic_key_bytes = System.Text.Encoding.ASCII.GetBytes(lic_key_words, 0, lic_key_words.Length);
                //------------

                lic_ok = csp.VerifyData(lic_key_bytes, new SHA1CryptoServiceProvider(), Convert.FromBase64String(keynry));
                csp.Clear();

                // After the signature check, "ChampionShot" refuses "VMReport" licences and
                // "VM-Report" accepts only them; other application names skip this check.
                if (Application.ApplicationName.CompareTo("ChampionShot") == 0)
                {
                    if (licencetype.CompareTo("VMReport") == 0) lic_ok = false;
                }
                else if (Application.ApplicationName.CompareTo("VM-Report") == 0)
                {
                    if (licencetype.CompareTo("VMReport") != 0) lic_ok = false;
                }

                if (lic_ok == true)
                {
                    lf.Application = _application.ApplicationName;
                    lf.LicenceType = lf.Converter.ToType(licencetype);
                    lf.NumberString = numberlist;
                    lf.LicenceSwitching = true;
                    lf.Licensee = licencee;
                    lf.Name = lic_desc;
                    lf.Association = association;
                    lf.LicenceTime = DateTime.Now;
                    // The wildcard module entry is added to every accepted licence.
                    lf.Modules.Add("*");

                    // Only with load_in_licence_host set does an accepted licence become
                    // LicenceHost.CurrentLicence; the one-argument overload never changes it.
                    if (lic_ok && load_in_licence_host)
                    {
                        LicenceHost.CurrentLicence = lf;
                    }
                }
                else
                {
                    lf = null;
                }
            }
            catch
            {
                lic_ok = false;
                lf = null;
            }
            return (lf);
        }
    }
}
