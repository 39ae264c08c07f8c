using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;
using System;
using System.Text;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.view.configurator;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
    class StammdataControl
    {
        /// <summary>
        /// Master data import is allowed in ChampionShot for the listed associations and in SYROVAN
        /// only with a demo licence.
        /// </summary>
        public static bool IsStaDaImportAllowed()
        {
            bool DEMO = ModuleContext.Instance.IsChampionShot && LicenceHost.CurrentLicence.Association.CompareTo("Demo") == 0;
            bool RSB = ModuleContext.Instance.IsChampionShot && LicenceHost.CurrentLicence.Association.CompareTo("RSB") == 0;
            bool WSB = ModuleContext.Instance.IsChampionShot && LicenceHost.CurrentLicence.Association.CompareTo("WSB") == 0;
            bool PSSB = ModuleContext.Instance.IsChampionShot && LicenceHost.CurrentLicence.Association.CompareTo("PSSB") == 0;
            bool SYROVAN = LicenceHost.CurrentLicence.Association.CompareTo("SYROVAN") == 0
                && (LicenceHost.CurrentLicence.LicenceType == LicenceType.SYROVAN_Demo ||
                    LicenceHost.CurrentLicence.LicenceType == LicenceType.DEMO);

            return RSB || SYROVAN || WSB || PSSB || DEMO;
        }

        public static bool IsStaDaEditingAllowed()
        {
            
            // Under a SYROVAN association, master data may be edited only with a Basic licence; every
            // other association may always edit.
            return !(LicenceHost.CurrentLicence.IsSYROVAN && LicenceHost.CurrentLicence.LicenceType != LicenceType.Basic);
        }

        public static bool IsStaDaWarningEnabled()
        {
            // Warnings are off only when the championship type is "Turnier"; a missing setting
            // counts as "Meisterschaft".
            string meisterschaftsTyp = DBAccess.Settings.GetString("Meisterschaftstyp", "Meisterschaft");
            if (meisterschaftsTyp.CompareTo("Turnier") == 0)
                return false;
            return true;
        }
    }
}
