using System;
using de.allalia.ChampionSeries.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Framework.Licence.Xml
{
    /// <summary>
    /// Eine <see cref="ILicenceReader"/> erzeugt aus einer FWKL Datei ein <see cref="LicenceFile"/>.
    /// </summary>
    public interface ILicenceReader
    {
        /// <summary>
        /// Eigenschaft für <see cref="LicensedApplication"/>
        /// </summary>
        LicensedApplication Application
        {
            // Set by LicensedApplication right after it creates the reader.
            get;
            set;
        }

        /// <summary>
        /// Prüft die Lizenz nach den für sie gültigen Regeln und erzeugt bei Erfolg eine Instanz der Klasse <see cref="LicenceFile"/>.
        /// </summary>
        /// <param name="lic_file">Die geprüfte Lizenz-Datei.</param>
        /// <returns>Erfolgreiche Prüfung: Instanz von <see cref="LicenceFile"/> </returns>
        LicenceFile CheckLicence(String lic_file);

        /// <summary>
        /// Prüft die Lizenz nach den für sie gültigen Regeln und erzeugt bei Erfolg eine Instanz der Klasse <see cref="LicenceFile"/>.
        /// </summary>
        /// <param name="lic_file">Die geprüfte Lizenz-Datei.</param>
        /// <param name="load_in_licence_host">Steuert ob die Lizenz in die <see cref="LicenceHost"/> geladen wird.True=Laden</param>
        /// <returns>Erfolgreiche Prüfung: Instanz von <see cref="LicenceFile"/> </returns>
        LicenceFile CheckLicence(String lic_file, bool load_in_licence_host);
    }
} // namespace
