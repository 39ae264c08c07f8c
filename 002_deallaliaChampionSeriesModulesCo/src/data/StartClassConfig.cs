/*
 * Decides which class a person starts in for a discipline and derives the matching single and team
 * contest classes. GetClassConfig tries an injury class, then a declared class, then an age-based
 * class, and takes the first that applies. GetClassConfigSYROVAN takes the declared class from its
 * argument instead of from the person and never uses the injury path. Both fetch the class set
 * through DisciplineControl by DIS_ID and check whether a class may start using that discipline's
 * class configuration. The flags record which path decided and whether a class code was missing
 * from the set; a null ClassStarter means no start is possible.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Framework.Objects.StaticData;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using System;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class StartClassConfig
    {
        public bool IsInjured { get; set; }
        public bool IsDeclared { get; set; }
        /// <summary>
        /// Set when the declared or age-derived code is absent from the class set; a class that is
        /// present but not allowed for single starts leaves it false.
        /// </summary>
        public bool ClassNotFound { get; set; }
        /// <summary>
        /// Null whenever no allowed class was found; ClassSingle and ClassTeam are then null too.
        /// </summary>
        public CSClass ClassStarter { get; set; }
        public CSClass ClassDeclared { get; set; }
        public CSClass ClassSingle { get; set; }
        public CSClass ClassTeam { get; set; }

        public static StartClassConfig GetClassConfig(Person person, Discipline discipline, bool ignore_injured)
        {
            // Resolved through DisciplineControl by id, so the registered discipline's class set
            // is used rather than the passed object's.
            AbstractClassSet currClassSet = DisciplineControl.Get(discipline.DIS_ID).GetClassSet();

            CSClass starter = null;
            CSClass declaredStarter = null;
            CSClass single = null;
            CSClass team = null;

            string tempClassCode;

            bool is_injured = false;
            bool is_declared = false;
            bool class_not_found = false;

            // The injury class wins only if its code exists in the set and single starts are
            // allowed for it; otherwise control falls through to the declared class.
            if (!ignore_injured)
            {
                tempClassCode = person.GetClassCodeDisabled(discipline.GroupId);
                if (tempClassCode != null && currClassSet.ClassCodes.Contains(tempClassCode) &&
                    DisciplineControl.GetClassConfig(discipline.DIS_ID).IsSingleAllowed(currClassSet.GetClassByCode(tempClassCode)))
                {
                    starter = currClassSet.GetClassByCode(tempClassCode);
                    is_injured = true;
                }
            }

            if (!is_injured)
            {
                // The class set id is cast to the Group enum to ask for the declaration made for
                // that class group.
                tempClassCode = person.GetClassCodeDeclared((AbstractClassSet.Group)currClassSet.CLS_ID);
                // A declaration has three outcomes: an allowed class gives both the starter and
                // the declared class; a present but disallowed class gives only the declared
                // class; a code absent from the set gives neither and marks ClassNotFound. All
                // three set IsDeclared, which skips the age fallback.
                if (tempClassCode != null)
                {
                    if (currClassSet.ClassCodes.Contains(tempClassCode))
                    {
                        if (DisciplineControl.GetClassConfig(discipline.DIS_ID).IsSingleAllowed(currClassSet.GetClassByCode(tempClassCode)))
                        {
                            starter = currClassSet.GetClassByCode(tempClassCode);
                            declaredStarter = currClassSet.GetClassByCode(tempClassCode);
                            is_declared = true;
                        }
                        else
                        {
                            starter = null; //declared class is not shootable 
                            declaredStarter = currClassSet.GetClassByCode(tempClassCode);
                            is_declared = true;
                        }
                    }
                    else
                    {
                        starter = null; //declared class not found in class set
                        declaredStarter = null;
                        is_declared = true;
                        class_not_found = true;
                    }
                }
            }

            // Age fallback uses GetClassByAge with birthdate and sex. A null result or a code
            // outside the set marks ClassNotFound, while a class that is found but not allowed for
            // single starts just yields no starter.
            if (!is_injured && !is_declared)
            {
                starter = currClassSet.GetClassByAge(person.Birthdate, person.Sex);
                if (starter != null && currClassSet.ClassCodes.Contains(starter.Code))
                {
                    if (!DisciplineControl.GetClassConfig(discipline.DIS_ID).IsSingleAllowed(currClassSet.GetClassByCode(starter.Code)))
                    {
                        starter = null; //class is not shootable
                    }
                }
                else
                {
                    starter = null; //class not found in class set
                    class_not_found = true;
                }
            }

            // A team class is set only when the starter's class allows teams; a single class is
            // set whenever there is a starter.
            if (starter != null && DisciplineControl.GetClassConfig(discipline.DIS_ID).IsTeamAllowed(starter))
            {
                team = DisciplineControl.GetTeamsContestClass(discipline, starter);
            }

            if (starter != null)
            {
                single = DisciplineControl.GetSingleContestClass(discipline, starter);
            }

            return new StartClassConfig
            {
                ClassStarter = starter,
                ClassSingle = single,
                ClassTeam = team,
                ClassDeclared = declaredStarter,
                IsInjured = is_injured,
                IsDeclared = is_declared,
                ClassNotFound = class_not_found
            };
        }

        public static StartClassConfig GetClassConfigSYROVAN(Person person, Discipline discipline, CSClass declaredClass)
        {
            AbstractClassSet currClassSet = DisciplineControl.Get(discipline.DIS_ID).GetClassSet();

            CSClass starter = null;
            CSClass single = null;
            CSClass team = null;

            string tempClassCode;

            // A declared class labelled "Keine" counts as no declaration and sends control to the
            // age fallback.
            bool is_declared = declaredClass.Label != "Keine";
            bool class_not_found = false;

            if (is_declared)
            {
                tempClassCode = declaredClass.Code;
                // A declaration with a null code leaves the starter null and IsDeclared true,
                // without marking ClassNotFound.
                if (tempClassCode != null)
                {
                    if (currClassSet.ClassCodes.Contains(tempClassCode))
                    {
                        if (DisciplineControl.GetClassConfig(discipline.DIS_ID).IsSingleAllowed(currClassSet.GetClassByCode(tempClassCode)))
                        {
                            starter = currClassSet.GetClassByCode(tempClassCode);
                            // Replaced by the class set's own entry for that code, so
                            // ClassDeclared refers to this set's class object.
                            declaredClass = currClassSet.GetClassByCode(tempClassCode);
                            is_declared = true;
                        }
                        else
                        {
                            starter = null; //declared class is not shootable 
                            declaredClass = currClassSet.GetClassByCode(tempClassCode);
                            is_declared = true;
                        }
                    }
                    else
                    {
                        starter = null; //declared class not found in class set
                        declaredClass = null;
                        is_declared = true;
                        class_not_found = true;
                    }
                }
            }
            else        
            {
                starter = currClassSet.GetClassByAge(person.Birthdate, person.Sex);
                if (starter != null && currClassSet.ClassCodes.Contains(starter.Code))
                {
                    if (!DisciplineControl.GetClassConfig(discipline.DIS_ID).IsSingleAllowed(currClassSet.GetClassByCode(starter.Code)))
                    {
                        starter = null; //class is not shootable
                    }
                }
                else
                {
                    starter = null; //class not found in class set
                    class_not_found = true;
                }
            }

            if (starter != null && DisciplineControl.GetClassConfig(discipline.DIS_ID).IsTeamAllowed(starter))
            {
                team = DisciplineControl.GetTeamsContestClass(discipline, starter);
            }

            if (starter != null)
            {
                single = DisciplineControl.GetSingleContestClass(discipline, starter);
            }

            // IsInjured is always false on this path.
            return new StartClassConfig
            {
                ClassStarter = starter,
                ClassSingle = single,
                ClassTeam = team,
                ClassDeclared = declaredClass,
                IsInjured = false,
                IsDeclared = is_declared,
                ClassNotFound = class_not_found
            };
        }
    }
}
