using System.Windows.Forms;
using de.allalia.ChampionSeries.Modules.Configurator.Properties;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
    /// <summary>
    /// Bilder für gelöste (0) und festgesetzte (1) Startplätze.
    /// </summary>
    internal static class PinIcons
    {
        private static ImageList imageList;

        public static ImageList ImageList
        {
            get
            {
                if (imageList == null)
                {
                    imageList = new ImageList();
                    imageList.Images.Add(Resources.pin_off);
                    imageList.Images.Add(Resources.pin_on);
                }
                return imageList;
            }
        }
    }
}
