/*
 * Extends Team with import state: an error code, a TID message and the new TID. HasError checks
 * the team's own code and then each starter, reached by casting base.Starter to ImportStarter, so
 * every starter in the team must be an ImportStarter. ErrorMessage returns the ErrorCodes text for
 * the team's code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
    public class ImportTeam : Team
    {
        private ErrorCode _error_code;
        private string _error_message = null;
        private string tid_err_msg = null;

        private int _new_tid = 0;

        /// <summary>
        /// teams_nzq_manual goes straight to the Team constructor; the error code starts as NONE.
        /// </summary>
        public ImportTeam(bool teams_nzq_manual) : base(teams_nzq_manual)
        {
            this._error_code = ErrorCode.NONE;
        }

        #region dynamische Eigenschaften

        public string ImportString
        {
            get
            {
                // Example: club label "X", team number 2, TID 15 and contest code "LG" give "X 2
                // (15) in LG". Club and Contest must be set first.
                return this.Club.Label + " " + this.TeamNo + " (" + this.TID + ") in " + this.Contest.Code;
            }
        }


        public ErrorCode ErrorCode
        {
            get { return this._error_code; }
            set { this._error_code = value; }
        }

        public string ErrorMessage
        {
            get
            {
                if (this._error_message != null)
                    return this._error_message;
                else
                    return ErrorCodes.GetErrorMessage(this._error_code);
            }
            set
            {
                this._error_message = null;
            }
        }

        public String TIDErrorMessage
        {
            get { return this.tid_err_msg; }
            set { this.tid_err_msg = value; }
        }


        /// <summary>
        /// Returns true at the first error found, checking the team's own code before the starters
        /// in order; false only when all of them are NONE. Each call builds a new starter list
        /// through ConvertedImportStarter.
        /// </summary>
        public bool HasError()
        {
            if (this._error_code != ErrorCode.NONE)
                return true;

            foreach (ImportStarter starter in this.ConvertedImportStarter)  // Überall Nachsehen
                if(starter.ErrorCode != ErrorCode.NONE)
                    return true;

            return false;
        }

        public int NewTID
        {
            get { return this._new_tid; }
            set { this._new_tid = value; }
        }

        /// <summary>
        /// Builds a new list on every read; Cast throws InvalidCastException when any element is
        /// not an ImportStarter.
        /// </summary>
        public List<ImportStarter> ConvertedImportStarter => base.Starter.Cast<ImportStarter>().ToList();
        public ImportContest Contest { get; set; }
        #endregion

    }
}
