/*
 * Holds a start number together with a region-conflict flag and message; the number is exposed
 * both as an int and as text.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class Startnumber
    {
        private int iStartnumber;
        public int StartnumberInt
        {
            set { iStartnumber = value; }
            get { return iStartnumber; }
        }

        public string StartnumberString
        {
            // Formatted with int.ToString, so 42 becomes "42" with no padding.
            get { return (iStartnumber).ToString(); }
        }
        private bool bHasRegionConflict;
        public bool HasRegionConflict
        {
            get { return bHasRegionConflict; }
            set
            {
                this.bHasRegionConflict = value;
            }
        }

        private string sConflictMessage;

        public string ConflictMessage
        {
            get { return sConflictMessage; }
            set
            {
                this.sConflictMessage = value;
            }
        }

        #region Constructors

        /// <summary>
        /// Leaves the number at 0, the flag false and the message null.
        /// </summary>
        public Startnumber() { }

        /// <summary>
        /// The conflict message is only meaningful when isRangeExeeded is true.
        /// </summary>
        public Startnumber(int iStartnumber, bool isRangeExeeded, string sConflictMessage = "")
        {
            // isRangeExeeded is stored as HasRegionConflict; the message defaults to an empty
            // string rather than null.
            this.iStartnumber = iStartnumber;
            this.bHasRegionConflict = isRangeExeeded;
            this.sConflictMessage = sConflictMessage;
        }
        #endregion
    }
}
