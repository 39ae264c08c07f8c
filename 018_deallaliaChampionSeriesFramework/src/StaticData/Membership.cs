using System;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
    /// <summary>
    /// Links a person (PID) to a club (VID) with a WKP, flags for home club and licence, permitted
    /// disciplines and the last editor; Person.DefaultMembership picks the entry whose IsHomeClub
    /// is set.
    /// </summary>
    public class Membership
    {
        public int PID { get; set; }
        public string WKP { get; set; }
        public int VID { get; set; }
        public Boolean IsHomeClub { get; set; }
        public Boolean IsLicensed { get; set; }
        public List<string> Permitted_Disciplines { get; set; } = new List<string>();
        public string HOME_WKP { get; set; }
        public Club Club { get; set; }
        public ObjectConstants.DB.Editor ChangedByUser { get; set; }

        public Membership() { }
        /// <summary>
        /// Copies into a new discipline list, so editing the copy's list leaves the original
        /// unchanged. Club is not copied and stays null in the new instance.
        /// </summary>
        public Membership(Membership _membership)
        {
            this.PID = _membership.PID;
            this.WKP = _membership.WKP;
            this.VID = _membership.VID;
            this.IsHomeClub = _membership.IsHomeClub;
            this.HOME_WKP = _membership.HOME_WKP;
            this.ChangedByUser = _membership.ChangedByUser;
            this.Permitted_Disciplines = new List<string>(_membership.Permitted_Disciplines);
            this.IsLicensed = _membership.IsLicensed;
        }
    }
}
