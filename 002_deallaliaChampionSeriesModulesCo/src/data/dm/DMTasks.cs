/*
 * Collects pending database tasks for single starts and team starts, split into a list to change
 * and a list to delete for each, and sums how many starts and teams they affect. AddSingleObject
 * and AddTeamObject each build one Task from the contest code, CON_ID and new value, set Changes,
 * and file the Task and its counts according to the TaskModes value. The counters only grow.
 * Submit, once any task was added, runs Dispose under a wait cursor, which clears and nulls all
 * four lists, so the Add methods must not be called after Submit or Dispose. ChangesConfirmed is
 * only stored here for callers to set and read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.dm
{
    public class DMTasks
    {
        #region Dynamische Eigenschaften

        /// <summary>
        /// Liste mit "einzelnen" Tasks. Informationen in DB verändern/löschen
        /// </summary>
        public List<Task> SingleTasksToChange { get; private set; } = new List<Task>();
        /// <summary>
        /// Filled by AddSingleObject in DELETE mode only; every other mode goes to
        /// SingleTasksToChange.
        /// </summary>
        public List<Task> SingleTasksToDelete { get; private set; } = new List<Task>();

        /// <summary>
        /// Liste mit Mannschaftstasks. 
        /// </summary>
        public List<Task> TeamTasksToChange { get; private set; } = new List<Task>();
        /// <summary>
        /// Filled by AddTeamObject in DELETE mode only; every other team mode goes to
        /// TeamTasksToChange.
        /// </summary>
        public List<Task> TeamTasksToDelete { get; private set; } = new List<Task>();

        /// <summary>
        /// Each counter is a sum of the count arguments; for example, two DELETE calls to
        /// AddSingleObject with 3 and 4 starts give DeleteStarts 7.
        /// </summary>
        public int DeleteStarts { get; private set; }
        public int InvalidStarts { get; private set; }
        public int DeleteTeams { get; private set; }
        public int InvalidTeams { get; private set; }
        /// <summary>
        /// Fed only by the final else branch of AddTeamObject, which among the shown modes handles
        /// DELETE_TEAM_STARTS_BY_ORIGIN, using deleted_teams_count.
        /// </summary>
        public int UnkownTeams { get; private set; }

        /// <summary>
        /// Set by either Add method and never reset, not even by Dispose.
        /// </summary>
        public bool Changes { get; private set; }

        /// <summary>
        /// Das Ergebnis des ErrorLists.Confirm()-Dialogs. Auswahl der Aktion
        /// </summary>
        public DialogResult ChangesConfirmed { get; set; }

        #endregion

        /// <summary>
        /// Any mode other than DELETE counts starts_count as invalid starts and files the task for
        /// change.
        /// </summary>
        public void AddSingleObject(TaskModes mode, String contest, int con_id, int starts_count, String new_value)
        {
            this.Changes = true;
            Task t = new Task()
            {
                ContestCode = contest,
                CON_ID = con_id,
                NewValue = new_value
            };
            if (mode == TaskModes.DELETE)
            {
                this.DeleteStarts += starts_count;
                this.SingleTasksToDelete.Add(t);
            }
            else
            {
                this.InvalidStarts += starts_count;
                this.SingleTasksToChange.Add(t);
            }
        }

        public void AddTeamObject(TaskModes mode, String contest, int con_id, int deleted_teams_count, int invalid_teams_count, String new_value)
        {
            this.Changes = true;
            Task t = new Task()
            {
                ContestCode = contest,
                CON_ID = con_id,
                NewValue = new_value
            };
            // Only DELETE files the task for deletion; the three other branches file it for change
            // with different counters.
            if (mode == TaskModes.DELETE)
            {
                this.DeleteTeams += deleted_teams_count;
                this.TeamTasksToDelete.Add(t);
            }
            else if (mode == TaskModes.CHANGE)
            {
                this.InvalidTeams += invalid_teams_count;
                this.TeamTasksToChange.Add(t);
            }
            else if (mode == TaskModes.DELETE_TEAM_STARTS)
            {
                // Adds to both team counters but files the task for change only.
                this.DeleteTeams += deleted_teams_count;
                this.InvalidTeams += invalid_teams_count;
                this.TeamTasksToChange.Add(t);
            }
            else
            {
                this.UnkownTeams += deleted_teams_count;
                this.TeamTasksToChange.Add(t);
            }
        }

        public void Submit()
        {
            if (this.Changes)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Dispose();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The null-conditional calls let a repeated call run without error; afterwards all four
        /// list properties return null.
        /// </summary>
        public void Dispose()
        {
            this.SingleTasksToChange?.Clear(); this.SingleTasksToChange = null;
            this.SingleTasksToDelete?.Clear(); this.SingleTasksToDelete = null;
            this.TeamTasksToChange?.Clear(); this.TeamTasksToChange = null;
            this.TeamTasksToDelete?.Clear(); this.TeamTasksToDelete = null;
        }

        public enum TaskModes
        {
            /// <summary>
            /// Starter aus dem Wettbewerb entfernen
            /// </summary>
            DELETE,

            /// <summary>
            /// CON_ID ändern
            /// </summary>
            CHANGE,

            /// <summary>
            /// Starter aus Wettkampf entfernen, der, der nicht gelöscht wird, wird hier einfach updated
            /// </summary>
            DELETE_TEAM_STARTS,

            /// <summary>
            /// neu übernommen, da keine CON_ID im heimischen Datenbestand vorhanden ist
            /// </summary>
            DELETE_TEAM_STARTS_BY_ORIGIN,
        }
    }
}
