/*
 * Keeps an in-memory list of contest IDs for start planning; the type is marked obsolete. Contests
 * leave the list through RemoveContest, which also calls DB_Start_Plan.RemoveContestChanged for
 * each one removed. CreateStartPlan removes a contest and, for a super class, its lower contests.
 * GetContests reports the tracked contests that are not lower contests.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Settings;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;
using de.allalia.ChampionSeries.Framework.Objects.Rules;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
	/// <summary>
	/// Objekt dient als Zwischenspeicher.
	/// </summary>
	[Obsolete("Anstelle der selektiven Aktualisierung werden automatisch alle ausgewählten Startpläne aktualisiert",false)]
	public class StarterPlanningControl
	{
	
    #region fields

    /// <summary>
    /// Owned by this instance; GetAllContests hands out this same list object.
    /// </summary>
    private List<int> lstContests;

    #endregion fields
	

    #region Constructor

    public StarterPlanningControl()
    {
        lstContests = new List<int>();
    }

    ~StarterPlanningControl()
    {
        lstContests.Clear();
        lstContests = null;
    }

    #endregion Constructor


    #region public methods

    public void AddContest(int con_id)
    {
        
    }

    public void RemoveContest(int con_id)
    {
        // IDs that are not tracked are ignored, so the database call happens only for contests in
        // the list.
        if (this.lstContests.Contains(con_id))
        {
            DB_Start_Plan.RemoveContestChanged(con_id);
            this.lstContests.Remove(con_id);
        }
    }



    public List<int> GetAllContests()
    {
        // Returns the field itself, so a caller that changes the returned list changes this
        // object's state.
        return lstContests;
    }

    public List<int> GetContests()
    {
        // A new local list shadows the field; lower contests are filtered out and the field itself
        // is left unchanged.
        List<int> lstContests = new List<int>();
        foreach (int con_id in this.lstContests)
        {
            if (!DB_Startplan.IsLowerContest(con_id))
                lstContests.Add(con_id);
        }
        return lstContests;
    }

  
   

   

    public void CreateStartPlan(int con_id)
    {
        // Only tracked contests are processed. For a super class, each lower contest goes through
        // RemoveContest, which skips any lower contest not in the list.
        if (this.lstContests.Contains(con_id))
        {
            this.RemoveContest(con_id);
            if (DB_Startplan.IsSuperClass(con_id))
            {
                foreach (int uppConId in DB_Startplan.GetLowerContests(con_id))
                {
                    this.RemoveContest(uppConId);
                }
            }
        }
    }

    public bool CreatePlannings(IWin32Window owner)
    {
        return true;
    }


    #endregion public methods

	}
}
