/*
 * Configurator-side discipline that gets its group and class set from in-memory lookups held by
 * DisciplineControl and ClassSetControl, and asks the database only for team counts and reloads.
 * Reload overwrites every copied property, either from a supplied discipline or from a fresh
 * database read by DIS_ID, so the object keeps its identity while its contents are refreshed.
 * IsNew is inferred from an empty Code unless it has been set explicitly, so GetNewDiscipline
 * produces a record that counts as new until it is given a code.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.Libraries.MachineCom.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.data
{
    public class Discipline : AbstractDiscipline
    {
        private bool? isNew = null;

        public Discipline()
            : base(-1)
        { }

        public override DisciplineGroup Group
        {
            get
            {
                // The lookup runs on every read, so changing GroupId changes the returned group at
                // once.
                return DisciplineControl.Groups[GroupId];
            }
        }
        public ShotpicType ShotpicType { get; set; }

        public override AbstractClassSet GetClassSet()
        {
            // Any CLS_ID other than -1 selects its own class set; -1 falls back to the entry
            // stored under 0.
            if (CLS_ID != -1)
            {
                return ClassSetControl.ClassSets[CLS_ID];
            }
            return ClassSetControl.ClassSets[0];
        }

        public override bool ExistTeams
        {
            get
            {
                // Queries the database on every read; the result is true as soon as at least one
                // team exists for this DIS_ID.
                return DB_Teams.CountDisciplineTeams(this.DIS_ID) > 0;
            }
        }

        public override void Reload(AbstractDiscipline discipline = null)
        {
            // Because of the cast, a supplied argument must be a Discipline or null; with null,
            // the current state is re-read from the database under this DIS_ID.
            Discipline tempDiscipline = (Discipline)discipline ?? DB_Disciplines.GetDiscipline(this.DIS_ID);
            DIS_ID = tempDiscipline.DIS_ID;

            CLS_ID = tempDiscipline.CLS_ID;
            CLS_ID_DB = tempDiscipline.CLS_ID_DB;
            GroupId = tempDiscipline.GroupId;
            Code = tempDiscipline.Code;
            Label = tempDiscipline.Label;
            PrintLabel = tempDiscipline.PrintLabel;
            Distance = tempDiscipline.Distance;
            VPShots = tempDiscipline.VPShots;
            VPSeries = tempDiscipline.VPSeries;
            VPPrepareTime = tempDiscipline.VPPrepareTime;
            VPShotTime = tempDiscipline.VPShotTime;
            VPDuration = tempDiscipline.VPDuration;
            VPElectShotTime = tempDiscipline.VPElectShotTime;
            VPElectDuration = tempDiscipline.VPElectDuration;
            HPShots = tempDiscipline.HPShots;
            HPSeries = tempDiscipline.HPSeries;
            HPPrepareTime = tempDiscipline.HPPrepareTime;
            HPShotTime = tempDiscipline.HPShotTime;
            HPDuration = tempDiscipline.HPDuration;
            HPElectShotTime = tempDiscipline.HPElectShotTime;
            HPElectDuration = tempDiscipline.HPElectDuration;
            SecondRun = tempDiscipline.SecondRun;
            EntryfeesSingle = tempDiscipline.EntryfeesSingle;
            EntryfeesTeam = tempDiscipline.EntryfeesTeam;
            ValuationType = tempDiscipline.ValuationType;
            ValuationLabel = tempDiscipline.ValuationLabel;
            MaxTeamSize = tempDiscipline.MaxTeamSize;
            Selfmade = tempDiscipline.Selfmade;
            Forwarded = tempDiscipline.Forwarded;
            SkipImport = tempDiscipline.SkipImport;
            SportType = tempDiscipline.SportType;
            // ShotpicType is declared in this class, so it is copied here along with the inherited
            // fields.
            ShotpicType = tempDiscipline.ShotpicType;
        }

        /// <summary>
        /// Hides the base IsNew with new, so code holding an AbstractDiscipline reference sees the
        /// base member, not this one.
        /// </summary>
        new public bool IsNew
        {
            get
            {
                if (isNew == null)
                {
                    // With no explicit value, a null or empty Code counts as new.
                    return string.IsNullOrEmpty(Code);
                }
                else
                {
                    return (bool)isNew;
                }
            }
            set
            {
                isNew = value;
            }
        }

        public static Discipline GetNewDiscipline()
        {
            // DIS_ID is reserved from the database up front while Code stays empty, so IsNew
            // reports true for this record until it gets a code or IsNew is set.
            return new Discipline
            {
                DIS_ID = DB_Disciplines.GetNextDis_ID(),
                Selfmade = true,
                Code = "",
                Label = "Neue Disziplin",
                GroupId = DisciplineGroup.GroupID.Sonstiges,
                MaxTeamSize = 3
            };
        }
    }
}
