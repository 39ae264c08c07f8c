/*
 * One imported finalist result for a contest, with its own error state. ErrorCode starts as NONE,
 * and ErrorMessage and Contest are computed on every read: the message through ErrorCodes, the
 * contest by looking up CON_ID through ContestControl.
 */
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    public class ImportFinalStart
    {
        public ErrorCode ErrorCode { get; set; }
        public string ErrorMessage => ErrorCodes.GetErrorMessage(ErrorCode);

        public int CON_ID { get; set; }
        public int SID { get; set; }
        public string Name { get; set; }
        public string WKP { get; set; }
        public string Shots { get; set; }
        public string FinalResult { get; set; }
        public int FinalEqualplace { get; set; }

        public ImportFinalStart()
        {
            this.ErrorCode = ErrorCode.NONE;
        }

        public Contest Contest => ContestControl.Get(CON_ID);
    }
}
