/*
 * Describes a discipline through its database fields, a valuation type and label with defaults,
 * and two class-set ids that reveal a reassignment, while subclasses supply the group, the class
 * set, whether teams exist, and reloading. A static SportTypes helper groups sport type values
 * into fixed lists and pairs each enum value with its description text.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.Rules
{
    using de.allalia.ChampionSeries.Framework.Objects.StaticData;
    using de.allalia.ChampionSeries.Modules.Configurator.data;
    using de.allalia.Libraries.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using static de.allalia.ChampionSeries.Modules.Configurator.data.DisciplineGroup;

    public abstract class AbstractDiscipline
    {
        /// <summary>
        /// Defaults to 100, and ValuationLabel to Ringe, until a value is assigned.
        /// </summary>
        public int ValuationType { get; set; } = 100;

        public ValuationLabel ValuationLabel { get; set; } = ValuationLabel.Ringe;

        /// <summary>
        /// Çonstructor to avoid Db access
        /// </summary>
        public AbstractDiscipline(int initClassSetValue)
        {
            // Both ids start equal, so HasCLSIDChanged stays false until CLS_ID alone is
            // reassigned.
            CLS_ID = initClassSetValue;
            CLS_ID_DB = initClassSetValue;
        }

        #region Database properties

        public int DIS_ID { get; set; }

        public int CLS_ID { get; set; }

        /// <summary>
        /// Keeps the class-set id as loaded, so HasCLSIDChanged can compare it with CLS_ID after
        /// CLS_ID is edited.
        /// </summary>
        public int CLS_ID_DB { get; set; }

        public DisciplineGroup.GroupID GroupId { get; set; }

        public abstract DisciplineGroup Group { get; }

        public string Code { get; set; }

        public string Label { get; set; }

        public string PrintLabel { get; set; }

        public string Distance { get; set; }

        public SportType SportType { get; set; }

        public int VPShots { get; set; }

        public int VPSeries { get; set; }

        public int VPPrepareTime { get; set; }

        public int VPShotTime { get; set; }

        public int VPDuration { get; set; }

        public int VPElectShotTime { get; set; }

        public int VPElectDuration { get; set; }

        public int HPShots { get; set; }

        public int HPSeries { get; set; }

        public int HPPrepareTime { get; set; }

        public int HPShotTime { get; set; }

        public int HPDuration { get; set; }

        public int HPElectShotTime { get; set; }

        public int HPElectDuration { get; set; }

        public bool SecondRun { get; set; }

        public int SecondRunDuration { get; set; }

        public double EntryfeesSingle { get; set; }

        public double EntryfeesTeam { get; set; }

        public int MaxTeamSize { get; set; }

        public bool Selfmade { get; set; }

        public bool Forwarded { get; set; }

        public bool SkipImport { get; set; }

        #endregion Database properties

        public abstract bool ExistTeams { get; }

        public bool HasCLSIDChanged()
        {
            // True only while the two ids differ: loaded with 3 and then set to 5 gives true, and
            // setting it back to 3 gives false again.
            return !(CLS_ID == CLS_ID_DB);
        }

        public override string ToString()
        {
            return Code + " " + Label;
        }

        public abstract AbstractClassSet GetClassSet();

        public abstract void Reload(AbstractDiscipline discipline = null);
    }

    public static class SportTypes
    {
        /// <summary>
        /// All lists four sport types, and Archery and Blowgun take subsets of them.
        /// </summary>
        public static readonly List<SportType> All = new List<SportType>() { SportType.Default, SportType.Archery_AD, SportType.Archery_AF, SportType.Blowgun_AB };

        public static readonly List<SportType> Archery = new List<SportType>() { SportType.Archery_AD, SportType.Archery_AF };

        public static readonly List<SportType> Blowgun = new List<SportType>() { SportType.Blowgun_AB };

        public static List<(SportType, string)> GetDescriptions()
        {
            // Enumerates the SportType enum itself, not the All list, and pairs each value with
            // the text EnumUtil.GetDescription returns, in the order Enum.GetValues yields.
            return Enum.GetValues(typeof(SportType)).Cast<SportType>().Select(e => (e, EnumUtil.GetDescription(e))).ToList();
        }
    }
}
