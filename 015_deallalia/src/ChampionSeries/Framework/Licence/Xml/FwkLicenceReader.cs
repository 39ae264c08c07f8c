/*
 * Reads an XML licence file into a LicenceDS data set and copies the first licence row, plus every
 * number and module row, into a LicenceFile. It then checks an RSA signature over that object's
 * string form, using the key XML held by Application. Application must be set before CheckLicence
 * is called. A failed check or any exception gives null, and a valid licence can optionally be
 * stored in LicenceHost.
 */
namespace de.allalia.ChampionSeries.Framework.Licence.Xml
{
	using System;
	using System.Windows.Forms;
	using System.Xml;
	using System.Text;
	using System.Security.Cryptography;
	using System.Data;
	using de.allalia.ChampionSeries.Framework.Licence.Data;


	internal class FwkLicenceReader : ILicenceReader
	{
		/// <summary>
		/// If this is null when CheckLicence runs, the call at FromXmlString throws and the result
		/// is null.
		/// </summary>
		private LicensedApplication _application;

		public LicensedApplication Application 
		{
			get {return _application;}
			set {_application = value;}
		}

		public FwkLicenceReader()
		{
			// noting to do here
		}

		public LicenceFile CheckLicence(string lic_file)
		{
			// Verifies the licence without storing it in LicenceHost.
			return CheckLicence( lic_file, false );
		}

		public LicenceFile CheckLicence(string lic_file, bool load_in_licence_host )
		{
			LicenceFile file_licence = null;

			try
			{
				LicenceDS ds_licence = new LicenceDS();
				ds_licence.ReadXml( lic_file );

				file_licence = new LicenceFile();

				// Only row 0 of the licence table is read, so an empty table throws and ends in
				// null.
				file_licence.Application = ds_licence.licence.Rows[0]["application"].ToString();
				
				// get type of licence
				file_licence.LicenceType = file_licence.Converter.ToType( ds_licence.licence.Rows[0]["type"].ToString() );

				// get numbers
				foreach (DataRow rrow in ds_licence.number.Rows)
				{
					file_licence.Numbers.Add( rrow[ds_licence.number.number_TextColumn].ToString() );
				}

				// get switching from week to week
				file_licence.LicenceSwitching = Boolean.Parse( ds_licence.licence.Rows[0]["switching"].ToString() );
				
				// get licensee
				file_licence.Licensee = ds_licence.licence.Rows[0]["licensee"].ToString();

				// get name
				file_licence.Name = ds_licence.licence.Rows[0]["name"].ToString();

				// get association
				file_licence.Association = ds_licence.licence.Rows[0]["association"].ToString();

				// get date
				file_licence.LicenceTime = DateTime.Parse( ds_licence.licence.Rows[0]["date"].ToString() );

				// get modules
				foreach ( DataRow mrow in ds_licence.module.Rows)
				{
					file_licence.Modules.Add( mrow[ds_licence.module.module_TextColumn].ToString() );
				}

				// get signature
				string signature = ds_licence.licence.Rows[0]["signature"].ToString();

				// release license data set
				ds_licence.Clear();
				ds_licence.Dispose();
			
				// verify signature
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString( _application.Key );

				// The signature covers LicenceFile.ToString(), so this has to run after every
				// field is filled. ASCII encoding turns any non-ASCII character into '?' before
				// the data is hashed.
				char[] chars = file_licence.ToString().ToCharArray();
				byte[] bytes = Encoding.ASCII.GetBytes( chars, 0, chars.Length );
				// Uses a SHA-1 hash. A signature that is not valid Base64 throws here and is
				// caught.
				bool result = rsa.VerifyData( bytes, new SHA1CryptoServiceProvider(), Convert.FromBase64String( signature) );

				rsa.Clear();

				if ( !result )
				{
					file_licence = null;
				}
				else if ( load_in_licence_host )
				{
					// Reached only when the signature is valid.
					LicenceHost.CurrentLicence = file_licence;
				}
			}
			catch 
			{
				// Missing columns, bad dates or booleans, and bad key XML all end here, so the
				// caller only ever sees null.
				file_licence = null;
			}

			return file_licence;
		}
	}
}
