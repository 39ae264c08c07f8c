/*
 * A preset built from text filters. GenerateContests walks the sorted disciplines, keeps those
 * whose Code matches an include filter, and adds one contest per selected class code to the
 * inherited Contests list. Classes come from IncludeClasses when it is filled, otherwise from the
 * discipline's whole class set, or from that set minus ExcludeClasses. A remaining preset, and any
 * preset with exclude-contest filters, generates nothing here.
 */
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using System;
using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class PresetXml : Preset
    {
        bool isRemainingPreset;
        public bool IsRemainingPreset
        {
            get { return isRemainingPreset; }
            set { isRemainingPreset = value; }
        }

        /// <summary>
        /// All four filter lists start empty, so GenerateContests can test Count without null
        /// checks.
        /// </summary>
        public PresetXml()
        {
            IncludeContests = new List<string>();
            ExcludeContests = new List<string>();
            IncludeClasses = new List<string>();
            ExcludeClasses = new List<string>();
        }
        public List<string> IncludeContests{set;get;}
        public List<string> ExcludeContests { set; get; }
        public List<string> IncludeClasses { set; get; }
        public List<string> ExcludeClasses { set; get; }

        /// <summary>
        /// Appends without clearing the list, so calling it twice adds each contest twice.
        /// </summary>
        public void GenerateContests()
        {
            if (IsRemainingPreset)
            {
                return;
            }
            if (ExcludeContests.Count == 0)
            {
                foreach (String filter in IncludeContests)
                {
                    // Splits into at most three parts and matches on the first two, e.g. "1.*"
                    // keeps every code starting with "1." and "1.10" keeps exactly the code
                    // "1.10".
                    string[] filterCodes = filter.Split(new char[] { '.' }, 3);

                    foreach (Discipline d in DisciplineControl.SortedDisciplines)
                    {
                        // This matches the first part followed by a dot, so a first part "1" does
                        // not match codes such as "10.x".
                        if (d.Code.StartsWith(filterCodes[0] + "."))
                        {
                            if (filterCodes[1].Equals("*") || d.Code.Equals(filterCodes[0] + "." + filterCodes[1]))
                            {
                                // When both the include and the exclude class lists are filled,
                                // neither branch runs and the discipline adds nothing.
                                if (ExcludeClasses.Count == 0)
                                {
                                    List<string> classCodes;
                                    if (IncludeClasses.Count > 0)
                                    {
                                        classCodes = IncludeClasses;
                                    }
                                    else
                                    {
                                        classCodes = new List<string>();
                                        foreach (string s in d.GetClassSet().ClassCodes)
                                        {
                                            classCodes.Add(s);
                                        }
                                    }

                                    foreach (String cc in classCodes)
                                    {
                                        Contests.Add(ContestControl.Get(d.DIS_ID, d.GetClassSet().GetClassByCode(cc).CLA_ID));
                                    }
                                }
                                else if (IncludeClasses.Count == 0)
                                {
                                    // Takes every class code of the set except those listed in
                                    // ExcludeClasses.
                                    foreach (string s2 in d.GetClassSet().ClassCodes)
                                    {
                                        if (!ExcludeClasses.Contains(s2))
                                        {
                                            Contests.Add(ContestControl.Get(d.DIS_ID, d.GetClassSet().GetClassByCode(s2).CLA_ID));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
