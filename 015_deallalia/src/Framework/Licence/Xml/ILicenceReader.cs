using de.allalia.Framework.Licence.Data;
using System;

namespace de.allalia.Framework.Licence.Xml
{
    #region interface definition

    /// <summary>
    /// Reads a licence file and checks it against the Key of the linked LicensedApplication.
    /// </summary>
    public interface ILicenceReader
    {
        #region properties

        LicensedApplication Application { get; set; }

        #endregion

        #region public methods

        /// <summary>
        /// Überprüft eine Licence-Datei, prüft und holt die Informationen in ein LicenceFile-Object.
        /// </summary>
        /// <param name="lic_file">Der Pfad zur Licence-Datei</param>
        /// <param name="load_in_licence_host">Gibt an, ob die Lizenz in den LicenceHost geladen wird</param>
        /// <returns>Gibt die in der Datei enthaltenen Licence-Informationen zurück (NULL, wenn eine Ungültigkeit festgestellt wurde)</returns>
        LicenceFile CheckLicence(String lic_file, bool load_in_licence_host);

        /// <summary>
        /// Überprüft eine Licence-Datei, prüft und holt die Informationen in ein LicenceFile-Object.
        /// </summary>
        /// <param name="lic_file">Der Pfad zur Licence-Datei</param>
        /// <returns>Gibt die in der Datei enthaltenen Licence-Informationen zurück</returns>
        LicenceFile CheckLicence(String lic_file);

        #endregion
    }

    #endregion
}
