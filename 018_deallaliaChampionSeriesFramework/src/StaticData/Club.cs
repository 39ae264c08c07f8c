/*
 * Represents a club with its number, label, location, contact address, bank data and association,
 * and turns them into display text and an XML fragment. When no association is passed, the
 * association comes from the current licence, and the association decides how many digits the club
 * number is padded to for display. Both constructors create a new ContactAddress and BankData, so
 * Adress is not null unless a caller replaces it.
 */
using System;
using System.Security;
using de.allalia.ChampionSeries.Framework.Objects;
using de.allalia.ChampionSeries.Framework.Objects.accounting;
using de.allalia.Framework.Licence;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
    public class Club
    {
        public enum Associations { NONE, RSB, WSB, SYROVAN, BELTELIO };

        /// <summary>
        /// The switch is case-sensitive and treats "RSB" the same as any unlisted string. For
        /// example "FSRHH" and "PSSB" give NONE, "wsb" gives RSB, and only the exact "SYROVAN" and
        /// "WSB" give those two values.
        /// </summary>
        public static Associations GetAssociation()
        {
            switch (LicenceHost.CurrentLicence.Association)
            {
                case "SYROVAN":
                    return Associations.SYROVAN;
                case "WSB":
                    return Associations.WSB;
                case "FSRHH":
                case "PSSB":
                    return Associations.NONE;
                case "RSB":
                default:
                    return Associations.RSB;
            }
        
        }

        public int VID { get; set; }
        public string Label { get; set; }
        public string Location { get; set; }
        public ContactAddress Adress { get; set; }
        public BankData BankData { get; set; }
        public Associations Association { get; set; }
        public bool Selected { get; set; }

        /// <summary>
        /// Passing NONE means "ask the licence", so NONE can only end up here when the licence maps
        /// to it (FSRHH or PSSB).
        /// </summary>
        public Club(Associations association = Associations.NONE)
		{
            this.Association = association == Associations.NONE ? GetAssociation() : association;
            this.Adress = new ContactAddress();
            this.BankData = new BankData();
		}

        /// <summary>
        /// Chains to the association constructor first, so the association and the empty address
        /// objects exist before VID and Label are set.
        /// </summary>
        public Club(int vid, string label, Associations association = Associations.NONE)
            : this(association)
        {
            this.VID = vid;
            this.Label = label;
        }
       
        public override string ToString()
        {
            return this.VID_LabelString;
        }

        /// <summary>
        /// WSB pads to four digits and every other association to five. VID 42 gives "0042" or
        /// "00042", and a longer number such as 123456 is kept whole.
        /// </summary>
        public string VID_FilledString { 
            get {
                switch (this.Association)
                {
                    case Associations.RSB :
                        return this.VID.ToString("D5");

                    case Associations.WSB :
                        return this.VID.ToString("D4");

                    default :
                        return this.VID.ToString("D5");
                }
            } 
        }
        
        /// <summary>
        /// Combines the padded number and the label, for example VID 42 and an RSB club give "00042
        /// - " followed by the label; ToString returns this.
        /// </summary>
        public string VID_LabelString
        {
            get {
                return this.VID_FilledString + " - " + this.Label;
            }
        }

        /// <summary>
        /// Unlike VID_FilledString, club_id is always padded to six digits whatever the
        /// association, so 42 becomes "000042". Text fields go through SecurityElement.Escape and
        /// the number does not. The contact name is Firstname, a space and Name, read from Adress,
        /// which must not be null here.
        /// </summary>
        public string ToStadaXML()
        {
            string strXML = "";
            strXML += "<club>" + Environment.NewLine;
            strXML += "<club_id>" + this.VID.ToString().PadLeft(6, '0') + "</club_id>" + Environment.NewLine;
            strXML += "<name>" + SecurityElement.Escape(this.Label) + "</name>" + Environment.NewLine;
            strXML += "<contactlist>" + Environment.NewLine;
            strXML += "<default_contact>" + Environment.NewLine;
            strXML += "<name>" + SecurityElement.Escape(this.Adress.Firstname + " " + this.Adress.Name) + "</name>" + Environment.NewLine;
            strXML += "<street>" + SecurityElement.Escape(this.Adress.Street) + "</street>" + Environment.NewLine;
            strXML += "<postal_code>" + SecurityElement.Escape(this.Adress.ZipCode) + "</postal_code>" + Environment.NewLine;
            strXML += "<city>" + SecurityElement.Escape(this.Adress.City) + "</city>" + Environment.NewLine;
            strXML += "</default_contact>" + Environment.NewLine;
            strXML += "</contactlist>" + Environment.NewLine;
            strXML += "</club>" + Environment.NewLine;
            return strXML;
        }


        /// <summary>
        /// Checks the five address fields that ToStadaXML writes; EMail, Telefone and Fax are not
        /// required. A null or empty string in any of the five fields counts as missing.
        /// </summary>
        public Boolean IsAddressComplete()
        {
            if (this.Adress == null)
                return false;

            if (string.IsNullOrEmpty(this.Adress.Firstname))
                return false;

            if (string.IsNullOrEmpty(this.Adress.Name))
                return false;

            if (string.IsNullOrEmpty(this.Adress.Street))
                return false;

            if (string.IsNullOrEmpty(this.Adress.ZipCode))
                return false;

            if (string.IsNullOrEmpty(this.Adress.City))
                return false;

            return true;
        }
    }
}
