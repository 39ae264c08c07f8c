/*
 * Lets the user pick clubs listed by DB_Clubs.GetAllFromChampionship with nothing preselected.
 * Clubs are matched by VID, and a cancel returns an empty list.
 */
using System.Collections.Generic;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.controlforms
{
    /// <summary> Auswahl von Vereinen, die in der Meisterschaft Starts haben. </summary>
    public class ClubChooser : ChooserDialog
    {
        public ClubChooser() : base("Vereine auswählen")
        {
        }

        public List<Club> GetClubs()
        {
            return this.Choose(DB_Clubs.GetAllFromChampionship(), null, (a, b) => a.VID == b.VID);
        }
    }
}
