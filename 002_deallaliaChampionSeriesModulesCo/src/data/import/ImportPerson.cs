using System;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    /// <summary>
    /// Extends the framework ImportPerson with a local error code; starts as NONE, which maps to an
    /// empty message.
    /// </summary>
    public class ImportPerson : de.allalia.ChampionSeries.Framework.Objects.StaticData.Import.ImportPerson
    {
        private ErrorCode _error_code;

        #region Constructor

        public ImportPerson()
        {
            _error_code = ErrorCode.NONE;
        }

        #endregion

        #region Lokale Eigenschaften

        public ErrorCode ErrorCode
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        public String ErrorMessage
        {
            get
            {
                return ErrorCodes.GetErrorMessage(_error_code);
            }
        }

        #endregion
    }
}
