/*
 * Holds a reason id and its text, and joins them for display.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class NzqReason
    {
        private string _id;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _reason;

        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

        public string ReasonFullText
        {
            // The char operands are concatenated onto the string id, e.g. id "3" and reason
            // "Absent" give "3 - Absent".
            get { return _id + ' ' + '-' + ' ' + _reason; }
        }

        public NzqReason(string sId, string sReason)
        {
            _id = sId;
            _reason = sReason;
        }

    }
}
