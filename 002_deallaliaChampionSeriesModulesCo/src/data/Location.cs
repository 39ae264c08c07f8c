/*
 * Stores one location's label, address, phone, coordinate text and a row of integer Sk fields,
 * each behind a plain property. Label shows NEW_LABEL while no label is stored, but ToString
 * returns the stored field itself. Equals compares field by field, and any argument that is not a
 * Location falls back to object's reference check.
 */
using System;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class Location
    {
        private int lid;

        public int LID
        {
            get { return lid; }
            set { lid = value; }
        }

        /// <summary>
        /// Placeholder text that Label returns until a label is set; it is never written into the
        /// field.
        /// </summary>
        public const string NEW_LABEL = "[Bezeichnung eingeben]";
        private string label;

        public string Label
        {
            // Only a null label is replaced; an empty string is returned as is.
            get { return label ?? NEW_LABEL; }
            set { label = value; }
        }
        private string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        private string phone;

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        private string geoCoord;

        public string GeoCoord
        {
            get { return geoCoord; }
            set { geoCoord = value; }
        }
        private int sk10;

        public int Sk10
        {
            get { return sk10; }
            set { sk10 = value; }
        }
        private int sk15;

        public int Sk15
        {
            get { return sk15; }
            set { sk15 = value; }
        }
        private int sk25;

        public int Sk25
        {
            get { return sk25; }
            set { sk25 = value; }
        }
        private int sk30;

        public int Sk30
        {
            get { return sk30; }
            set { sk30 = value; }
        }
        private int sk50;

        public int Sk50
        {
            get { return sk50; }
            set { sk50 = value; }
        }
        private int sk100;

        public int Sk100
        {
            get { return sk100; }
            set { sk100 = value; }
        }
        private int sk300;

        public int Sk300
        {
            get { return sk300; }
            set { sk300 = value; }
        }
        private int skFITAFrei;

        public int SkFITAFrei
        {
            get { return skFITAFrei; }
            set { skFITAFrei = value; }
        }
        private int skFITAHalle;

        public int SkFITAHalle
        {
            get { return skFITAHalle; }
            set { skFITAHalle = value; }
        }
        private int skFITAFeld;

        public int SkFITAFeld
        {
            get { return skFITAFeld; }
            set { skFITAFeld = value; }
        }
        private int sKWurfscheibe;

        public int SKWurfscheibe
        {
            get { return sKWurfscheibe; }
            set { sKWurfscheibe = value; }
        }
        private int sK10mlfd;

        public int SK10mlfd
        {
            get { return sK10mlfd; }
            set { sK10mlfd = value; }
        }
        private int sK50mlfd;

        public int SK50mlfd
        {
            get { return sK50mlfd; }
            set { sK50mlfd = value; }
        }
        private int sKBlasrohr;

        public int SkBlasrohr
        {
            get { return sKBlasrohr; }
            set { sKBlasrohr = value; }
        }

        private int sKLichtgewehr;

        public int SkLichtgewehr
        {
            get { return sKLichtgewehr; }
            set { sKLichtgewehr = value; }
        }

        public override string ToString()
        {
            return label;

        }

        /// <summary>
        /// Compares the four text fields and the Sk fields from Sk10 through SK50mlfd by value.
        /// </summary>
        public override bool Equals(object obj)
        {
            Location other = obj as Location;
            if (other != null)
            {
                return other.label.CompareTo(this.label) == 0 &&
                       other.address.CompareTo(this.address) == 0 &&
                       other.phone.CompareTo(this.phone) == 0 &&
                       other.geoCoord.CompareTo(this.geoCoord) == 0 &&
                       other.Sk10 == this.sk10 &&
                       other.Sk15 == this.sk15 &&
                       other.Sk25 == this.sk25 &&
                       other.Sk30 == this.sk30 &&
                       other.Sk50 == this.sk50 &&
                       other.Sk100 == this.sk100 &&
                       other.Sk300 == this.sk300 &&
                       other.SkFITAFrei == this.skFITAFrei &&
                       other.SkFITAHalle == this.skFITAHalle &&
                       other.SkFITAFeld == this.skFITAFeld &&
                       other.SKWurfscheibe == this.sKWurfscheibe &&
                       other.SK10mlfd == this.sK10mlfd &&
                       other.SK50mlfd == this.sK50mlfd;
            }
            // For null or another type, this is object's reference check, which returns false
            // here.
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
