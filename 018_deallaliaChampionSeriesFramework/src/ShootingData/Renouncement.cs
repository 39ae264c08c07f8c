/*
 * Converts renouncement levels to and from labels, writing NONE as "-" and every other level as
 * its enum name, so Translate and TryParse round-trip.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.ShootingData
{
    public class Renouncement
    {
        public static string Translate(RenouncementLevel renouncementLevel)
        {
            if (RenouncementLevel.NONE == renouncementLevel)
            {
                return "-";
            }
            else
            {
                return renouncementLevel.ToString();
            }
        }

        public static bool TryParse(string label, out RenouncementLevel renouncementLevel)
        {
            if ("-" == label)
            {
                renouncementLevel = RenouncementLevel.NONE;
                return true;
            }
            else
            {
                // Case-sensitive, and Enum.TryParse also accepts numeric strings.
                return System.Enum.TryParse(label, out renouncementLevel);
            }
        }
    }
}
