/*
 * Reads an XML licence file into a DataSet, collects its number fields and checks an RSA signature
 * with SHA-1 over text built from the type, numbers, licensee and description, using the key of
 * the assigned LicensedApplication. Application must be set before CheckLicence is called. Any
 * exception, failed signature or refused combination yields null. A valid file yields a filled
 * LicenceFile, which also becomes LicenceHost.CurrentLicence when requested.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

using de.allalia.Framework.Licence.Data;

namespace de.allalia.Framework.Licence.Xml
{
	internal class CSLicenceReader : ILicenceReader
	{
		/// <summary>
		/// enthält alle dauerhaft gesperrten Lizenzen
		/// </summary>
		/// <remarks>
		/// Item1: Oraganisation
		/// Item2: Nummer
		/// Item3: Typ
		/// </remarks>
		private static readonly List<(string, string, string)> disabledLicences = new List<(string, string, string)>()
		{
			("RSB", "91", "K")
		};

		private LicensedApplication _application;
		public LicensedApplication Application 
		{ 
			get{ return (_application); } 
			set{ _application = value; }
		}

		public CSLicenceReader()
		{
		}

		/// <summary>
		/// Checks the file without changing LicenceHost.CurrentLicence.
		/// </summary>
		public LicenceFile CheckLicence(string lic_file)
		{
			return(this.CheckLicence(lic_file, false));
		}

		public LicenceFile CheckLicence(string lic_file, bool load_in_licence_host)
		{
			bool check;
			LicenceFile retVal = new LicenceFile();

			try
			{

				DataSet dsLic = new DataSet();

				dsLic.ReadXml(lic_file);

				string type        = (string)(dsLic.Tables[0].Rows[0]["type"]       );
				string licensee    = (string)(dsLic.Tables[0].Rows[0]["licensee"]   );
				string description = (string)(dsLic.Tables[0].Rows[0]["description"]);
				retVal.Signature = (string)(dsLic.Tables[0].Rows[0]["licence_key"]);
                // Files without an association column fall back to "RSB"; reading the missing
                // column throws, and the inner catch swallows it.
                string association = "RSB";
                try
                {
                    association = (string)(dsLic.Tables[0].Rows[0]["association"]);
                }
                catch
                {
                    // Unter Umständen nicht vorhanden!
                }

				// Each column whose name and caption start with "number" and whose value parses as
				// an integer adds that integer, unless the triple (association, number, type) is
				// in disabledLicences. The int round trip drops leading zeros, so "007" becomes
				// "7".
				int count = 0;

				foreach (DataTable dt in dsLic.Tables)
				{
					foreach (DataRow dr in dt.Rows)
					{
						foreach (DataColumn dc in dt.Columns)
						{
							if(dc.ColumnName.StartsWith("number"))
							{
								if ( int.TryParse(dr[count]?.ToString(), out int num))
								{
									if ((dc.Caption.StartsWith("number")) && !disabledLicences.Contains( (association, num.ToString(), type ) ) )
									{
										retVal.Numbers.Add(num.ToString());
									}
								}
							}
							count++;
						}
					}
				}

				// The thrown exception goes to the outer catch, which turns the result into null.
				if (retVal.Numbers.Count == 0)
				{
					throw (new IndexOutOfRangeException());	// Number columns not found!
				}

				string all_numbers	= string.Join("#", retVal.Numbers);
	        
				// For example, type K, numbers 12 and 34, licensee L and description D give "K
				// 12#34 L D"; the signature must match the ASCII bytes of this text.
				string data_to_check = type + " " + all_numbers + " " + licensee + " " + description;

				dsLic.Clear();
				dsLic.Dispose();
	        
				RSACryptoServiceProvider rsaPr = new RSACryptoServiceProvider();

				rsaPr.FromXmlString(_application.Key);

				char[] charData = data_to_check.ToCharArray();
				byte[] bytData  = Encoding.ASCII.GetBytes(charData,0,charData.Length);
            

				check = rsaPr.VerifyData( bytData, new SHA1CryptoServiceProvider(), Convert.FromBase64String(retVal.Signature) );

				rsaPr.Clear();

				// These application and association rules run after verification and can only turn
				// check to false, never to true.
				if(Application.ApplicationName.CompareTo("ChampionShot") == 0)
				{
					if(type.CompareTo("VMReport") == 0)
					{
                        // ChampionShot lädt keine VMReport-Lizenzen.
						check = false;
					}
				}
				else if (Application.ApplicationName.CompareTo("VM-Report") == 0)
				{
					if( type.CompareTo("VMReport") != 0)
					{
						check = false;
					}
				}

				if (association.CompareTo("PSSB") == 0 && type != "C")
				{
					check = false; // PSSB-Lizenz muss vom Typ C sein!
				}

				// On success Modules gets the single wildcard entry and LicenceTime gets the
				// current local time.
				if(check)
				{
					retVal.Application    = _application.ApplicationName;
					retVal.LicenceType    = retVal.Converter.ToType(type);
					retVal.NumberString   = all_numbers;
					retVal.LicenceSwitching = true;				
					retVal.Licensee       = licensee;
					retVal.Name			  = description;
					retVal.Association	  = association;
					retVal.LicenceTime    = DateTime.Now;

					retVal.Modules.Add("*");

					if(check && load_in_licence_host)
					{
						LicenceHost.CurrentLicence = retVal;
					}
				}
				else
				{
					retVal = null;
				}
			}
			catch
			{
				retVal = null;
			}
			return(retVal);
		}
	}
}
