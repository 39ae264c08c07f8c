/*
 * Holds one postal and contact address; GetEmpty gives an instance whose eight strings are all
 * empty instead of null.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
    public class ContactAddress
    {
        public string Firstname { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string EMail { get; set; }
        public string Telefone { get; set; }
        public string Fax { get; set; }

        /// <summary>
        /// The new ContactAddress() that Club creates leaves every string null, while this sets all
        /// eight to "". Club.IsAddressComplete treats both the same.
        /// </summary>
        public static ContactAddress GetEmpty(){
          return new ContactAddress
            {
                Firstname = "",
                Name = "",
                City = "", 
                EMail = "",
                Fax = "",
                Street = "",
                Telefone = "",
                ZipCode = ""
            };
        }
    }
}
