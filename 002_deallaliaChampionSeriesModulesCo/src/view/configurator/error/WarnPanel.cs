/*
 * Hosts the designer-built warning layout: a caution icon beside a bold message on a gradient
 * panel.
 */
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.error
{
    public partial class WarnPanel : UserControl
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public WarnPanel()
        {
            InitializeComponent();
        }
    }
}
