/*
 * Draws a scalable shooting-target picture with marked hits and a column listing each hit's value
 * and their sum, for one of three target families chosen by an integer type code. GetTypeOfDiszi
 * turns a discipline string into that code. The constructor then scales the matching family's
 * layout values by picsize over the family's base size, sizes the control and puts it into its own
 * Form, which ShowFrame displays. Hits are collected with Add and removed with Clear; OnPaint
 * draws rings, ring numbers, hits and the value column, while PrintTo draws a stored PNG of the
 * target plus the hits onto any Graphics. PrintTo also stores its drawing origin in BEGIN_X and
 * BEGIN_Y, which OnPaint then reuses as its own offset.
 */
using de.allalia.Libraries.MachineCom.data;
using de.allalia.Libraries.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.presentation
{
    /// <summary>
    /// Each instance draws exactly one target of one family; its layout is fixed by the
    /// constructor's type and picsize, and only the hit list changes afterwards.
    /// </summary>
    public class ShotPicView :
        UserControl
    {
        /// <summary>
        /// Starts as the default font of a throwaway Label, only to borrow its family name; the
        /// constructor replaces it with that family at the scaled ring-number size.
        /// </summary>
        readonly Font font = new Label().Font;
        /// <summary>
        /// LG layout values, measured on a 450 px target (ORIGINAL_SIZE). For type LG the
        /// constructor multiplies each by faktor and truncates to int, e.g. picsize 225 gives
        /// faktor 0.5, so FONT_SIZE 11 becomes 5 and SIZE_POINT10 4 becomes 2.
        /// </summary>
        private readonly int SHOTPIC_SIZE = 450;
        private readonly int FONT_SIZE = 11;
        /// <summary>
        /// Offset and diameter of the filled middle disc. At 450 px the disc spans 75 to 375, the
        /// same square the skipped fourth ring of OnPaint's ring loop would have used (position 75,
        /// size 300).
        /// </summary>
        private readonly int FILLED_POSITION = 75;
        private readonly int FILLED_SIZE = 300;
        /// <summary>
        /// Each ring moves inward by POS_STEP on both axes and its diameter changes by SIZE_STEP;
        /// since SIZE_STEP is minus twice POS_STEP, every ring stays centred (25 in from each side,
        /// 50 smaller).
        /// </summary>
        private readonly int POS_STEP = 25;
        private readonly int SIZE_STEP = -50;
        /// <summary>
        /// Size and position of the small inner dot: at 450 px a 4 px dot at 223, so its centre is
        /// at 225, the middle of the target.
        /// </summary>
        private readonly int SIZE_POINT10 = 4;
        private readonly int POS_POINT10 = 223;
        /// <summary>
        /// STR_Y_HORIZONTAL is the y of the horizontal row of ring numbers and STR_X_VERTICAL the x
        /// of the vertical column of ring numbers.
        /// </summary>
        private readonly int STR_Y_HORIZONTAL = 216;
        private readonly int STR_X_VERTICAL = 220;
        /// <summary>
        /// FONT_STEP equals POS_STEP, so consecutive ring numbers sit one ring apart; the _F starts
        /// place numbers 1 to 8 from the top or left edge inward, the _B starts place 8 down to 1
        /// from just past the middle outward.
        /// </summary>
        private readonly int FONT_STEP = 25;
        private readonly int FONT_START_X_F = 7;
        private readonly int FONT_START_Y_F = 3;
        private readonly int FONT_START_X_B = 257;
        private readonly int FONT_START_Y_B = 253;
        /// <summary>
        /// SHOTPIC_MIDDLE and SHOT_RADIUS are never scaled in the constructor; OnPaint and PrintTo
        /// combine them with hit coordinates in base units and multiply the result by faktor
        /// afterwards.
        /// </summary>
        private readonly int SHOTPIC_MIDDLE = 225;
        private readonly int SHOT_RADIUS = 20;
        private readonly float SHOT_FONT_SIZE = 26;
        /// <summary>
        /// A hit whose value is at or above this threshold gets the best-shot colours, both on the
        /// target and in the value column.
        /// </summary>
        private readonly int BEST_SHOT_VALUE = 10;
        /// <summary>
        /// y of the first line in the value column, and the spacing between lines; both scaled and
        /// truncated like the other LG values.
        /// </summary>
        private readonly int SHOT_FONT_START = 5;
        private readonly int SHOT_FONT_DISTANCE = 39;

        /// <summary>
        /// KK family, with base size 1544 (KK_ORIGINAL_SIZE). These are floats, so scaling keeps
        /// fractions and OnPaint uses the float overloads of the drawing calls.
        /// </summary>
        private readonly float KK_SHOTPIC_SIZE = 1544;
        private readonly float KK_FONT_SIZE = 40;
        private readonly float KK_FILLED_POSITION = 215;
        private readonly float KK_FILLED_SIZE = 1110;
        private readonly float KK_POS_STEP = 80;
        private readonly float KK_SIZE_STEP = -160;
        /// <summary>
        /// KK inner circle: 50 across at 745, so centred at 770; OnPaint only outlines it instead
        /// of filling it.
        /// </summary>
        private readonly float KK_SIZE_POINT10 = 50;
        private readonly float KK_POS_POINT10 = 745;
        private readonly float KK_STR_Y_HORIZONTAL = 730;
        private readonly float KK_STR_X_VERTICAL = 750;
        /// <summary>
        /// KK ring numbers step by 80, the same as KK_POS_STEP, so each number again lines up with
        /// one ring.
        /// </summary>
        private readonly float KK_FONT_STEP = 80;
        private readonly float KK_FONT_START_X_F = 15;
        private readonly float KK_FONT_START_Y_F = 10;
        private readonly float KK_FONT_START_X_B = 920;
        private readonly float KK_FONT_START_Y_B = 890;
        /// <summary>
        /// Like SHOTPIC_MIDDLE, these stay in base units and are only scaled after being combined
        /// with a hit's coordinates.
        /// </summary>
        private readonly float KK_SHOTPIC_MIDDLE = 777;
        private readonly float KK_SHOT_RADIUS = 45;
        private readonly float KK_SHOT_FONT_SIZE = 105;
        /// <summary>
        /// An int threshold compared against hit values, with the same meaning as BEST_SHOT_VALUE.
        /// </summary>
        private readonly int KK_BEST_SHOT_VALUE = 10;
        private readonly float KK_SHOT_FONT_START = 35;
        private readonly float KK_SHOT_FONT_DISTANCE = 125;

        /// <summary>
        /// LP family, with base size 1555 (LP_ORIGINAL_SIZE). It shares most steps with KK, but its
        /// filled disc starts at 482 with diameter 590 and its hit radius is 23 instead of 45.
        /// </summary>
        private readonly float LP_SHOTPIC_SIZE = 1555;
        private readonly float LP_FONT_SIZE = 40;
        private readonly float LP_FILLED_POSITION = 482;
        private readonly float LP_FILLED_SIZE = 590;
        private readonly float LP_POS_STEP = 80;
        private readonly float LP_SIZE_STEP = -160;
        private readonly float LP_SIZE_POINT10 = 60;
        private readonly float LP_POS_POINT10 = 745;
        private readonly float LP_STR_Y_HORIZONTAL = 730;
        private readonly float LP_STR_X_VERTICAL = 750;
        private readonly float LP_FONT_STEP = 80;
        private readonly float LP_FONT_START_X_F = 15;
        private readonly float LP_FONT_START_Y_F = 10;
        private readonly float LP_FONT_START_X_B = 920;
        private readonly float LP_FONT_START_Y_B = 890;
        private readonly float LP_SHOTPIC_MIDDLE = 777;
        /// <summary>
        /// LP hits are drawn 46 base units across, half the 90 of KK.
        /// </summary>
        private readonly float LP_SHOT_RADIUS = 23;
        private readonly float LP_SHOT_FONT_SIZE = 105;
        private readonly int LP_BEST_SHOT_VALUE = 10;
        private readonly float LP_SHOT_FONT_START = 35;
        private readonly float LP_SHOT_FONT_DISTANCE = 125;

        /// <summary>
        /// Selects which family's fields the constructor scales and which branch OnPaint and
        /// PrintTo draw. Values other than LG, KK and LP, such as ZS or the 0 from GetTypeOfDiszi,
        /// reach default branches that draw nothing.
        /// </summary>
        private readonly int type;
        /// <summary>
        /// Used for the id label, the hit values and the sum; its size is the family's scaled
        /// SHOT_FONT_SIZE, or 1 if that is not positive.
        /// </summary>
        private readonly Font shot_font;
        /// <summary>
        /// Right edge of the value column: target size plus 2 plus the measured width of "10" in
        /// shot_font, so values are drawn right-aligned against it. Only the field of the
        /// constructed family gets set; the other two stay 0.
        /// </summary>
        private readonly int SHOT_FONT_LAST_INDEX;
        private readonly float KK_SHOT_FONT_LAST_INDEX;
        private readonly float LP_SHOT_FONT_LAST_INDEX;
        /// <summary>
        /// Drawing origin, 0 until PrintTo sets it. OnPaint offsets everything by these values, so
        /// after a PrintTo call the on-screen drawing moves by the same amount.
        /// </summary>
        private int BEGIN_X;
        private int BEGIN_Y;
        /// <summary>
        /// Added to picsize, together with DIGIT_BAR, to size the host form so that the control
        /// fits inside its border and title bar.
        /// </summary>
        private const int BORDER_SIZE = 12;
        private const int TITLEBAR_HEIGHT = 19;

        /// <summary>
        /// Extra width to the right of the target for the value column; it is added to both the
        /// control and the form width.
        /// </summary>
        public const int DIGIT_BAR = 55;

        /// <summary>
        /// picsize divided by the family's base size, e.g. 900 / 450 = 2 for LG or 772 / 1544 = 0.5
        /// for KK. For a type outside LG, KK and LP it keeps this initial 1.
        /// </summary>
        private readonly double faktor = 1;

        /// <summary>
        /// Each base size matches the unscaled SHOTPIC_SIZE of its family, so a picsize equal to
        /// the base size gives faktor 1 and draws the values exactly as written.
        /// </summary>
        private const int ORIGINAL_SIZE = 450;
        private const int KK_ORIGINAL_SIZE = 1544;
        private const int LP_ORIGINAL_SIZE = 1555;

        /// <summary>
        /// Type codes returned by GetTypeOfDiszi. LG also serves as the loop bound of OnPaint's
        /// ring loops, so changing its value changes how many rings are drawn for all three
        /// families.
        /// </summary>
        private const int LG = 10;
        private const int KK = 20;
        private const int LP = 15;
        private const int ZS = 30;

        /// <summary>
        /// Hits in the order they were added; that order sets each hit's line in the value column.
        /// </summary>
        readonly List<Shot_old> _shots = new List<Shot_old>();
        /// <summary>
        /// The requested target size, used for the PNG size in PrintTo and for the 5 px shift of
        /// the lower ring numbers when it is 350 or less.
        /// </summary>
        private readonly int shotpicsize;
        /// <summary>
        /// Number drawn in DarkGray at the top-left corner of the target, 5 px in from the origin.
        /// </summary>
        private readonly int id;
        /// <summary>
        /// Host window created by the constructor with this control already added; ShowFrame shows
        /// it.
        /// </summary>
        private readonly Form form;

        /// <summary>
        /// Maps a discipline code string to a type code through a fixed table. Any other string,
        /// null included since a switch on a null string falls to default, logs an alert under the
        /// source name "ShotPic:GetTypeOfDiszi" and returns 0. Passing that 0 to the constructor
        /// gives a control that paints nothing.
        /// </summary>
        public static int GetTypeOfDiszi(string diszi)
        {
            switch (diszi)
            {
                case "1.10":
                    return LG;
                case "1.11":
                    return LG;
                case "1.20":
                    return LG;

                // ZS is returned here, but the constructor, OnPaint and PrintTo have no ZS case,
                // so such a control takes their default branches.
                case "1.30":
                    return ZS;
                case "1.31":
                    return ZS;

                case "1.40":
                    return KK;
                case "1.41":
                    return KK;
                case "1.42":
                    return KK;
                case "1.43":
                    return KK;
                case "1.44":
                    return KK;
                case "1.60":
                    return KK;
                case "1.80":
                    return KK;

                case "2.10":
                    return LP;
                case "2.11":
                    return LP;

                default:
                    ModuleContext.Instance.MessageBoxes.LogAlert("ShotPic:GetTypeOfDiszi", "Für diese Disziplin wurde kein Scheibentyp eingegeben.\nNehmen Sie diese Einstellung in der Disziplinverwaltung vor.");
                    return 0;
            }
        }

        /// <summary>
        /// Appends the hit without repainting; it appears on the next paint, for example after
        /// Clear, Refresh or an invalidation by the window.
        /// </summary>
        public void Add(Shot_old shot)
        {
            this._shots.Add(shot);
        }

        /**
      * Intitialisiert die GUI-Komponente
      * @param type - Schießdiszi
      * @param picsize - ShotPic größe (450,600 und 1000)
      */
        public ShotPicView(int type, int id, int picsize)
        {
            // Stores type, id and picsize first, because the scaling branches and later painting
            // read them. The type switch then scales only the chosen family's layout values by
            // faktor, sizes the control, builds the two fonts and measures the value column's
            // right edge.
            this.type = type;
            this.id = id;
            this.shotpicsize = picsize;
            // The default section stands before case LP; C# matches switch sections by value, not
            // by position, so LP still reaches its own section.
            switch (type)
            {
                case LG:
                    // e.g. picsize 900 gives faktor 2, so FILLED_POSITION becomes 150, FILLED_SIZE
                    // 600, POS_STEP 50 and SIZE_STEP -100.
                    this.faktor = (double)(picsize / (double)ORIGINAL_SIZE);

                    // Each int cast truncates toward zero, so small targets lose fractions: with
                    // faktor 0.5, SHOT_FONT_START 5 becomes 2.
                    SHOTPIC_SIZE = (int)(this.SHOTPIC_SIZE * faktor);
                    FONT_SIZE = (int)(this.FONT_SIZE * faktor);
                    FILLED_POSITION = (int)(this.FILLED_POSITION * faktor);
                    FILLED_SIZE = (int)(this.FILLED_SIZE * faktor);
                    POS_STEP = (int)(this.POS_STEP * faktor);
                    SIZE_STEP = (int)(this.SIZE_STEP * faktor);
                    SIZE_POINT10 = (int)(this.SIZE_POINT10 * faktor);
                    POS_POINT10 = (int)(this.POS_POINT10 * faktor);

                    STR_Y_HORIZONTAL = (int)(this.STR_Y_HORIZONTAL * faktor);
                    STR_X_VERTICAL = (int)(this.STR_X_VERTICAL * faktor);
                    FONT_STEP = (int)(this.FONT_STEP * faktor);
                    FONT_START_X_F = (int)(this.FONT_START_X_F * faktor);
                    FONT_START_Y_F = (int)(this.FONT_START_Y_F * faktor);
                    FONT_START_X_B = (int)(this.FONT_START_X_B * faktor);
                    FONT_START_Y_B = (int)(this.FONT_START_Y_B * faktor);

                    // SHOT_FONT_SIZE is a float and keeps its fraction; the start and distance of
                    // the value column are truncated.
                    SHOT_FONT_SIZE = (float)(this.SHOT_FONT_SIZE * faktor);
                    SHOT_FONT_START = (int)(this.SHOT_FONT_START * faktor);
                    SHOT_FONT_DISTANCE = (int)(this.SHOT_FONT_DISTANCE * faktor);

                    // The control is one pixel wider and taller than picsize so that the outer
                    // ring's right and bottom pixel still fit, plus DIGIT_BAR for the value
                    // column: at 450 it is 506 by 451.
                    this.Width = (picsize + 1) + ShotPicView.DIGIT_BAR;
                    this.Height = (picsize + 1);

                    // The Font constructor rejects sizes of 0 or below, and truncation can give 0,
                    // e.g. picsize 40 gives faktor 0.089 and 11 times that truncates to 0, hence
                    // the fallback to 1.
                    if (this.FONT_SIZE > 0)
                        this.font = new Font(this.font.Name, this.FONT_SIZE);
                    else
                        this.font = new Font(this.font.Name, 1);

                    // Built after the scaling, since it reads the scaled size; the same guard
                    // keeps the size positive.
                    this.shot_font = new Font("Microsoft Sans Serif", this.SHOT_FONT_SIZE > 0 ? this.SHOT_FONT_SIZE : 1, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

                    // Needs shot_font to exist already; the width comes from GetStringWidth, which
                    // draws on this control's Graphics during construction.
                    SHOT_FONT_LAST_INDEX = this.SHOTPIC_SIZE + 2 + GetStringWidth(BEST_SHOT_VALUE.ToString(), this.shot_font);
                    break;

                case KK:
                    // e.g. picsize 772 gives faktor 0.5, so KK_SHOTPIC_SIZE becomes 772 and
                    // KK_FONT_SIZE 20.
                    this.faktor = (picsize / (double)KK_ORIGINAL_SIZE);

                    // These are float fields, so the results keep their fractions; the LG fields
                    // stay at their unscaled values and are not used for KK.
                    this.KK_SHOTPIC_SIZE = (float)(this.KK_SHOTPIC_SIZE * faktor);
                    this.KK_FONT_SIZE = (float)(KK_FONT_SIZE * faktor);
                    this.KK_FILLED_POSITION = (float)(this.KK_FILLED_POSITION * faktor);
                    this.KK_FILLED_SIZE = (float)(this.KK_FILLED_SIZE * faktor);
                    this.KK_POS_STEP = (float)(this.KK_POS_STEP * faktor);
                    this.KK_SIZE_STEP = (float)(this.KK_SIZE_STEP * faktor);
                    this.KK_SIZE_POINT10 = (float)(this.KK_SIZE_POINT10 * faktor);
                    this.KK_POS_POINT10 = (float)(this.KK_POS_POINT10 * faktor);

                    this.KK_STR_Y_HORIZONTAL = (float)(this.KK_STR_Y_HORIZONTAL * faktor);
                    this.KK_STR_X_VERTICAL = (float)(this.KK_STR_X_VERTICAL * faktor);
                    this.KK_FONT_STEP = (float)(this.KK_FONT_STEP * faktor);
                    this.KK_FONT_START_X_F = (float)(this.KK_FONT_START_X_F * faktor);
                    this.KK_FONT_START_Y_F = (float)(this.KK_FONT_START_Y_F * faktor);
                    this.KK_FONT_START_X_B = (float)(this.KK_FONT_START_X_B * faktor);
                    this.KK_FONT_START_Y_B = (float)(this.KK_FONT_START_Y_B * faktor);
                    this.KK_SHOT_FONT_SIZE = (float)(this.KK_SHOT_FONT_SIZE * faktor);
                    this.KK_SHOT_FONT_START = (float)(this.KK_SHOT_FONT_START * faktor);
                    this.KK_SHOT_FONT_DISTANCE = (float)(this.KK_SHOT_FONT_DISTANCE * faktor);

                    this.Width = (picsize + 1) + ShotPicView.DIGIT_BAR;
                    this.Height = (picsize + 1);

                    // Same guard as for LG, here on the float size, so even fractional sizes above
                    // 0 are kept.
                    if (this.KK_FONT_SIZE > 0)
                        this.font = new Font(this.font.Name, this.KK_FONT_SIZE);
                    else
                        this.font = new Font(this.font.Name, 1);

                    this.shot_font = new Font("Microsoft Sans Serif", this.KK_SHOT_FONT_SIZE > 0 ? this.KK_SHOT_FONT_SIZE : 1, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

                    // Float right edge for the KK value column, measured with the KK-sized
                    // shot_font.
                    KK_SHOT_FONT_LAST_INDEX = this.KK_SHOTPIC_SIZE + 2 + GetStringWidth(KK_BEST_SHOT_VALUE.ToString(), this.shot_font);
                    break;

                // Reached for ZS, 0 and any other code. faktor is still 1 here, so the LG values
                // keep their base numbers, while the control and form are still sized from
                // picsize.
                default:
                    this.SHOTPIC_SIZE = (int)(this.SHOTPIC_SIZE * faktor);
                    this.FONT_SIZE = (int)(this.FONT_SIZE * faktor);
                    this.FILLED_POSITION = (int)(this.FILLED_POSITION * faktor);
                    this.FILLED_SIZE = (int)(this.FILLED_SIZE * faktor);
                    this.POS_STEP = (int)(this.POS_STEP * faktor);
                    this.SIZE_STEP = (int)(this.SIZE_STEP * faktor);
                    this.SIZE_POINT10 = (int)(this.SIZE_POINT10 * faktor);
                    this.POS_POINT10 = (int)(this.POS_POINT10 * faktor);

                    this.STR_Y_HORIZONTAL = (int)(this.STR_Y_HORIZONTAL * faktor);
                    this.STR_X_VERTICAL = (int)(this.STR_X_VERTICAL * faktor);
                    this.FONT_STEP = (int)(this.FONT_STEP * faktor);
                    this.FONT_START_X_F = (int)(this.FONT_START_X_F * faktor);
                    this.FONT_START_Y_F = (int)(this.FONT_START_Y_F * faktor);
                    this.FONT_START_X_B = (int)(this.FONT_START_X_B * faktor);
                    this.FONT_START_Y_B = (int)(this.FONT_START_Y_B * faktor);

                    SHOT_FONT_SIZE = (float)(this.SHOT_FONT_SIZE * faktor);
                    SHOT_FONT_START = (int)(this.SHOT_FONT_START * faktor);
                    SHOT_FONT_DISTANCE = (int)(this.SHOT_FONT_DISTANCE * faktor);

                    this.Width = (picsize + 1) + ShotPicView.DIGIT_BAR;
                    this.Height = (picsize + 1);

                    if (this.FONT_SIZE > 0)
                        this.font = new Font(this.font.Name, this.FONT_SIZE);
                    else
                        this.font = new Font(this.font.Name, 1);

                    this.shot_font = new Font("Microsoft Sans Serif", this.SHOT_FONT_SIZE > 0 ? this.SHOT_FONT_SIZE : 1, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

                    SHOT_FONT_LAST_INDEX = this.SHOTPIC_SIZE + 2 + GetStringWidth(BEST_SHOT_VALUE.ToString(), this.shot_font);
                    break;

                case LP:
                    // e.g. picsize 1555 gives faktor 1, so all LP values stay as written.
                    this.faktor = (picsize / (double)LP_ORIGINAL_SIZE);

                    LP_SHOTPIC_SIZE = (float)(this.LP_SHOTPIC_SIZE * faktor);
                    LP_FONT_SIZE = (float)(this.LP_FONT_SIZE * faktor);
                    LP_FILLED_POSITION = (float)(this.LP_FILLED_POSITION * faktor);
                    LP_FILLED_SIZE = (float)(this.LP_FILLED_SIZE * faktor);
                    LP_POS_STEP = (float)(this.LP_POS_STEP * faktor);
                    LP_SIZE_STEP = (float)(this.LP_SIZE_STEP * faktor);
                    LP_SIZE_POINT10 = (float)(this.LP_SIZE_POINT10 * faktor);
                    LP_POS_POINT10 = (float)(this.LP_POS_POINT10 * faktor);

                    LP_STR_Y_HORIZONTAL = (float)(this.LP_STR_Y_HORIZONTAL * faktor);
                    LP_STR_X_VERTICAL = (float)(this.LP_STR_X_VERTICAL * faktor);
                    LP_FONT_STEP = (float)(this.LP_FONT_STEP * faktor);
                    LP_FONT_START_X_F = (float)(this.LP_FONT_START_X_F * faktor);
                    LP_FONT_START_Y_F = (float)(this.LP_FONT_START_Y_F * faktor);
                    LP_FONT_START_X_B = (float)(this.LP_FONT_START_X_B * faktor);
                    LP_FONT_START_Y_B = (float)(this.LP_FONT_START_Y_B * faktor);
                    LP_SHOT_FONT_SIZE = (float)(this.LP_SHOT_FONT_SIZE * faktor);
                    LP_SHOT_FONT_START = (float)(this.LP_SHOT_FONT_START * faktor);
                    LP_SHOT_FONT_DISTANCE = (float)(this.LP_SHOT_FONT_DISTANCE * faktor);

                    // Same sizing rule as the other families: picsize plus one pixel each way,
                    // plus DIGIT_BAR in width.
                    this.Width = (picsize + 1) + ShotPicView.DIGIT_BAR;
                    this.Height = (picsize + 1);

                    if (this.LP_FONT_SIZE > 0)
                        this.font = new Font(this.font.Name, this.LP_FONT_SIZE);
                    else
                        this.font = new Font(this.font.Name, 1);

                    this.shot_font = new Font("Microsoft Sans Serif", this.LP_SHOT_FONT_SIZE > 0 ? this.LP_SHOT_FONT_SIZE : 1, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

                    // Float right edge for the LP value column, from the width of "10" in the
                    // LP-sized shot_font.
                    LP_SHOT_FONT_LAST_INDEX = this.LP_SHOTPIC_SIZE + 2 + GetStringWidth(KK_BEST_SHOT_VALUE.ToString(), this.shot_font);
                    break;
            }
            // The form gets picsize plus BORDER_SIZE and DIGIT_BAR in width and picsize plus
            // BORDER_SIZE and TITLEBAR_HEIGHT in height, e.g. 517 by 481 at 450.
            this.form = new Form
            {
                BackColor = Color.White,
                Width = picsize + ShotPicView.BORDER_SIZE + ShotPicView.DIGIT_BAR,
                Height = picsize + ShotPicView.BORDER_SIZE + ShotPicView.TITLEBAR_HEIGHT,
            };

            // Adding the control makes the form its parent, so showing or closing the form shows
            // or closes this control with it.
            this.form.Controls.Add(this);
        }

        /// <summary>
        /// Measures the text with a Graphics created from this control and truncates the width to
        /// int. Each call creates a new Graphics, and OnPaint calls this once for every listed
        /// value and once for the sum.
        /// </summary>
        public int GetStringWidth(string _value, Font _font)
        {
            return (int)this.CreateGraphics().MeasureString(_value, _font).Width;
        }

        /// <summary>
        /// Shows the host form without blocking the caller.
        /// </summary>
        public void ShowFrame()
        {
            this.form.Show();
        }

        /// <summary>
        /// Empties the hit list and repaints at once, so the value column drops to a lone sum of 0.
        /// </summary>
        public void Clear()
        {
            this._shots.Clear();
            this.Refresh();
        }

        /// <summary>
        /// Draws the target onto any Graphics at the given origin: a stored PNG of the chosen
        /// family scaled to shotpicsize, the id, and the hits. It draws no value column and no sum.
        /// The origin is kept in BEGIN_X and BEGIN_Y, so later OnPaint calls use it too.
        /// </summary>
        public void PrintTo(Graphics g, int begin_x, int begin_y)
        {
            this.BEGIN_X = begin_x;
            this.BEGIN_Y = begin_y;

            Image shotPic;
            // Folder of the target images, read from application properties under the given key;
            // the file name is appended after a backslash.
            string basepath = ApplicationProperties.GetPath("de.allalia.ChampionSeries.Modules.Configurator.Pathes.Source");
            switch (this.type)
            {
                case LG:
                    // The image is loaded from disk on every call and shrunk to a shotpicsize
                    // square before being drawn at that size.
                    shotPic = Image.FromFile(basepath + @"\lg.png").GetThumbnailImage(shotpicsize, shotpicsize, null, IntPtr.Zero);
                    g.DrawImage(shotPic, this.BEGIN_X, this.BEGIN_Y, shotpicsize, shotpicsize);
                    g.DrawString("" + this.id, shot_font, Brushes.DarkGray, this.BEGIN_X + 5, this.BEGIN_Y + 5);
                    foreach (Shot_old shot in this._shots)
                    {
                        // Hits with value 0 get no mark; in OnPaint they still take a line in the
                        // value column.
                        if (shot.Value != 0)
                        {
                            Point point = shot.Point;
                            // Left edge of the mark in base units, then scaled: hit (-1,2) at
                            // faktor 1 gives 225 - 1 - 20 = 204, and at faktor 0.5 gives 102.
                            int X_STOP = (int)((this.SHOTPIC_MIDDLE + point.X - this.SHOT_RADIUS) * this.faktor);
                            // y is subtracted because screen y grows downward, so a positive hit y
                            // lands above the middle: (-1,2) gives 225 - 2 - 20 = 203 at faktor 1.
                            int Y_STOP = (int)((this.SHOTPIC_MIDDLE - point.Y - this.SHOT_RADIUS) * this.faktor);
                            // Mark diameter: 40 at faktor 1, 20 at faktor 0.5.
                            int Width = (int)(2 * this.SHOT_RADIUS * this.faktor);

                            Brush pfeil_brush;
                            Pen round_pen;
                            // Unlike OnPaint, best hits are filled black with a white outline and
                            // all others filled white with the ROUND outline, which is black.
                            if (shot.Value >= this.BEST_SHOT_VALUE)
                            {
                                pfeil_brush = System.Drawing.Brushes.Black;
                                round_pen = System.Drawing.Pens.White;
                            }
                            else
                            {
                                round_pen = GUI_PENS.ROUND;
                                pfeil_brush = System.Drawing.Brushes.White;
                            }

                            // Outline and fill use the same rectangle, so the mark covers a circle
                            // of diameter Width with its top-left corner at the computed point.
                            g.DrawEllipse(round_pen, new Rectangle(
                                                     new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                     new Size(Width, Width)));

                            g.FillEllipse(pfeil_brush, new Rectangle(
                                                       new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                       new Size(Width, Width)));
                        }
                    }
                    break;

                case KK:
                    shotPic = Image.FromFile(basepath + @"\kk.png").GetThumbnailImage(shotpicsize, shotpicsize, null, IntPtr.Zero);
                    g.DrawImage(shotPic, this.BEGIN_X, this.BEGIN_Y, shotpicsize, shotpicsize);
                    g.DrawString("" + this.id, shot_font, Brushes.DarkGray, this.BEGIN_X + 5, this.BEGIN_Y + 5);
                    foreach (Shot_old shot in this._shots)
                    {
                        if (shot.Value != 0)
                        {
                            Point point = shot.Point;
                            // Same formula with KK base values: hit (-1,2) at faktor 1 gives 777 -
                            // 1 - 45 = 731 and 777 - 2 - 45 = 730, diameter 90.
                            int X_STOP = (int)((this.KK_SHOTPIC_MIDDLE + point.X - this.KK_SHOT_RADIUS) * this.faktor);
                            int Y_STOP = (int)((this.KK_SHOTPIC_MIDDLE - point.Y - this.KK_SHOT_RADIUS) * this.faktor);
                            int Width = (int)(2 * this.KK_SHOT_RADIUS * this.faktor);

                            Brush pfeil_brush;
                            Pen round_pen;
                            if (shot.Value >= this.KK_BEST_SHOT_VALUE)
                            {
                                pfeil_brush = System.Drawing.Brushes.Black;
                                round_pen = System.Drawing.Pens.White;
                            }
                            else
                            {
                                round_pen = GUI_PENS.ROUND;
                                pfeil_brush = System.Drawing.Brushes.White;
                            }

                            g.DrawEllipse(round_pen, new Rectangle(
                                                     new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                     new Size(Width, Width)));

                            g.FillEllipse(pfeil_brush, new Rectangle(
                                                       new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                       new Size(Width, Width)));
                        }
                    }
                    break;

                case LP:
                    shotPic = Image.FromFile(basepath + @"\lp.png").GetThumbnailImage(shotpicsize, shotpicsize, null, IntPtr.Zero);
                    g.DrawImage(shotPic, this.BEGIN_X, this.BEGIN_Y, shotpicsize, shotpicsize);
                    g.DrawString("" + this.id, shot_font, Brushes.DarkGray, this.BEGIN_X + 5, this.BEGIN_Y + 5);
                    foreach (Shot_old shot in this._shots)
                    {
                        if (shot.Value != 0)
                        {
                            Point point = shot.Point;
                            // Same formula with LP base values: hit (-1,2) at faktor 1 gives 777 -
                            // 1 - 23 = 753 and 752, diameter 46.
                            int X_STOP = (int)((this.LP_SHOTPIC_MIDDLE + point.X - this.LP_SHOT_RADIUS) * this.faktor);
                            int Y_STOP = (int)((this.LP_SHOTPIC_MIDDLE - point.Y - this.LP_SHOT_RADIUS) * this.faktor);
                            int Width = (int)(2 * this.LP_SHOT_RADIUS * this.faktor);

                            Brush pfeil_brush;
                            Pen round_pen;
                            if (shot.Value >= this.LP_BEST_SHOT_VALUE)
                            {
                                pfeil_brush = System.Drawing.Brushes.Black;
                                round_pen = System.Drawing.Pens.White;
                            }
                            else
                            {
                                round_pen = GUI_PENS.ROUND;
                                pfeil_brush = System.Drawing.Brushes.White;
                            }

                            g.DrawEllipse(round_pen, new Rectangle(
                                                     new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                     new Size(Width, Width)));

                            g.FillEllipse(pfeil_brush, new Rectangle(
                                                       new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                       new Size(Width, Width)));
                        }
                    }
                    break;
                // Types without a family, such as ZS or 0, draw nothing here.
                default:
                    break;
            }
        }

        /// <summary>
        /// Paints the whole target from code instead of an image: white background, filled middle
        /// disc, ring outlines, inner dot, four rows of ring numbers, hit marks and the value
        /// column with its sum. The order matters, since each step draws over the previous ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            switch (this.type)
            {
                case LG:
                    // Clears the area starting at the stored origin, covering the target and the
                    // value column.
                    g.FillRectangle(Brushes.White, new Rectangle(
                                                   new Point(this.BEGIN_X, this.BEGIN_Y),
                                                   new Size(this.Width + ShotPicView.DIGIT_BAR, this.Height + ShotPicView.DIGIT_BAR)));

                    // The disc is drawn before the rings so that ring outlines stay visible on top
                    // of it.
                    g.FillEllipse(ShotPicView.GUI_BRUSHES.MIDDLE_CIRCLE,
                                  new Rectangle(new Point(this.BEGIN_X + this.FILLED_POSITION,
                                                                  this.BEGIN_Y + this.FILLED_POSITION),
                                                        new Size(this.FILLED_SIZE, this.FILLED_SIZE)));

                    g.DrawString("" + this.id, shot_font, Brushes.DarkGray, this.BEGIN_X + 5, this.BEGIN_Y + 5);

                    // At 450 px the loop runs i = 1 to 9: i = 1 to 3 draw sizes 450, 400 and 350
                    // with dark pens, i = 4 only steps past 300, which the disc already shows, and
                    // i = 5 to 9 draw sizes 250 down to 50 with light pens on the disc.
                    int position = 0;
                    int size = this.SHOTPIC_SIZE;
                    for (int i = 1; i < ShotPicView.LG; i++)
                    {
                        // Skipping the draw but still advancing keeps every later ring at its
                        // correct position and size.
                        if (i == 4)
                        {
                            position += this.POS_STEP;
                            size += this.SIZE_STEP;
                        }
                        else
                        {
                            Pen color;
                            if (i < 4)
                                color = ShotPicView.GUI_PENS.DARK_DIGIT;
                            else
                                color = ShotPicView.GUI_PENS.LIGHT_DIGIT;

                            g.DrawEllipse(color, new Rectangle(new Point(this.BEGIN_X + position,
                                                                               this.BEGIN_Y + position),
                                                                     new Size(size, size)));
                            position += this.POS_STEP;
                            size += this.SIZE_STEP;
                        }
                    }

                    // The light-gray dot marks the middle: 4 px at 223 on the 450 px base.
                    g.FillEllipse(System.Drawing.Brushes.LightGray, new Rectangle(new Point(this.BEGIN_X + this.POS_POINT10,
                                                                                                  this.BEGIN_Y + this.POS_POINT10),
                                                                                        new Size(this.SIZE_POINT10, this.SIZE_POINT10)));

                    // Numbers 1 to 8 along the horizontal row from the left: at 450 px at x 7, 32,
                    // up to 182, with 1 to 3 dark and the rest light on the disc.
                    for (int i = 0; i < 8; i++)
                    {
                        Brush color;
                        if (i < 3)
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;

                        g.DrawString("" + (i + 1), this.font, color, this.BEGIN_X + this.FONT_START_X_F + (i * this.FONT_STEP),
                            this.BEGIN_Y + this.STR_Y_HORIZONTAL);
                    }

                    // Numbers 8 down to 1 from the middle outward: at 450 px, 8 at x 257 and 1 at
                    // 432. j and k are declared here, and since all switch sections share one
                    // scope, the KK and LP sections reuse them after assigning.
                    int j = 8;
                    int k = 0;
                    while (j > 0)
                    {
                        Brush color;
                        if (j > 3)
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;

                        g.DrawString("" + j, this.font, color, this.BEGIN_X + this.FONT_START_X_B + (k * this.FONT_STEP),
                                this.BEGIN_Y + this.STR_Y_HORIZONTAL);
                        j--;
                        k++;
                    }

                    // The same numbering down the vertical column, starting at FONT_START_Y_F from
                    // the top.
                    for (int i = 0; i < 8; i++)
                    {
                        Brush color;
                        if (i < 3)
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;

                        g.DrawString("" + (i + 1), this.font, color, this.BEGIN_X + this.STR_X_VERTICAL,
                            this.BEGIN_Y + this.FONT_START_Y_F + (i * this.FONT_STEP));
                    }

                    j = 8;
                    k = 0;
                    while (j > 0)
                    {
                        Brush color;
                        if (j > 3)
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;

                        int add = this.FONT_START_Y_B + (k * this.FONT_STEP);
                        // Small targets shift the lower numbers down by an unscaled 5 px.
                        if (this.shotpicsize <= 350)
                            add += 5;

                        g.DrawString("" + j, this.font, color, this.BEGIN_X + this.STR_X_VERTICAL,
                                    this.BEGIN_Y + add);
                        j--;
                        k++;
                    }

                    // Same mark geometry as PrintTo, but filled yellow, or red from the threshold
                    // up, with the black ROUND outline.
                    foreach (Shot_old shot in this._shots)
                    {
                        if (shot.Value != 0)
                        {
                            Point point = shot.Point;
                            int X_STOP = (int)((this.SHOTPIC_MIDDLE + point.X - this.SHOT_RADIUS) * this.faktor);
                            int Y_STOP = (int)((this.SHOTPIC_MIDDLE - point.Y - this.SHOT_RADIUS) * this.faktor);
                            int Width = (int)(2 * this.SHOT_RADIUS * this.faktor);

                            Brush pfeil_brush;
                            if (shot.Value >= this.BEST_SHOT_VALUE)
                                pfeil_brush = ShotPicView.GUI_BRUSHES.BEST_SHOT;
                            else
                                pfeil_brush = ShotPicView.GUI_BRUSHES.SHOT;

                            g.DrawEllipse(ShotPicView.GUI_PENS.ROUND, new Rectangle(
                                                     new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                     new Size(Width, Width)));

                            g.FillEllipse(pfeil_brush, new Rectangle(
                                                       new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                       new Size(Width, Width)));
                        }
                    }

                    {
                        // Lists each hit's value right-aligned to SHOT_FONT_LAST_INDEX, one line
                        // per hit, then a short rule and the total below them.
                        double sum = 0;
                        int index = 0;
                        // Every hit is listed and summed, including value 0 hits that got no mark
                        // on the target.
                        for (int i = 0; i < this._shots.Count; i++)
                        {
                            index = this.SHOT_FONT_START + (i * this.SHOT_FONT_DISTANCE);
                            // The int cast makes the listed value and the sum whole numbers.
                            int shotValue = (int)this._shots[i].Value;
                            sum += shotValue;

                            // x is the right edge minus the text width, so "10" and "9" end at the
                            // same place; hits at the threshold are printed with the best-shot
                            // brush.
                            g.DrawString("" + shotValue, this.shot_font,
                                shotValue >= this.BEST_SHOT_VALUE ? ShotPicView.GUI_BRUSHES.BEST_SHOT : ShotPicView.GUI_BRUSHES.SHOT_FONT,
                                this.BEGIN_X + this.SHOT_FONT_LAST_INDEX - GetStringWidth(shotValue.ToString(), this.shot_font),
                                            this.BEGIN_Y + index);
                        }

                        // After the loop index holds the last line's y, or 0 for an empty list.
                        // With five hits at 450 px the last line is at 5 + 4 * 39 = 161, so index
                        // becomes 205.
                        index += 5 + this.SHOT_FONT_DISTANCE;

                        // A 2 px rule starting 45 px left of the right edge, always 41 px wide
                        // since the width is (last - 4) - (last - 45); these pixel offsets are not
                        // scaled.
                        g.FillRectangle(ShotPicView.GUI_BRUSHES.DARK_DIGIT, this.BEGIN_X + this.SHOT_FONT_LAST_INDEX - 45, this.BEGIN_Y + index + 1,
                            this.SHOT_FONT_LAST_INDEX - 4 - (this.SHOT_FONT_LAST_INDEX - 45), 2);

                        index += 5;

                        // The total sits 5 px below the rule, right-aligned like the values: 210
                        // in the five-hit example.
                        g.DrawString(sum.ToString(), this.shot_font, ShotPicView.GUI_BRUSHES.SHOT_FONT,
                            this.BEGIN_X + this.SHOT_FONT_LAST_INDEX - GetStringWidth(sum.ToString(), this.shot_font),
                                            this.BEGIN_Y + index);
                    }
                    break;

                // KK uses float geometry throughout and draws its rings without skipping any.
                case KK:
                    g.FillRectangle(Brushes.White, new Rectangle(
                                                   new Point(this.BEGIN_X, this.BEGIN_Y),
                                                   new Size(this.Width + ShotPicView.DIGIT_BAR, this.Height + ShotPicView.DIGIT_BAR)));

                    g.FillEllipse(ShotPicView.GUI_BRUSHES.MIDDLE_CIRCLE,
                       this.BEGIN_X + this.KK_FILLED_POSITION, this.BEGIN_Y + this.KK_FILLED_POSITION, this.KK_FILLED_SIZE, this.KK_FILLED_SIZE);

                    g.DrawString("" + this.id, shot_font, Brushes.DarkGray, this.BEGIN_X + 5, this.BEGIN_Y + 5);

                    // position_LG and size_LG are declared here and reused by the LP section,
                    // because all switch sections share one scope.
                    float position_LG = 0;
                    float size_LG = this.KK_SHOTPIC_SIZE;
                    // Runs i = 1 to 10, so ten rings: at base size diameters 1544 down to 1544 - 9
                    // * 160 = 104, the first three dark.
                    for (int i = 1; i <= ShotPicView.LG; i++)
                    {
                        Pen color_LG;
                        if (i < 4)
                            color_LG = ShotPicView.GUI_PENS.DARK_DIGIT;
                        else
                            color_LG = ShotPicView.GUI_PENS.LIGHT_DIGIT;

                        g.DrawEllipse(color_LG, new RectangleF(new PointF(this.BEGIN_X + position_LG,
                                                                                this.BEGIN_Y + position_LG),
                                                                    new SizeF(size_LG, size_LG)));
                        position_LG += this.KK_POS_STEP;
                        size_LG += this.KK_SIZE_STEP;
                    }

                    // The KK inner circle is only outlined, in light gray.
                    g.DrawEllipse(GUI_PENS.LIGHT_DIGIT, new RectangleF(new PointF(this.BEGIN_X + this.KK_POS_POINT10,
                                                                                        this.BEGIN_Y + this.KK_POS_POINT10),
                                                                            new SizeF(this.KK_SIZE_POINT10, this.KK_SIZE_POINT10)));

                    for (int i = 0; i < 8; i++)
                    {
                        Brush color;
                        if (i < 3)
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;

                        g.DrawString("" + (i + 1), this.font, color, this.BEGIN_X + this.KK_FONT_START_X_F + (i * this.KK_FONT_STEP),
                            this.BEGIN_Y + this.KK_STR_Y_HORIZONTAL);
                    }

                    j = 8;
                    k = 0;
                    while (j > 0)
                    {
                        Brush color;
                        if (j > 3)
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;

                        g.DrawString("" + j, this.font, color, this.BEGIN_X + this.KK_FONT_START_X_B + (k * this.KK_FONT_STEP),
                                this.BEGIN_Y + this.KK_STR_Y_HORIZONTAL);
                        j--;
                        k++;
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        Brush color;
                        if (i < 3)
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;

                        g.DrawString("" + (i + 1), this.font, color, this.BEGIN_X + this.KK_STR_X_VERTICAL,
                            this.BEGIN_Y + this.KK_FONT_START_Y_F + (i * this.KK_FONT_STEP));
                    }

                    j = 8;
                    k = 0;
                    while (j > 0)
                    {
                        Brush color;
                        if (j > 3)
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;

                        // Same 5 px shift for small targets as in the LG section, added to a
                        // float.
                        float add = this.KK_FONT_START_Y_B + (k * this.KK_FONT_STEP);
                        if (this.shotpicsize <= 350)
                        {
                            add += 5;
                        }

                        g.DrawString("" + j, this.font, color, this.BEGIN_X + this.KK_STR_X_VERTICAL,
                                    this.BEGIN_Y + add);
                        j--;
                        k++;
                    }

                    foreach (Shot_old shot in this._shots)
                    {
                        if (shot.Value != 0)
                        {
                            Point point = shot.Point;
                            // Same mark formula as PrintTo's KK section, e.g. hit (-1,2) at faktor
                            // 0.5 gives 365, 365 and diameter 45.
                            int X_STOP = (int)((this.KK_SHOTPIC_MIDDLE + point.X - this.KK_SHOT_RADIUS) * this.faktor);
                            int Y_STOP = (int)((this.KK_SHOTPIC_MIDDLE - point.Y - this.KK_SHOT_RADIUS) * this.faktor);
                            int Width = (int)(2 * this.KK_SHOT_RADIUS * this.faktor);

                            Brush pfeil_brush;
                            if (shot.Value >= this.KK_BEST_SHOT_VALUE)
                                pfeil_brush = ShotPicView.GUI_BRUSHES.BEST_SHOT;
                            else
                                pfeil_brush = ShotPicView.GUI_BRUSHES.SHOT;

                            g.DrawEllipse(ShotPicView.GUI_PENS.ROUND, new Rectangle(
                                                     new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                     new Size(Width, Width)));

                            g.FillEllipse(pfeil_brush, new Rectangle(
                                                       new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                       new Size(Width, Width)));
                        }
                    }

                    // Declared before the block that fills it; its name keeps it apart from the LG
                    // sum, which shares the switch scope.
                    double sum_KK = 0;
                    {
                        float index_3 = 0;
                        for (int i = 0; i < this._shots.Count; i++)
                        {
                            index_3 = this.KK_SHOT_FONT_START + (i * this.KK_SHOT_FONT_DISTANCE);
                            int shotValue = (int)this._shots[i].Value;
                            sum_KK += shotValue;

                            g.DrawString("" + shotValue, this.shot_font,
                                shotValue >= this.KK_BEST_SHOT_VALUE ? ShotPicView.GUI_BRUSHES.BEST_SHOT : ShotPicView.GUI_BRUSHES.SHOT_FONT,
                                this.BEGIN_X + this.KK_SHOT_FONT_LAST_INDEX - GetStringWidth(shotValue.ToString(), this.shot_font),
                                            this.BEGIN_Y + index_3);
                        }

                        // Same layout rule as the LG column: one line distance plus 5 below the
                        // last line, and index_3 starts at 0 so an empty list still gets a rule
                        // and a 0.
                        index_3 += 5 + this.KK_SHOT_FONT_DISTANCE;

                        // The rule again has an unscaled 41 px width starting 45 px left of the
                        // right edge.
                        g.FillRectangle(ShotPicView.GUI_BRUSHES.DARK_DIGIT, this.BEGIN_X + this.KK_SHOT_FONT_LAST_INDEX - 45, this.BEGIN_Y + index_3 + 1,
                            this.KK_SHOT_FONT_LAST_INDEX - 4 - (this.KK_SHOT_FONT_LAST_INDEX - 45), 2);

                        index_3 += 5;

                        g.DrawString("" + sum_KK, this.shot_font, ShotPicView.GUI_BRUSHES.SHOT_FONT,
                            this.BEGIN_X + this.KK_SHOT_FONT_LAST_INDEX - GetStringWidth(sum_KK.ToString(), this.shot_font),
                                            this.BEGIN_Y + index_3);

                    }
                    break;

                // LP differs from KK in its colour limits: the first seven rings are dark, and
                // ring numbers 1 to 6 are dark while 7 and 8 are light.
                case LP:
                    g.FillRectangle(Brushes.White, new Rectangle(
                                                   new Point(this.BEGIN_X, this.BEGIN_Y),
                                                   new Size(this.Width + ShotPicView.DIGIT_BAR, this.Height + ShotPicView.DIGIT_BAR)));

                    g.FillEllipse(ShotPicView.GUI_BRUSHES.MIDDLE_CIRCLE,
                       this.BEGIN_X + this.LP_FILLED_POSITION, this.BEGIN_Y + this.LP_FILLED_POSITION, this.LP_FILLED_SIZE, this.LP_FILLED_SIZE);

                    g.DrawString("" + this.id, shot_font, Brushes.DarkGray, this.BEGIN_X + 5, this.BEGIN_Y + 5);

                    position_LG = 0;
                    size_LG = this.LP_SHOTPIC_SIZE;
                    // Again ten rings, bounded by LG: diameters 1555 down to 115 at base size.
                    for (int i = 1; i <= ShotPicView.LG; i++)
                    {
                        Pen color_LG;
                        if (i < 8)
                            color_LG = ShotPicView.GUI_PENS.DARK_DIGIT;
                        else
                            color_LG = ShotPicView.GUI_PENS.LIGHT_DIGIT;

                        g.DrawEllipse(color_LG, new RectangleF(new PointF(this.BEGIN_X + position_LG,
                                                                                this.BEGIN_Y + position_LG),
                                                                    new SizeF(size_LG, size_LG)));
                        position_LG += this.LP_POS_STEP;
                        size_LG += this.LP_SIZE_STEP;
                    }

                    g.DrawEllipse(GUI_PENS.LIGHT_DIGIT, new RectangleF(new PointF(this.BEGIN_X + this.LP_POS_POINT10,
                                                                                        this.BEGIN_Y + this.LP_POS_POINT10),
                                                                            new SizeF(this.LP_SIZE_POINT10, this.LP_SIZE_POINT10)));

                    for (int i = 0; i < 8; i++)
                    {
                        Brush color;
                        if (i < 6)
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;

                        g.DrawString("" + (i + 1), this.font, color, this.BEGIN_X + this.LP_FONT_START_X_F + (i * this.LP_FONT_STEP),
                            this.BEGIN_Y + this.LP_STR_Y_HORIZONTAL);
                    }

                    // Counting back from 8, only 8 and 7 are light here.
                    j = 8;
                    k = 0;
                    while (j > 0)
                    {
                        Brush color;
                        if (j > 6)
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;

                        g.DrawString("" + j, this.font, color, this.BEGIN_X + this.LP_FONT_START_X_B + (k * this.LP_FONT_STEP),
                                this.BEGIN_Y + this.LP_STR_Y_HORIZONTAL);
                        j--;
                        k++;
                    }

                    for (int i = 0; i < 8; i++)
                    {
                        Brush color;
                        if (i < 6)
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;

                        g.DrawString("" + (i + 1), this.font, color, this.BEGIN_X + this.LP_STR_X_VERTICAL,
                            this.BEGIN_Y + this.LP_FONT_START_Y_F + (i * this.LP_FONT_STEP));
                    }

                    j = 8;
                    k = 0;
                    while (j > 0)
                    {
                        Brush color;
                        if (j > 6)
                            color = ShotPicView.GUI_BRUSHES.LIGHT_DIGIT;
                        else
                            color = ShotPicView.GUI_BRUSHES.DARK_DIGIT;

                        float add = this.LP_FONT_START_Y_B + (k * this.LP_FONT_STEP);
                        if (this.shotpicsize <= 350)
                        {
                            add += 5;
                        }

                        g.DrawString("" + j, this.font, color, this.BEGIN_X + this.LP_STR_X_VERTICAL,
                                    this.BEGIN_Y + add);
                        j--;
                        k++;
                    }

                    foreach (Shot_old shot in this._shots)
                    {
                        if (shot.Value != 0)
                        {
                            Point point = shot.Point;
                            // LP marks use radius 23, so at faktor 1 a hit at (-1,2) has its
                            // top-left at 753, 752 and a diameter of 46.
                            int X_STOP = (int)((this.LP_SHOTPIC_MIDDLE + point.X - this.LP_SHOT_RADIUS) * this.faktor);
                            int Y_STOP = (int)((this.LP_SHOTPIC_MIDDLE - point.Y - this.LP_SHOT_RADIUS) * this.faktor);
                            int Width = (int)(2 * this.LP_SHOT_RADIUS * this.faktor);

                            Brush pfeil_brush;
                            if (shot.Value >= this.LP_BEST_SHOT_VALUE)
                                pfeil_brush = ShotPicView.GUI_BRUSHES.BEST_SHOT;
                            else
                                pfeil_brush = ShotPicView.GUI_BRUSHES.SHOT;

                            g.DrawEllipse(ShotPicView.GUI_PENS.ROUND, new Rectangle(
                                                     new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                     new Size(Width, Width)));

                            g.FillEllipse(pfeil_brush, new Rectangle(
                                                       new Point(this.BEGIN_X + X_STOP, this.BEGIN_Y + Y_STOP),
                                                       new Size(Width, Width)));
                        }
                    }

                    double sum_LP = 0;
                    {
                        float index_3 = 0;
                        for (int i = 0; i < this._shots.Count; i++)
                        {
                            // Lines step by LP_SHOT_FONT_DISTANCE from LP_SHOT_FONT_START; the
                            // last line's y stays in index_3 for the rule below.
                            index_3 = this.LP_SHOT_FONT_START + (i * this.LP_SHOT_FONT_DISTANCE);
                            int shotValue = (int)this._shots[i].Value;
                            sum_LP += shotValue;

                            g.DrawString("" + shotValue, this.shot_font,
                                shotValue >= this.LP_BEST_SHOT_VALUE ? ShotPicView.GUI_BRUSHES.BEST_SHOT : ShotPicView.GUI_BRUSHES.SHOT_FONT,
                                this.BEGIN_X + this.LP_SHOT_FONT_LAST_INDEX - GetStringWidth(shotValue.ToString(), this.shot_font),
                                            this.BEGIN_Y + index_3);
                        }

                        // The rule and total follow the same layout as in the other families.
                        index_3 += 5 + this.LP_SHOT_FONT_DISTANCE;

                        g.FillRectangle(ShotPicView.GUI_BRUSHES.DARK_DIGIT, this.BEGIN_X + this.LP_SHOT_FONT_LAST_INDEX - 45, this.BEGIN_Y + index_3 + 1,
                            this.LP_SHOT_FONT_LAST_INDEX - 4 - (this.LP_SHOT_FONT_LAST_INDEX - 45), 2);

                        index_3 += 5;

                        g.DrawString("" + sum_LP, this.shot_font, ShotPicView.GUI_BRUSHES.SHOT_FONT,
                            this.BEGIN_X + this.LP_SHOT_FONT_LAST_INDEX - GetStringWidth(sum_LP.ToString(), this.shot_font),
                                            this.BEGIN_Y + index_3);

                    }
                    break;

                // Types without a family paint only what base.OnPaint painted.
                default:
                    break;
            }
        }

        /// <summary>
        /// Screen colours shared by every instance. The fields are static and not readonly and
        /// point at the shared system brushes, so reassigning one changes every view.
        /// </summary>
        internal class GUI_BRUSHES
        {
            public static Brush DARK_DIGIT = System.Drawing.Brushes.Black;
            public static Brush LIGHT_DIGIT = System.Drawing.Brushes.LightGray;
            public static Brush MIDDLE_CIRCLE = System.Drawing.Brushes.Black;
            public static Brush SHOT = System.Drawing.Brushes.Yellow;
            public static Brush BEST_SHOT = System.Drawing.Brushes.Red;
            public static Brush SHOT_FONT = System.Drawing.Brushes.Black;
        }

        /// <summary>
        /// Screen pens for ring outlines and hit outlines; ROUND is also used by PrintTo for the
        /// outline of marks below the threshold.
        /// </summary>
        internal class GUI_PENS
        {
            public static Pen DARK_DIGIT = System.Drawing.Pens.Black;
            public static Pen LIGHT_DIGIT = System.Drawing.Pens.LightGray;
            public static Pen ROUND = System.Drawing.Pens.Black;
        }

        /// <summary>
        /// Holds the same colour set as GUI_BRUSHES.
        /// </summary>
        internal class PRINT_BRUSHES
        {
            public static Brush DARK_DIGIT = System.Drawing.Brushes.Black;
            public static Brush LIGHT_DIGIT = System.Drawing.Brushes.LightGray;
            public static Brush MIDDLE_CIRCLE = System.Drawing.Brushes.Black;
            public static Brush SHOT = System.Drawing.Brushes.Yellow;
            public static Brush BEST_SHOT = System.Drawing.Brushes.Red;
            public static Brush SHOT_FONT = System.Drawing.Brushes.Black;
        }

        /// <summary>
        /// Holds the same pens as GUI_PENS.
        /// </summary>
        internal class PRINT_PENS
        {
            public static Pen DARK_DIGIT = System.Drawing.Pens.Black;
            public static Pen LIGHT_DIGIT = System.Drawing.Pens.LightGray;
            public static Pen ROUND = System.Drawing.Pens.Black;
        }

        /// <summary>
        /// Forty sample hits in eight blocks of five, alternating two patterns whose values sum to
        /// 27 and 35, so the list totals 4 * (27 + 35) = 248. Coordinates are in base units around
        /// the middle, and the value 0 hits at (0,0) are listed and summed as 0 but get no mark.
        /// </summary>
        public static List<Shot_old> GetExampleList()
        {
            return new List<Shot_old>
            {
                new Shot_old(10, new Point(-1,2)),
                new Shot_old(9, new Point(15,18)),
                new Shot_old(3, new Point(150,-150)),
                new Shot_old(0, new Point(0,0)),
                new Shot_old(5, new Point(-75,-86)),

                new Shot_old(10, new Point(-1,2)),
                new Shot_old(7, new Point(-37,28)),
                new Shot_old(3, new Point(-160,135)),
                new Shot_old(10, new Point(2,5)),
                new Shot_old(5, new Point(-75,50)),

                new Shot_old(10, new Point(-1,2)),
                new Shot_old(9, new Point(15,18)),
                new Shot_old(3, new Point(150,-150)),
                new Shot_old(0, new Point(0,0)),
                new Shot_old(5, new Point(-75,-86)),

                new Shot_old(10, new Point(-1,2)),
                new Shot_old(7, new Point(-37,28)),
                new Shot_old(3, new Point(-160,135)),
                new Shot_old(10, new Point(2,5)),
                new Shot_old(5, new Point(-75,50)),

                new Shot_old(10, new Point(-1,2)),
                new Shot_old(9, new Point(15,18)),
                new Shot_old(3, new Point(150,-150)),
                new Shot_old(0, new Point(0,0)),
                new Shot_old(5, new Point(-75,-86)),

                new Shot_old(10, new Point(-1,2)),
                new Shot_old(7, new Point(-37,28)),
                new Shot_old(3, new Point(-160,135)),
                new Shot_old(10, new Point(2,5)),
                new Shot_old(5, new Point(-75,50)),

                new Shot_old(10, new Point(-1,2)),
                new Shot_old(9, new Point(15,18)),
                new Shot_old(3, new Point(150,-150)),
                new Shot_old(0, new Point(0,0)),
                new Shot_old(5, new Point(-75,-86)),

                new Shot_old(10, new Point(-1,2)),
                new Shot_old(7, new Point(-37,28)),
                new Shot_old(3, new Point(-160,135)),
                new Shot_old(10, new Point(2,5)),
                new Shot_old(5, new Point(-75,50))
            };
        }
    }
}
