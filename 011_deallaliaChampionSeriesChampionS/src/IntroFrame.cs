using System;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.ChampionShot.Intro
{
    /// <summary>
    /// Fenster "Erste Schritte": zeigt das Öffnen einer Meisterschaft (OpenIntro) und ihre
    /// Schritte (EditIntro). Der Host liest beim Schließen, ob es beim Start wieder erscheinen soll.
    /// </summary>
    public partial class IntroFrame : Form
    {
        public IntroFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Liefert, ob die Einführung beim Programmstart angezeigt werden soll.
        /// </summary>
        public bool ShowIntroOnStartUp
        {
            get { return cbShowOnStartUp.Checked; }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
