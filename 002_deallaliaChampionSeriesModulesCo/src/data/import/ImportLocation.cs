/*
 * Extends Location with the state an import needs: the LID assigned locally, the location it came
 * from, an error code and a retransmission state. All are plain stored values; ErrorMessage turns
 * the code into text through ErrorCodes on each read.
 */
using static de.allalia.ChampionSeries.Framework.Objects.ObjectConstants;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    public class ImportLocation : Location
    {
        /// <summary>
        /// Stays 0 until set, since int fields start at zero.
        /// </summary>
        private int _new_lid;
        private Location _source_location;

        /// <summary>
        /// Unlike the other import classes here, not set in the constructor, so it starts at the
        /// enum's zero value.
        /// </summary>
        private ErrorCode errorCode;
        private RetransmissionState retransmission_state;

        public ImportLocation()
        {
        }

        public int NewLID
        {
            get { return this._new_lid; }
            set { this._new_lid = value; }
        }

        public Location SourceLocation
        {
            get { return this._source_location; }
            set { this._source_location = value; }
        }

        public ErrorCode ErrorCode
        {
            get { return errorCode; }
            set
            {
                errorCode = value;
            }
        }

        public string ErrorMessage => ErrorCodes.GetErrorMessage(errorCode);

        public RetransmissionState RetransmissionState
        {
            get { return this.retransmission_state; }
            set { this.retransmission_state = value; }
        }
    }
}
