using System.Drawing;
using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.Libraries.IO.err
{
    /// <summary>
    /// Fragt beim Beenden des Konfigurators, ob trotz der aufgelisteten Speicherfehler beendet
    /// werden soll: DialogResult.Yes = beenden, No = nicht beenden, Cancel = abbrechen.
    /// Es ist der OptionDialog unter dem Namen, mit dem der Konfigurator ihn aufruft.
    /// </summary>
    public class ExitErrorDialog : OptionDialog
    {
    }

    public partial class OptionDialog
    {
        /// <summary>
        /// Farbe des Verlaufs im Hintergrund und der Knöpfe.
        /// </summary>
        public Color ColorTheme
        {
            get
            {
                return pGradientBackground.GradientColorTwo;
            }
            set
            {
                pGradientBackground.GradientColorTwo = value;
                foreach (GradientButton button in new[] { bDoExit, bDoNotExit, bCancel })
                {
                    button.GradientColorTwo = value;
                    button.GradientColorActive = value;
                }
            }
        }
    }
}
