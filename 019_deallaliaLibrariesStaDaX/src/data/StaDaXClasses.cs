/*
 * Holds one club record for XML serialization: a club carries an id, a name and three nested
 * parts, which are bank data, a location with one address, and a contact list with one default
 * contact. Apart from ValidateBankdata, every class here is a plain property bag. ValidateBankdata
 * checks bankdata against its paymentmethod and appends German error texts to the club's
 * ErrorMessages list. When that list holds any message, it blanks all six bank strings. The list
 * is created with the club and is not cleared here, so callers read it after validating.
 */
namespace de.allalia.Libraries.StaDaX.data
{
	using System.Xml.Serialization;

	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class club {
		private int club_idField;
		
		private string nameField;
		
		private clubBankdata bankdataField;
		
		private clubLocation locationField;
		
		private clubContactlist contactlistField;

		/// <summary>
		/// Get-only, but it returns the live list, so callers can add to it or clear it; messages
		/// from every ValidateBankdata call on this club collect here.
		/// </summary>
		public System.Collections.Generic.List<string> ErrorMessages
		{
			get { return errorMessageList; }
		}
		
		private System.Collections.Generic.List<string> errorMessageList = new System.Collections.Generic.List<string>();
		
		public int club_id {
			get {
				return this.club_idField;
			}
			set {
				this.club_idField = value;
			}
		}
		
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		public clubBankdata bankdata {
			get {
				return this.bankdataField;
			}
			set {
				this.bankdataField = value;
			}
		}
		
		public clubLocation location {
			get {
				return this.locationField;
			}
			set {
				this.locationField = value;
			}
		}
		
		public clubContactlist contactlist {
			get {
				return this.contactlistField;
			}
			set {
				this.contactlistField = value;
			}
		}

		/// <summary>
		/// Used only as the out target of the mandate date parse; its value is copied into bankdata
		/// straight after a successful parse.
		/// </summary>
		private System.DateTime dtTemp;
		
		/// <summary>
		/// The result depends on paymentmethod, compared with case-sensitive Equals. "Überweisung"
		/// keeps no account details, "Einzug" requires all six fields plus a yyyy-MM-dd mandate
		/// date, and anything else is an error. Null bankdata logs one message and returns before
		/// the blanking step, since there is nothing to blank.
		/// </summary>
		public void ValidateBankdata()
		{
		    if (bankdata == null)
		    {
		        ErrorMessages.Add("FEHLER: Verein " + club_id + " - Keine Bankdaten angegeben.");
		        return;
		    }
		    
		    // A null or empty method gets the same text as an unknown method in the final else
		    // branch.
		    if (string.IsNullOrEmpty(bankdata.paymentmethod))
		    {
		        ErrorMessages.Add("FEHLER: Verein " + club_id + " - Zahlart nicht gesetzt (\"Überweisung\" oder \"Einzug\" erwartet). Bankdaten werden ignoriert.");
		    }
		    else if (bankdata.paymentmethod.Equals("Überweisung"))
		    {
		        // A transfer needs no debit details, so they are cleared without adding any
		        // message.
		        bankdata.account_holder = "";
		        bankdata.bank_name = "";
		        bankdata.bic = "";
		        bankdata.iban = "";
		        bankdata.mandatref = "";
		        bankdata.mandatval = "";
		    }
		    else if (bankdata.paymentmethod.Equals("Einzug"))
		    {
		        // Each missing field adds its own message, so one club can collect several.
		        if (string.IsNullOrEmpty(bankdata.account_holder))
		            ErrorMessages.Add("FEHLER: Verein " + club_id + " - Kontoinhaber nicht angegeben. Bankdaten werden ignoriert.");
		        if (string.IsNullOrEmpty(bankdata.bank_name))
		            ErrorMessages.Add("FEHLER: Verein " + club_id + " - Bankname nicht angegeben. Bankdaten werden ignoriert.");
		        if (string.IsNullOrEmpty(bankdata.bic))
		            ErrorMessages.Add("FEHLER: Verein " + club_id + " - BIC nicht angegeben. Bankdaten werden ignoriert.");
		        if (string.IsNullOrEmpty(bankdata.iban))
		            ErrorMessages.Add("FEHLER: Verein " + club_id + " - IBAN nicht angegeben. Bankdaten werden ignoriert.");	
		        if (string.IsNullOrEmpty(bankdata.mandatref))
		            ErrorMessages.Add("FEHLER: Verein " + club_id + " - Mandatsreferenznummer nicht angegeben. Bankdaten werden ignoriert.");
		        
		        if (string.IsNullOrEmpty(bankdata.mandatval))
		            ErrorMessages.Add("FEHLER: Verein " + club_id + " - Mandatsgültigkeit nicht angegeben. Bankdaten werden ignoriert.");
		        else
		        {
		            // Parses with the invariant culture and this exact pattern, so a month or day
		            // without a leading zero fails and adds a message. On success, the value lands
		            // in MandatvalFieldDateTime and stays there even if the strings are blanked
		            // below.
		            if (System.DateTime.TryParseExact(bankdata.mandatval, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dtTemp))
				        bankdata.MandatvalFieldDateTime=dtTemp;
		            else
		                ErrorMessages.Add("FEHLER: Verein " + club_id + " - Ungültiges Datum für Mandatsgültigkeit angegeben. Bankdaten werden ignoriert.");
		        }	
		    }
		    else
		    {
		        // Because Equals is case-sensitive, a value such as "einzug" ends up here.
		        ErrorMessages.Add("FEHLER: Verein " + club_id + " - Zahlart nicht gesetzt (\"Überweisung\" oder \"Einzug\" erwartet). Bankdaten werden ignoriert.");
		    }
		    
		    // This counts every message in the list, including those from earlier calls. For
		    // example, "Einzug" with only bic empty adds one message, and then all six strings
		    // become "", while paymentmethod and MandatvalFieldDateTime keep their values.
		    if (ErrorMessages.Count>0)
		    {
		        bankdata.account_holder = "";
		        bankdata.bank_name = "";
		        bankdata.bic = "";
		        bankdata.iban = "";
		        bankdata.mandatref = "";
		        bankdata.mandatval = "";
		    }
		}
	}
	
	/// <summary>
	/// Bank details as read; paymentmethod decides which of the other strings ValidateBankdata
	/// requires or clears.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class clubBankdata {
		
		private string account_holderField;
		
		private string bank_nameField;
		
		private string bicField;
		
		private string ibanField;
		
		private string mandatrefField;
		
		private string mandatvalField;
		
		/// <summary>
		/// Keeps its default DateTime value until ValidateBankdata parses mandatval successfully.
		/// </summary>
		private System.DateTime mandatvalFieldDateTimeField;
		
		private string paymentmethodField;

		public System.DateTime MandatvalFieldDateTime
		{
		    get {
		        return this.mandatvalFieldDateTimeField;
		    }
		    set {
		        this.mandatvalFieldDateTimeField=value;
		    }
		}
		
		public string account_holder {
			get {
				return this.account_holderField;
			}
			set {
				this.account_holderField = value;
			}
		}
		
		public string bank_name {
			get {
				return this.bank_nameField;
			}
			set {
				this.bank_nameField = value;
			}
		}
		
		public string bic {
			get {
				return this.bicField;
			}
			set {
				this.bicField = value;
			}
		}
		
		public string iban {
			get {
				return this.ibanField;
			}
			set {
				this.ibanField = value;
			}
		}
		
		public string mandatref {
			get {
				return this.mandatrefField;
			}
			set {
				this.mandatrefField = value;
			}
		}
		
		public string mandatval {
			get {
				return this.mandatvalField;
			}
			set {
				// A null value is dropped and the previous text stays, so clearing needs an empty
				// string, as ValidateBankdata does.
				if (value != null) {
				    this.mandatvalField = value;
				}
			}
		}
		
		public string paymentmethod {
			get {
				return this.paymentmethodField;
			}
			set {
				this.paymentmethodField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class clubLocation {
		
		private clubLocationAddress addressField;
		
		public clubLocationAddress address {
			get {
				return this.addressField;
			}
			set {
				this.addressField = value;
			}
		}
	}
	
	/// <summary>
	/// Same fields as clubContactlistDefault_contact, but held under the club's location.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class clubLocationAddress {
		
		private string nameField;
		
		private string streetField;
		
		private string postal_codeField;
		
		private string cityField;
		
		private string emailField;
		
		private string phonenumberField;
		
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		public string street {
			get {
				return this.streetField;
			}
			set {
				this.streetField = value;
			}
		}
		
		public string postal_code {
			get {
				return this.postal_codeField;
			}
			set {
				this.postal_codeField = value;
			}
		}
		
		public string city {
			get {
				return this.cityField;
			}
			set {
				this.cityField = value;
			}
		}
		
		public string email {
			get {
				return this.emailField;
			}
			set {
				this.emailField = value;
			}
		}
		
		public string phonenumber {
			get {
				return this.phonenumberField;
			}
			set {
				this.phonenumberField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class clubContactlist {
		
		private clubContactlistDefault_contact default_contactField;
		
		public clubContactlistDefault_contact default_contact {
			get {
				return this.default_contactField;
			}
			set {
				this.default_contactField = value;
			}
		}
	}
	
	/// <summary>
	/// Same fields as clubLocationAddress, but held under the contact list as its default contact.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public class clubContactlistDefault_contact {
		
		private string nameField;
		
		private string streetField;
		
		private string postal_codeField;
		
		private string cityField;
		
		private string emailField;
		
		private string phonenumberField;
		
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		public string street {
			get {
				return this.streetField;
			}
			set {
				this.streetField = value;
			}
		}
		
		public string postal_code {
			get {
				return this.postal_codeField;
			}
			set {
				this.postal_codeField = value;
			}
		}
		
		public string city {
			get {
				return this.cityField;
			}
			set {
				this.cityField = value;
			}
		}
		
		public string email {
			get {
				return this.emailField;
			}
			set {
				this.emailField = value;
			}
		}
		
		public string phonenumber {
			get {
				return this.phonenumberField;
			}
			set {
				this.phonenumberField = value;
			}
		}
	}
}
