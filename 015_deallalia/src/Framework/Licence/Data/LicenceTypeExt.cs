/*
 * Maps each licence type to its German display label through an extension method. Any value
 * without its own case falls back to the enum's own name.
 */
namespace de.allalia.Framework.Licence.Data
{
    /// <summary>
    /// Anzeigetexte der Lizenzarten (Beschriftung der Weitermeldungsfelder in der Ergebniseingabe).
    /// </summary>
    public static class LicenceTypeExt
    {
        public static string Translate(this LicenceType type)
        {
            switch (type)
            {
                case LicenceType.CLUB:
                    return "Verein";
                case LicenceType.DISTRICT:
                    return "Kreis";
                case LicenceType.REGION:
                    return "Bezirk";
                case LicenceType.GROUP:
                    return "Gebiet";
                case LicenceType.ASSOCIATION:
                    return "Landesverband";
                case LicenceType.COUNTRY:
                    return "Bundesverband";
                case LicenceType.DEMO:
                    return "Demo";
                // This also covers numeric values cast to LicenceType that have no named member,
                // which ToString renders as the plain number.
                default:
                    return type.ToString();
            }
        }
    }
}
