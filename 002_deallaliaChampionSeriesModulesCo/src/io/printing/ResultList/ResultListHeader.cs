/*
 * Stores the settings for a result list heading: the contest name, the list type and whether the
 * heading is the first element on a page. The constructor sets all three, and the properties can
 * change them later. The class draws nothing itself.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.data.printobjects;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.printing.ResultList
{
    class ResultListHeader
    {
        string _contest;
        int _list_type;
        bool _bFirstPageElement;

        public string Contest{
            get { return _contest; }
            set { _contest = value; }
        }

        public int List_Type
        {
            get { return _list_type; }
            set { _list_type = value; }
        }

        public bool FirstPageElement
        {
            get { return _bFirstPageElement; }
            set { _bFirstPageElement = value; }
        }

        /// <summary>
        /// iType is stored unchecked, so any int is accepted.
        /// </summary>
        public ResultListHeader(string sContest, int iType, bool bFirstPageElement)
        {
            _contest = sContest;
            _list_type = iType;
            _bFirstPageElement = bFirstPageElement;
        }
    }
}
