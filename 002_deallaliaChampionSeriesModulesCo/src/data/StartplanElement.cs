/*
 * A start plan entry that can nest child entries and carries contest, location, timing and stand
 * data.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class StartplanElement
    {
        public int ParentID { get; set; }

        public int CON_ID { get; set; }

        public string ContestCode { get; set; }

        public string Location { get; set; }

        public System.Nullable<System.DateTime> Startdate { get; set; }

        public string Begin { get; set; }

        public int StarterCount { get; set; }

        public int Duration { get; set; }

        public int Break { get; set; }

        public int Stands { get; set; }

        public int UsedStands { get; set; }

        public string ManualStandsText { get; set; }

        public bool Electronic { get; set; }

        public string ContestDisplayString
        {
            get
            {
                // An element whose CON_ID equals its ParentID shows its code in parentheses, e.g.
                // "(1.10)"; any other element shows the bare code.
                if (CON_ID != ParentID)
                    return ContestCode;
                else
                    return "(" + ContestCode + ")";
            }
        }

        /// <summary>
        /// Initialized to an empty list, so children can be added without a null check unless the
        /// property is reassigned.
        /// </summary>
        public List<StartplanElement> Childs { get; set; } = new List<StartplanElement>();

       
    }
}
