/*
 * Holds a static in-memory cache of the current contest's disciplines, their groups and one
 * ClassConfig per discipline, filled from DB_Disciplines by Init. Init must run before any other
 * member, because the collections are null until then. Add, Update, Remove and Replace keep
 * Disciplines, SortedDisciplines and htClassConfigs in step by DIS_ID, and most of them also pass
 * the change to ContestControl or reload rules through DB_RulesConfig. The lookups map a class to
 * its scoring class or filter out disciplines whose config is closed.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System;
using System.Collections.Generic;
using System.Linq;
using static de.allalia.ChampionSeries.Modules.Configurator.data.DisciplineGroup;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
    public class DisciplineControl
    {
        /// <summary>
        /// One ClassConfig per DIS_ID, built from that discipline. GetClassConfig returns null for
        /// an unknown id, while the other lookups index directly and throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<int, ClassConfig> htClassConfigs;

        // all disciplines of the current contest sorted by code
        public static List<Discipline> SortedDisciplines { get; private set; }

        // all disciplines of the current contest stored under the key DIS_ID
        public static Dictionary<int, Discipline> Disciplines { get; private set; }
        /// <summary>
        /// Follows dictionary enumeration order, not code order.
        /// </summary>
        private static List<Discipline> DisciplineNonForward => Disciplines.Where(pair => !pair.Value.Forwarded).Select(pair => pair.Value).ToList();

        //get the List of Discipline Codes (e.g: for the ComboBox in CompetitionClasses)
        public static List<string> DisciplineCodes => Disciplines.Values.Select(x => x.Code).ToList();

        public static Dictionary<GroupID, DisciplineGroup> Groups { get; private set; }
        public static List<DisciplineGroup> AllGroups => Groups.Values.ToList();
        public static void Init()
        {
            // The old dictionary is emptied before being replaced, so any caller still holding the
            // previous instance sees it as empty.
            htClassConfigs?.Clear();
            htClassConfigs = new Dictionary<int, ClassConfig>();
            Disciplines?.Clear();
            Disciplines = new Dictionary<int, Discipline>();

            // first load all DisciplineGroups
            Groups = DB_Disciplines.GetDisciplineGroups().ToDictionary(g => g.Id, g => g);

            // Init does not sort, so the code order depends on what GetDisciplines returns.
            SortedDisciplines = DB_Disciplines.GetDisciplines();
            foreach (Discipline discipline in SortedDisciplines)
            {
                // Dictionary.Add throws on a duplicate DIS_ID, which stops the rest of the load.
                Disciplines.Add(discipline.DIS_ID, discipline);
                htClassConfigs.Add(discipline.DIS_ID, new ClassConfig(discipline));
            }

            // Rules are loaded only after every discipline and config is in place.
            DB_RulesConfig.LoadCurrent();
        }

        public static void Add(Discipline discipline)
        {
            // This throws on an existing DIS_ID before any other collection is touched.
            Disciplines.Add(discipline.DIS_ID, discipline);
            SortedDisciplines.Add(discipline);
            // The list is re-sorted after each append so it stays ordered by Code, using
            // culture-sensitive string comparison.
            SortedDisciplines.Sort((d1, d2) => d1.Code.CompareTo(d2.Code));
            htClassConfigs.Add(discipline.DIS_ID, new ClassConfig(discipline));
            ContestControl.AddDiscipline(discipline);
            DB_RulesConfig.LoadCurrent(discipline.DIS_ID);
        }
        public static void Update(Discipline discipline, bool disciplineOnly = false)
        {
            // Only DIS_ID is read from the argument; the cached instance is the one reloaded and
            // used afterwards.
            Discipline current = Get(discipline.DIS_ID);
            current.Reload((AbstractDiscipline)null);
            // With disciplineOnly set, the ClassConfig, ContestControl and the rules keep their
            // previous state.
            if (!disciplineOnly)
            {
                htClassConfigs.Remove(current.DIS_ID);
                htClassConfigs.Add(current.DIS_ID, new ClassConfig(current));
                ContestControl.UpdateDiscipline(current);
                DB_RulesConfig.LoadCurrent(current.DIS_ID);
            }
        }

        public static void Remove(Discipline discipline)
        {
            Disciplines.Remove(discipline.DIS_ID);
            SortedDisciplines.Remove(SortedDisciplines.Find(d => d.DIS_ID == discipline.DIS_ID));
            htClassConfigs.Remove(discipline.DIS_ID);
            ContestControl.RemoveDiscipline(discipline);
        }

        /// <summary>
        /// This throws if the discipline is not cached. It does not notify ContestControl or reload
        /// rules.
        /// </summary>
        public static void Replace(ClassConfig cc)
        {
            Disciplines[cc.Discipline.DIS_ID].Reload(cc.Discipline);
            htClassConfigs[cc.Discipline.DIS_ID] = cc;
        }

        public static ClassConfig GetClassConfig(int dis_id) { return htClassConfigs.TryGetValue(dis_id, out ClassConfig cc) ? cc : null; }

        public static bool IsTeamAllowed(int dis_id, CSClass _class)
        {
            return htClassConfigs[dis_id].IsTeamAllowed(_class);
        }

        public static bool IsForwarded(int dis_id)
        {
            // Unknown ids give false instead of throwing.
            return Disciplines.ContainsKey(dis_id) && Disciplines[dis_id].Forwarded;
        }


        public static List<Discipline> GetAllowedDiscplines()
        {
            List<Discipline> discs = new List<Discipline>();
            foreach (Discipline discipline in SortedDisciplines)
            {
                // This keeps SortedDisciplines order and drops disciplines whose config is closed.
                if (!htClassConfigs[discipline.DIS_ID].IsClosed()) { discs.Add(discipline); }
            }
            return discs;
        }

        public static List<Discipline> GetAllowedDiszWithoutForwarded(List<SportType> sportTypes = null)
        {
            List<Discipline> discs = new List<Discipline>();
            foreach (Discipline discipline in DisciplineNonForward)
            {
                // A null sportTypes means no sport-type filter.
                if (sportTypes == null || sportTypes.Contains(discipline.SportType))
                {
                    if (!htClassConfigs[discipline.DIS_ID].IsClosed()) { discs.Add(discipline); }
                }
            }
            return discs;
        }

        public static CSClass GetSingleContestClass(Discipline dis, CSClass _class)
        {
            ClassConfig cc = htClassConfigs[dis.DIS_ID];
            // For a class that is not itself the scoring class, the config maps its CLA_ID to a
            // class code. For example, "-" yields null, meaning there is no scoring class.
            if (!cc.IsSingleWertungklasse(_class))
            {
                string wertungsClassCode = cc.GetSingleValue(_class.CLA_ID);
                return wertungsClassCode.CompareTo("-") == 0 ? null : dis.GetClassSet().GetClassByCode(wertungsClassCode);
            }
            else
                return _class;
        }
        public static CSClass GetTeamsContestClass(AbstractDiscipline dis, CSClass _class)
        {
            ClassConfig cc = htClassConfigs[dis.DIS_ID];
            if (!cc.IsTeamWertungklasse(_class))
            {
                string wertungsClassCode = cc.GetTeamValue(_class.CLA_ID);
                // Find returns null when no class in SortedClasses has that code.
                return dis.GetClassSet().SortedClasses.Find(c => c.Code == wertungsClassCode);
            }
            else
                return _class;
        }

        public static Discipline Get(int dis_id) //Returns the Discipline object in the Disciplines list
        {
            return Disciplines[dis_id];
        }
        public static Discipline Get(string code) //Returns the Discipline object in the Disciplines list
        {
            // A linear search that returns the first match, or null.
            return SortedDisciplines.Find(d => d.Code == code);
        }

    }
}
