/*
 * Adds error tracking and class lookups to the framework's import person. The error code starts as
 * NONE and ErrorMessage turns it into text through ErrorCodes. Both lookup methods resolve a class
 * set, ask it for the class whose code the base class gives for that set's group, and return that
 * class's CLA_ID, or 0 when no class matches.
 */
using System;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using static de.allalia.ChampionSeries.Modules.Configurator.PublicConstants;

namespace de.allalia.ChampionSeries.Modules.Configurator.data.import
{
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

        #region Klassen als ID

        /// <summary>Klassen-ID der Behindertenklasse für die Disziplin mit diesem Code, 0 wenn keine</summary>
        public int GetClassDisabled(string disciplineCode)
        {
            // disciplineCode must name a discipline that DisciplineControl.Get returns, since its
            // result is dereferenced directly.
            Discipline discipline = DisciplineControl.Get(disciplineCode);
            CSClass cls = discipline.GetClassSet().GetClassByCode(GetClassCodeDisabled(discipline.GroupId));
            return cls == null ? 0 : cls.CLA_ID;
        }

        /// <summary>Klassen-ID der erklärten Klasse im Klassensatz mit dieser Bezeichnung, 0 wenn keine</summary>
        public int GetClassDeclared(string classSetLabel)
        {
            // Takes the first class set whose Label equals classSetLabel exactly; with no match
            // the method returns 0. CLS_ID is cast to the Group enum to choose the declared class
            // code.
            ClassSet classSet = ClassSetControl.SortedClassSets.Find(cs => cs.Label == classSetLabel);
            CSClass cls = classSet == null ? null : classSet.GetClassByCode(GetClassCodeDeclared((AbstractClassSet.Group)classSet.CLS_ID));
            return cls == null ? 0 : cls.CLA_ID;
        }

        #endregion
    }
}
