/*
 * Keeps a static cache of every contest, keyed by CON_ID and loaded by Init from DB_Contest;
 * AddDiscipline, RemoveDiscipline and UpdateDiscipline keep it in step with changes to a single
 * discipline. The query methods combine this cache with DisciplineControl: a contest for a
 * discipline and class counts as open when that discipline's ClassConfig allows single scoring for
 * the class.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using System.Collections.Generic;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
    public class ContestControl
    {
        // <Konkreter Wettkampf>
        public static Dictionary<int, Contest> Contests { get; private set; }
        /// <summary>
        /// Rebuilds the full list and sorts it by Code on each access; Get(string), Get(int, int)
        /// and GetContestsByIDs all go through it.
        /// </summary>
        public static List<Contest> AllContests
            => [.. Contests.Values.OrderBy(c => c.Code)];
        public static List<string> AllContestCodes
            => [.. Contests.Values.Select(c => c.Code)];

        public static void Init()
        {
            // Clearing the old dictionary before replacing it empties it for any code still
            // holding a reference to it.
            Contests?.Clear();
            Contests = [];
            foreach (var c in DB_Contest.GetAllContests())
                Contests.Add(c.CON_ID, c);
        }

        /// <summary>
        /// Contests.Add throws if a CON_ID is already cached, so this suits only a discipline whose
        /// contests are not loaded yet.
        /// </summary>
        public static void AddDiscipline(Discipline discipline)
        {
            // Neue Contests zufügen
            foreach (var c in DB_Contest.GetContests(discipline.DIS_ID))
                Contests.Add(c.CON_ID, c);
        }

        /// <summary>
        /// The keys are collected with ToList first because removing from a Dictionary while
        /// enumerating it throws.
        /// </summary>
        public static void RemoveDiscipline(Discipline discipline)
        {
            // Cons löschen!
            foreach (int k in Contests.Where(pair => pair.Value.DIS_ID == discipline.DIS_ID).Select(pair => pair.Key).ToList())
                Contests.Remove(k);
        }

        /// <summary>
        /// Reloads contests that remain, adds new ones and drops those that are gone, so the kept
        /// Contest objects stay the same instances. Example: cached {1,2,3} and database {2,3,4}:
        /// contests 2 and 3 call Reload, 4 is added and 1 is removed.
        /// </summary>
        public static void UpdateDiscipline(Discipline discipline)
        {
            // Alte Contests ermitteln
            var oldCons = Contests.Where(pair => pair.Value.DIS_ID == discipline.DIS_ID).Select(pair => pair.Value.CON_ID).ToList();
            // Neue Konfiguration holen
            var newCons = DB_Contest.GetContests(discipline.DIS_ID);
            var newConIds = newCons.Select(c => c.CON_ID).ToList();
            // Überschneidungen sind genau die Cons deren Klassenzuordnung noch bestehen bleibt
            foreach (int conid in oldCons.Intersect(newConIds))
                Get(conid).Reload();
            // Cons, die in der neuen Konfiguration auftauchen
            foreach (int conid in newConIds.Except(oldCons))
                Contests.Add(conid, newCons.Find(c => c.CON_ID == conid));

            // Cons, die in der neuen Konfiguration nicht mehr auftauchen, und demnach hier gelöscht werden
            foreach (int conid in oldCons.Except(newConIds))
                Contests.Remove(conid);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown ID, while the two overloads below return null
        /// when nothing matches.
        /// </summary>
        public static Contest Get(int con_id)
            => Contests[con_id];

        public static Contest Get(string code)
            => AllContests.FirstOrDefault(c => c.Code == code);

        public static Contest Get(int dis_id, int cla_id)
            => AllContests.FirstOrDefault(c => c.DIS_ID == dis_id && c.CLA_ID == cla_id);

        /// <summary>
        /// Walks the allowed disciplines and their classes in sorted order and keeps the contest of
        /// each open class; if no contest matches a pair, Get returns null and that null is added.
        /// </summary>
        public static List<Contest> GetAllowedContests()
        {
            List<Contest> contests = [];
            foreach (Discipline discipline in DisciplineControl.GetAllowedDiscplines())
            {
                foreach (CSClass cl in discipline.GetClassSet().SortedClasses)
                {
                    if (IsOpen(discipline.DIS_ID, cl.CLA_ID))
                    {
                        contests.Add(Get(discipline.DIS_ID, cl.CLA_ID));
                    }
                }
            }
            return contests;
        }

        /// <summary>
        /// Same walk as GetAllowedContests, but over
        /// DisciplineControl.GetAllowedDiszWithoutForwarded, which receives the optional sport type
        /// filter.
        /// </summary>
        public static List<Contest> GetAllowedContestsWithoutForwarded(List<SportType> sportTypes = null)
        {
            List<Contest> contests = [];
            foreach (Discipline discipline in DisciplineControl.GetAllowedDiszWithoutForwarded(sportTypes))
            {
                foreach (CSClass cl in discipline.GetClassSet().SortedClasses)
                {
                    if (IsOpen(discipline.DIS_ID, cl.CLA_ID))
                    {
                        contests.Add(Get(discipline.DIS_ID, cl.CLA_ID));
                    }
                }
            }
            return contests;
        }

        /// <summary>
        /// Lists the contest for every class of every discipline, without the open check.
        /// </summary>
        public static List<Contest> GetAllContests()
        {
            List<Contest> contests = [];
            foreach (Discipline discipline in DisciplineControl.SortedDisciplines)
            {
                foreach (CSClass cl in discipline.GetClassSet().SortedClasses)
                {
                    contests.Add(Get(discipline.DIS_ID, cl.CLA_ID));
                }
            }
            return contests;
        }

        /// <summary>
        /// The result follows Code order, not the order of conIds; IDs with no cached contest are
        /// skipped.
        /// </summary>
        public static List<Contest> GetContestsByIDs(List<int> conIds)
            => [.. AllContests.Where(contest => conIds.Contains(contest.CON_ID))];

        /// <summary>
        /// Open means the discipline's config holds a value other than "-" for the class in single
        /// scoring; team values are not consulted.
        /// </summary>
        public static bool IsOpen(int dis_id, int cla_id)
        {
            Discipline discipline = DisciplineControl.Disciplines[dis_id];
            return discipline != null && discipline.GetClassSet().Classes[cla_id] != null &&
                DisciplineControl.GetClassConfig(dis_id).IsSingleAllowed(discipline.GetClassSet().Classes[cla_id]);
        }

        /// <summary>
        /// Evaluates the same condition as IsOpen.
        /// </summary>
        public static bool IsSingleStandalone(int dis_id, int cla_id)
        {
            Discipline discipline = DisciplineControl.Disciplines[dis_id];
            return discipline != null && discipline.GetClassSet().Classes[cla_id] != null &&
                DisciplineControl.GetClassConfig(dis_id).IsSingleAllowed(discipline.GetClassSet().Classes[cla_id]);
        }

        /// <summary>
        /// Reads the half flag of the contest's class from the ClassConfig of the contest's
        /// discipline.
        /// </summary>
        public static bool IsHalfSchedule(AbstractContest contest)
        {
            Discipline discipline = DisciplineControl.Disciplines[contest.DIS_ID];
            return discipline != null && discipline.GetClassSet().Classes[contest.CLA_ID] != null && DisciplineControl.GetClassConfig(contest.DIS_ID).IsHalfValue(contest.CLA_ID);
        }
    }
}
