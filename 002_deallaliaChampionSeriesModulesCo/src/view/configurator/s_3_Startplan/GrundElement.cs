/*
 * Defines an event-argument type that pairs a StartplanElement with a double-click flag, and a
 * holder class made only of settable properties; neither type has logic of its own.
 */
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_3_Startplan
{
    public class StartplanEventArgs : EventArgs
    {
        public StartplanElement StartplanElement { get; }
        public bool DoubleClicked { get; }

        /// <summary>
        /// There is no null check, so StartplanElement can be null. Both properties are get-only,
        /// so handlers cannot change either value after construction.
        /// </summary>
        public StartplanEventArgs(StartplanElement startplanElement, bool doubleClicked)
        {
            StartplanElement = startplanElement;
            DoubleClicked = doubleClicked;
        }
    }


    public class StartplanInfoWorker
    {
        /// <summary>
        /// These properties start at their defaults and nothing here validates them, so callers
        /// must assign each one before any code uses it.
        /// </summary>
        public GetStartplanElementCount GetStartplanElementCount { get; set; }
        public GetStartplanElements GetStartplanElements { get; set; }
        public IsLowerContest IsLowerContest { get; set; }
        public GetLowerContests GetLowerContests { get; set; }
        public GetSuperContest GetSuperContest { get; set; }

        public CountContestStarter CountContestStarter { get; set; }
        public CountContestStarterFromSuperContest CountContestStarterFromSuperContest { get; set; }

    }



}
