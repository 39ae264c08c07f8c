/*
 * Pairs an id with a description, and maps each ValuationTypes value to a fixed number per shot.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
    public class ValuationType
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public ValuationType(int iId, string sDescription)
        {
           this.Id = iId;
           this.Description = sDescription;
        }

        /// <summary>
        /// ZEHNTELRINGE gives 10.9, TEILER gives -1, and RINGE and any other value give 10.
        /// </summary>
        public static double GetShotValue(ValuationTypes valuationType) {
            switch (valuationType)
            {
                case ValuationTypes.ZEHNTELRINGE: return 10.9;
                case ValuationTypes.TEILER: return -1;
                case ValuationTypes.RINGE: return 10;
                default: return 10;
            }            
        }
    }
}
