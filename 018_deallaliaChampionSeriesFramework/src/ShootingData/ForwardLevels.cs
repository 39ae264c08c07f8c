/*
 * Converts forward levels to and from display labels. Under a SYROVAN licence, KM, BM and LVM
 * appear as the championship codes of the district, region and association licence types, and
 * parsing also accepts three fixed aliases. Under other licences the labels are the enum names. In
 * both modes CURRENT is shown and parsed as "-".
 */
namespace de.allalia.ChampionSeries.Framework.Objects.ShootingData
{
    public static class ForwardLevels
    {
        public static string Translate(ForwardLevel forwardLevel)
        {
            if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsSYROVAN)
            {
                switch (forwardLevel)
                {
                    case ForwardLevel.CURRENT: return "-";
                    case ForwardLevel.KM: return de.allalia.Framework.Licence.Data.LicenceTypes.GetChampionshipCode(de.allalia.Framework.Licence.Data.LicenceType.DISTRICT);
                    case ForwardLevel.BM: return de.allalia.Framework.Licence.Data.LicenceTypes.GetChampionshipCode(de.allalia.Framework.Licence.Data.LicenceType.REGION);
                    case ForwardLevel.LVM: return de.allalia.Framework.Licence.Data.LicenceTypes.GetChampionshipCode(de.allalia.Framework.Licence.Data.LicenceType.ASSOCIATION);
                    // Any other level falls back to its enum name.
                    default: return forwardLevel.ToString();
                }
            }
            else
            {
                if (ForwardLevel.CURRENT == forwardLevel)
                {
                    return "-";
                }
                else
                {
                    return forwardLevel.ToString();
                }
            }
        }

        public static bool TryParse(string label, out ForwardLevel forwardLevel)
        {
            if (de.allalia.Framework.Licence.LicenceHost.CurrentLicence.IsSYROVAN)
            {
                // On this path label must not be null. Matching ignores case: aliases and
                // championship codes are rewritten to the enum name, so "bv" becomes "KM", while
                // an unmatched label keeps its original casing.
                switch (label.ToUpper())
                {
                    case "BV":
                        label = ForwardLevel.KM.ToString();
                        break;

                    case "D":
                        label = ForwardLevel.BM.ToString();
                        break;

                    case "BUND":
                        label = ForwardLevel.LVM.ToString();
                        break;

                    default:
                        if (label.ToUpper() == de.allalia.Framework.Licence.Data.LicenceTypes.GetChampionshipCode(de.allalia.Framework.Licence.Data.LicenceType.DISTRICT))
                        {
                            label = ForwardLevel.KM.ToString();
                        }
                        else if (label.ToUpper() == de.allalia.Framework.Licence.Data.LicenceTypes.GetChampionshipCode(de.allalia.Framework.Licence.Data.LicenceType.REGION))
                        {
                            label = ForwardLevel.BM.ToString();
                        }
                        else if (label.ToUpper() == de.allalia.Framework.Licence.Data.LicenceTypes.GetChampionshipCode(de.allalia.Framework.Licence.Data.LicenceType.ASSOCIATION))
                        {
                            label = ForwardLevel.LVM.ToString();
                        }
                        break;
                }
            }
            // Checked after the rewrite, so "-" means CURRENT in both modes.
            if ("-" == label)
            {
                forwardLevel = ForwardLevel.CURRENT;
                return true;
            }
            else
            {
                // A label that was not rewritten must match the enum name's casing exactly, so
                // "km" fails; Enum.TryParse also accepts numeric strings.
                return System.Enum.TryParse(label, out forwardLevel);
            }
        }
    }
}
