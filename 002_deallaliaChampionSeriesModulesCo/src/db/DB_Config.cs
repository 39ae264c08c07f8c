/*
 * Loads and stores the three project mode settings as integers in the settings store under fixed
 * keys, casting between int and the ProjectConfig enum types. GetConfig and SetConfig share the
 * keys, so a saved config reloads unchanged. A stored number outside an enum's members still casts
 * without error.
 */
using de.allalia.Framework.Database;
using de.allalia.ChampionSeries.Modules.Configurator.data;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
    public class DB_Config
    {
        /// <summary>
        /// These strings are the persisted keys. Renaming one leaves existing stored values
        /// unreachable.
        /// </summary>
        const string DisciplineRulesMode = "MODE_DRM";
        const string StartplanMode = "MODE_SPM";
        const string EntryfeesMode = "MODE_EFM";

        public static ProjectConfig GetConfig()
        {
            ProjectConfig config = new ProjectConfig();

            // get DisciplineRulesModes
            config.DisciplineRulesMode = (ProjectConfig.DisciplineRulesModes)DBAccess.Settings.GetInt(DisciplineRulesMode);

            // get StartplanMode
            config.StartplanMode = (ProjectConfig.StartplanModes)DBAccess.Settings.GetInt(StartplanMode);

            // get EntryfeesMode
            config.EntryfeesMode = (ProjectConfig.EntryfeesModes)DBAccess.Settings.GetInt(EntryfeesMode);

            return config;
        }
        public static void SetConfig(ProjectConfig config)
        {
            // set DisciplineRulesModes
            DBAccess.Settings.SetInt(DisciplineRulesMode, (int)config.DisciplineRulesMode);

            // set StartplanMode
            DBAccess.Settings.SetInt(StartplanMode, (int)config.StartplanMode);

            // set EntryfeesMode
            DBAccess.Settings.SetInt(EntryfeesMode, (int)config.EntryfeesMode);
        }

    }
}
