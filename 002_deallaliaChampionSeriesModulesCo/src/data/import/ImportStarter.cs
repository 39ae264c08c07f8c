/*
 * Extends Starter2 with import state: an error code, NONE at construction, whose text comes from
 * ErrorCodes, a separate SID message, the new SID, a short club label, the target contest, the
 * class config and three status flags. ImportString and MappedImportString describe the starter
 * with the source SID or the new one.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    public class ImportStarter : Starter2
    {
        public ErrorCode ErrorCode { get; set; } // Fehlercode
        public string ErrorMessage => ErrorCodes.GetErrorMessage(this.ErrorCode);

        public string SIDErrorMessage { get; set; }

        public int NewSID { get; set; }
        public string ShortClubLabel { get; set; }

        public ImportContest Contest { get; set; }
        public StartClassConfig StarterClassConfig { get; set; }

        public bool Disqualified { get; set; }
        public bool Aborted { get; set; }
        public bool Planned { get; set; }

        #region Constructor

        public ImportStarter()
        {
            this.ErrorCode = ErrorCode.NONE;
        }

        #endregion

        #region Dyn. Eigenschaften

        public string ImportString
        {
            get
            {
                // Example: name "A", SID 12 and contest code "LG" give "A (12) in LG". Contest
                // must be set first, since its Code is read.
                return this.Name + " (" + this.SID + ") in " + this.Contest.Code;
            }
        }

        public string MappedImportString
        {
            get
            {
                // Same format with NewSID, which is 0 until it is set.
                return this.Name + " (" + this.NewSID + ") in " + this.Contest.Code;
            }
        }

        #endregion
    }
}
