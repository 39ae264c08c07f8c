/*
 * Picks a fixed UI color palette once, in the constructor, according to which module variant
 * ModuleContext.Instance reports. The flags are tested in the order IsChampionShot,
 * IsChampionClub, IsVMReport, so the first true one wins; if none is true, every property keeps
 * the default Color value. The three palettes differ only in background, highlight and selection
 * colors, while font, desktop, error, team, grid and deactivated colors are the same in each.
 */
using System.Drawing;

namespace de.allalia.ChampionSeries.Modules.Configurator.controls
{
    public class ColorControl
    {
        /// <summary>
        /// Get-only auto properties can be set only here, so a palette cannot change after
        /// construction; a new instance is needed to pick up a changed module flag.
        /// </summary>
        public ColorControl()
        {
            // Each branch assigns all twelve properties, so once a flag matches, no property is
            // left at its default.
            if (ModuleContext.Instance.IsChampionShot)
            {
                this.BackColor = Color.FromArgb(162, 199, 255);
                this.BackColor2 = Color.FromArgb(192, 255, 192);
                // In every palette BackColorSelection equals HighlightBackColor.
                this.HighlightBackColor = Color.RoyalBlue;
                this.HighlightForeColor = Color.White;
                this.BackColorSelection = Color.RoyalBlue;
                this.FontColor = Color.Black;
                this.DesktopColor = Color.White;
                this.ErrorMarkup = Color.FromArgb(255, 128, 128);
                this.ErrorMarkupSelection = Color.FromArgb(151, 0, 0);
                this.TableTeamHighlight = Color.CornflowerBlue;
                this.TableGridColor = Color.DarkGray;
                this.DeactivatedColor = Color.LightGray;
            }
            else if (ModuleContext.Instance.IsChampionClub)
            {
                this.BackColor = Color.FromArgb(192, 255, 192);
                this.BackColor2 = Color.FromArgb(192, 192, 255);
                this.HighlightBackColor = Color.LimeGreen;
                this.HighlightForeColor = Color.White;
                this.BackColorSelection = Color.LimeGreen;
                this.FontColor = Color.Black;
                this.DesktopColor = Color.White;
                this.ErrorMarkup = Color.FromArgb(255, 128, 128);
                this.ErrorMarkupSelection = Color.FromArgb(151, 0, 0);
                this.TableTeamHighlight = Color.CornflowerBlue;
                this.TableGridColor = Color.DarkGray;
                this.DeactivatedColor = Color.LightGray;
            }
            else if (ModuleContext.Instance.IsVMReport)
            {
                this.BackColor = Color.DeepSkyBlue;
                this.BackColor2 = Color.SkyBlue;
                this.HighlightBackColor = Color.DodgerBlue;
                this.HighlightForeColor = Color.White;
                this.BackColorSelection = Color.DodgerBlue;
                this.FontColor = Color.Black;
                this.DesktopColor = Color.White;
                this.ErrorMarkup = Color.FromArgb(255, 128, 128);
                this.ErrorMarkupSelection = Color.FromArgb(151, 0, 0);
                this.TableTeamHighlight = Color.CornflowerBlue;
                this.TableGridColor = Color.DarkGray;
                this.DeactivatedColor = Color.LightGray;
            }
        }

        public Color HighlightBackColor { get;  }
        
        public Color HighlightForeColor { get; }

        public Color BackColor { get; }

        public Color BackColorSelection { get; }

        public Color BackColor2 { get; }

        public Color FontColor { get; }

        public Color DesktopColor { get; }

        public Color ErrorMarkup { get; }

        public Color ErrorMarkupSelection { get; }

        public Color DeactivatedColor { get; }
        public Color TableTeamHighlight { get; }

        public Color TableGridColor { get; }
    }
}
