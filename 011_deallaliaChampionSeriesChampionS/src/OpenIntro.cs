/*
 * Shows a designer-set intro text and picture about opening championships.
 */
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.ChampionShot.Intro
{
    public partial class OpenIntro : UserControl
    {
        public OpenIntro()
        {
            InitializeComponent();
        }
    }
}
