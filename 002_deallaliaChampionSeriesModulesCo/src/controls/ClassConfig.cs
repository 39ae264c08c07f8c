/*
 * Holds, for one discipline, a per-class setting for single scoring, team scoring and a half flag,
 * each keyed by the class's CLA_ID. A value of "-" means the class is not open; any other value
 * opens it, and "E" or "M" additionally marks a single or team Wertungsklasse. A config is reset
 * from the discipline's class set through CreateClassList, built from given dictionaries, or
 * filled class by class with the Add methods. Copy and CopyValuesFrom produce configs with
 * dictionaries of their own.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.Libraries.Components.Collections;
using System.Collections.Generic;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
    // Eine Disziplin für eine Saison, welche bestimmte Wertungsklassen unterstützt!
    public class ClassConfig
    {
        // Vorhandene Wertungsklassen mit Wertung für die zugehörige Disziplin
        private NullableDictionary<int, string> dictSingle = new NullableDictionary<int, string>();
        /// <summary>
        /// Class ID to team scoring code, read by IsClosed, IsTeamAllowed and IsTeamWertungklasse.
        /// </summary>
        private NullableDictionary<int, string> dictTeams = new NullableDictionary<int, string>();
        /// <summary>
        /// Class ID to the half flag read by IsHalfValue; being a plain Dictionary, reading a class
        /// that is not present throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, bool> dictHalf = new Dictionary<int, bool>();
        public Discipline Discipline { get; private set; }

        // CREATE SAISON
        public ClassConfig(Discipline _discipline) // für klassische Configs
        {
            this.Discipline = _discipline;
            CreateClassList();
        }

        /// <summary>
        /// Keeps the passed dictionaries themselves, not copies, so later Change, Set or Add calls
        /// on this config also change the caller's dictionaries; Copy relies on this after building
        /// fresh ones.
        /// </summary>
        public ClassConfig(Discipline _discipline, NullableDictionary<int, string> single, NullableDictionary<int, string> teams, Dictionary<int, bool> half)
        {
            this.Discipline = _discipline;
            this.dictSingle = single;
            this.dictTeams = teams;
            this.dictHalf = half;
        }

        /// <summary>
        /// Returns true only if every single and every team value is "-", and also when both
        /// dictionaries are empty. Example: single {5:"-", 6:"E"} returns false on reaching class
        /// 6.
        /// </summary>
        public bool IsClosed()
        {
            // Ist keine Einzelwertung offen
            foreach (string v in dictSingle.Values)
            {
                if (!v.Equals("-"))
                    return false;
            }

            // Ist keine Mannschaftswertung offen
            foreach (string v in dictTeams.Values)
            {
                if (!v.Equals("-"))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds all three dictionaries from the discipline's class set, marking each class
        /// closed ("-") and not half; clearing first drops classes that are no longer in the set. A
        /// duplicate CLA_ID in SortedClasses makes dictHalf.Add throw.
        /// </summary>
        public void CreateClassList()
        {
            // Wertungsklassen zurücksetzen
            dictSingle.Clear();
            dictTeams.Clear();
            dictHalf.Clear();
            foreach (CSClass oc in Discipline.GetClassSet().SortedClasses)
            {
                this.dictSingle.Add(oc.CLA_ID, "-");
                this.dictTeams.Add(oc.CLA_ID, "-");
                this.dictHalf.Add(oc.CLA_ID, false);
            }
        }

        // ---- READ -----
        public string GetSingleValue(int _class)
        {
            return this.dictSingle[_class];
        }

        public string GetTeamValue(int _class)
        {
            return this.dictTeams[_class];
        }

        public bool IsHalfValue(int _class)
        {
            return this.dictHalf[_class];
        }

        // ---- WRITE -----
        public void ChangeTeamValue(int _class, string _value)
        {
            this.dictTeams[_class] = _value;
        }

        public void ChangeSingleValue(int _class, string _value)
        {
            this.dictSingle[_class] = _value;
        }

        public void SetHalfValue(int _class, bool _value)
        {
            this.dictHalf[_class] = _value;
        }

        /// <summary>
        /// True only for the exact code "E"; any other value besides "-" is allowed but is not a
        /// Wertungsklasse, see IsSingleAllowed.
        /// </summary>
        public bool IsSingleWertungklasse(CSClass _class)
        {
            return this.dictSingle[_class.CLA_ID].Equals("E");
        }

        public bool IsTeamWertungklasse(CSClass _class)
        {
            return this.dictTeams[_class.CLA_ID].Equals("M");
        }

        /// <summary>
        /// Open means anything but "-", so "E" and any other code both count.
        /// </summary>
        public bool IsSingleAllowed(CSClass _class)
        {
            return !this.dictSingle[_class.CLA_ID].Equals("-");
        }

        public bool IsTeamAllowed(CSClass _class)
        {
            return !this.dictTeams[_class.CLA_ID].Equals("-");
        }

        public bool IsValidSingle(string _class)
        {
            return CheckValidSingle(this.dictSingle, _class);
        }

        public bool IsValidTeam(string _class)
        {
            return CheckValidTeam(this.dictTeams, _class);
        }

        /// <summary>
        /// The code must parse as an integer before the lookup, so "12" goes on to GetClassByCode
        /// while "x1" returns false at once; the class found must then exist, have an entry in dict
        /// and be open for singles.
        /// </summary>
        private bool CheckValidSingle(Dictionary<int, string> dict, string _class)
        {
            if (!int.TryParse(_class, out int _classCode)) return false;

            CSClass c = Discipline.GetClassSet().GetClassByCode(_class);
            return c != null && dict.ContainsKey(c.CLA_ID) && IsSingleAllowed(c);
        }

        private bool CheckValidTeam(Dictionary<int, string> dict, string _class)
        {
            if (!int.TryParse(_class, out int _classCode)) return false;

            CSClass c = Discipline.GetClassSet().GetClassByCode(_class);
            return c != null && dict.ContainsKey(c.CLA_ID) && IsTeamAllowed(c);
        }

        // ------- CREATE ---------

        public void AddSingleValue(int _class, string _value)
        {
            this.dictSingle.Add(_class, _value);
        }

        public void AddTeamValue(int _class, string _value)
        {
            this.dictTeams.Add(_class, _value);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the class already has a half flag;
        /// SetHalfValue overwrites instead.
        /// </summary>
        public void AddHalfValue(int _class, bool _value)
        {
            this.dictHalf.Add(_class, _value);
        }

        /// <summary>
        /// Builds new dictionaries with the same entries through ToDictionary, so changing the copy
        /// leaves this config untouched; the Discipline reference is shared.
        /// </summary>
        public ClassConfig Copy()
        {
            NullableDictionary<int, string> copyDictSingle = new NullableDictionary<int, string>(dictSingle.ToDictionary(entry => entry.Key, entry => entry.Value));
            NullableDictionary<int, string> copyDictTeams = new NullableDictionary<int, string>(dictTeams.ToDictionary(entry => entry.Key, entry => entry.Value));
            Dictionary<int, bool> copyDictHalf = dictHalf.ToDictionary(entry => entry.Key, entry => entry.Value);
            return new ClassConfig(this.Discipline, copyDictSingle, copyDictTeams, copyDictHalf);
        }

        /// <summary>
        /// Replaces this config's dictionaries with new ones keyed by the classes of cc's
        /// discipline, taking each value from cc; entries of cc for classes outside that set are
        /// left out, and a set class without a half flag in cc makes IsHalfValue throw.
        /// </summary>
        public void CopyValuesFrom(ClassConfig cc)
        {
            // Discipline is assigned first because the loop below takes its class list from it.
            this.Discipline = cc.Discipline;
            this.dictSingle = new NullableDictionary<int, string>();
            this.dictTeams = new NullableDictionary<int, string>();
            this.dictHalf = new Dictionary<int, bool>();
            foreach (CSClass oc in Discipline.GetClassSet().SortedClasses)
            {
                this.dictSingle.Add(oc.CLA_ID, cc.GetSingleValue(oc.CLA_ID));
                this.dictTeams.Add(oc.CLA_ID, cc.GetTeamValue(oc.CLA_ID));
                this.dictHalf.Add(oc.CLA_ID, cc.IsHalfValue(oc.CLA_ID));
            }
        }
    }
}
