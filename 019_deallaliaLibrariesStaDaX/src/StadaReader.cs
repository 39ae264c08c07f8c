/*
 * Reads club records from an XML file into Club objects, checking required elements in document
 * order. The constructor opens a forward-only XmlTextReader on the path, and GetClubObjects moves
 * that reader from one club element to the next, filling id, name, bank data and the default
 * contact address. A club with a missing or misplaced element, or an empty street, postal code or
 * city, is left out. An error line with the raw XML is collected for it, and all lines are printed
 * to the console before the list is returned. Because the reader only moves forward, a later call
 * continues where the previous one stopped.
 */
namespace de.allalia.Libraries.StaDaX
{
	using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml;

    using de.allalia.ChampionSeries.Framework.Objects;
    using de.allalia.ChampionSeries.Framework.Objects.StaticData;
    using de.allalia.ChampionSeries.Framework.Objects.accounting;

	public class StadaReader
	{
		public enum FileType
		{
			UNKNOWN,
			CLUB,
			PERSON
		}

		/// <summary>
		/// The reader shared by the constructor and GetClubObjects; its position carries over from
		/// one call to the next.
		/// </summary>
		private readonly XmlTextReader xmlReader;
        /// <summary>
        /// As a field, this keeps lines from earlier calls, so each call prints them again.
        /// </summary>
        private readonly List<string> _errorList = new List<string>();

		public StadaReader(string sPath)
		{
			xmlReader = new XmlTextReader(sPath);
			// With no resolver, the reader does not fetch external DTDs or entities the file
			// refers to.
			xmlReader.XmlResolver = null;
		}

		/// <summary>
		/// importiert das STADAX / XML-Format
		/// </summary>
		public List<Club> GetClubObjects()
		{
			var l = new List<Club>();
			// Holds the last parsed club id for error messages; it is empty until the first id is
			// read, and a club lacking club_id is logged with the previous club's id.
			string SPID = "";
			while (xmlReader.ReadToFollowing("club"))
			{
				var club = new Club(  Club.Associations.NONE  );
				if (xmlReader.ReadToDescendant("club_id"))
				{
					// The first character of the text is dropped and the rest parsed, so "X42"
					// gives 42; an empty or non-numeric remainder throws and ends the whole
					// import.
					club.VID = int.Parse(xmlReader.ReadString().Substring(1));
					SPID = club.VID.ToString();
				}
				else
				{
					// ReadOuterXml consumes the current node, and continue resumes the search for
					// the next club from there, discarding the partly filled club.
					_errorList.Add("VID-Fehler: " + SPID + xmlReader.ReadOuterXml());
					continue;
				}
				if (xmlReader.ReadToNextSibling("name"))
				{
					club.Label = xmlReader.ReadString();
				}
				else
				{
					_errorList.Add("Name-Fehler: " + SPID + xmlReader.ReadOuterXml());
					continue;
				}

				// The bankdata children must follow the order holder, number, code, name, payment
				// method, since each is found with ReadToNextSibling from the one before.
				if (xmlReader.ReadToNextSibling("bankdata"))
				{
					club.Adress = new ContactAddress();
					club.BankData = new BankData();
					if (xmlReader.ReadToDescendant("account_holder"))
					{
						club.BankData.Owner = xmlReader.ReadString();
					}
					else
					{
						_errorList.Add("account_holder-Fehler: " + SPID + xmlReader.ReadOuterXml());
						continue;
					}
					if (xmlReader.ReadToNextSibling("account_number"))
					{
						club.BankData.AccountNo = xmlReader.ReadString();
					}
					else
					{
						_errorList.Add("account_number-Fehler: " + SPID + xmlReader.ReadOuterXml());
						continue;
					}
					if (xmlReader.ReadToNextSibling("bank_code"))
					{
						club.BankData.BankCode = xmlReader.ReadString();
					}
					else
					{
						_errorList.Add("bank_code-Fehler: " + SPID + xmlReader.ReadOuterXml());
						continue;
					}
					if (xmlReader.ReadToNextSibling("bank_name"))
					{
						club.BankData.Institution = xmlReader.ReadString();
					}
					else
					{
						_errorList.Add("bank_name-Fehler: " + SPID + xmlReader.ReadOuterXml());
						continue;
					}

					if (xmlReader.ReadToNextSibling("paymentmethod"))
					{
						// Only the exact text "Einzug" selects Einzug; any other value, including
						// empty, becomes Ueberweisung.
						if (xmlReader.ReadString().CompareTo("Einzug") == 0)
							club.BankData.PaymentMethod = BankData.PaymentMethods.Einzug;
						else
							club.BankData.PaymentMethod = BankData.PaymentMethods.Ueberweisung;
					}
					else
					{
						_errorList.Add("Paymentmethod-Fehler: " + SPID + xmlReader.ReadOuterXml());
						continue;
					}
				}
				else
				{
					// Unlike the other messages, this one carries no club id.
					_errorList.Add("Bankdata-Fehler: " + xmlReader.ReadOuterXml());
					continue;
				}

				// Steps at least one node forward and keeps stepping while the current node is
				// named location or club, then reads one more node; the node reached decides what
				// happens below.
				do
				{
					xmlReader.Read();
				} while (xmlReader.Name.CompareTo("location") == 0 || xmlReader.Name.CompareTo("club") == 0);
				xmlReader.Read();
				// stellt sicher, dass Sub-Vereine (ohne Kontaktliste!) ignoriert werden
				if (xmlReader.Name.CompareTo("club") == 0)
				{
					_errorList.Add("location-Fehler: " + SPID + xmlReader.ReadOuterXml());
					continue;
				}

				if (xmlReader.ReadToNextSibling("contactlist"))
				{
					if (xmlReader.ReadToDescendant("default_contact"))
					{
						club.Adress = new ContactAddress();
						if (xmlReader.ReadToDescendant("name"))
						{
							club.Adress.Name = xmlReader.ReadString();
						}
						else
						{
							_errorList.Add("name-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
							continue;
						}
						if (xmlReader.ReadToNextSibling("street"))
						{
							club.Adress.Street = xmlReader.ReadString();
							// Street, postal code and city must be non-empty, while email and
							// phone number only have to be present.
							if (club.Adress.Street.Length == 0)
							{
								_errorList.Add("street-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
								continue;
							}
						}
						else
						{
							_errorList.Add("street-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
							continue;
						}
						if (xmlReader.ReadToNextSibling("postal_code"))
						{
							club.Adress.ZipCode = xmlReader.ReadString();
							if (club.Adress.ZipCode.Length == 0)
							{
								_errorList.Add("postal_code-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
								continue;
							}
						}
						else
						{
							_errorList.Add("postal_code-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
							continue;
						}
						if (xmlReader.ReadToNextSibling("city"))
						{
							club.Adress.City = xmlReader.ReadString();
							if (club.Adress.City.Length == 0)
							{
								_errorList.Add("city-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
								continue;
							}
						}
						else
						{
							_errorList.Add("city-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
							continue;
						}
						if (xmlReader.ReadToNextSibling("email"))
						{
							club.Adress.EMail = xmlReader.ReadString();
						}
						else
						{
							_errorList.Add("email-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
							continue;
						}
						if (xmlReader.ReadToNextSibling("phonenumber"))
						{
							club.Adress.Telefone = xmlReader.ReadString();
						}
						else
						{
							_errorList.Add("phonenumber-Fehler (default_contact): " + SPID + xmlReader.ReadOuterXml());
							continue;
						}

						// A club is added only after every check above has passed.
						l.Add(club);
					}
					else
					{
						_errorList.Add("default_contact-Fehler: " + SPID + xmlReader.ReadOuterXml());
						continue;
					}
				}
				else
				{
					_errorList.Add("contactlist-Fehler: " + SPID + xmlReader.ReadOuterXml());
					continue;
				}
			}
            // The caller gets only the accepted clubs; all rejections appear solely on standard
            // output.
            foreach (string sRow in _errorList)
            {
				Console.WriteLine(sRow);
            }
			return l;
		}
	}
}
