/*
 * Draws a shooting-target picture with its shots, either as a Windows Forms control or into a PNG
 * file. The constructor picks a screen or print colour set and scales one of four geometry sets
 * (LG, KK50, LP, ZS) by picsize divided by that set's original size. It stores all results in
 * readonly fields. The shot list is the only state that changes later: AddShot appends to it and
 * Clear replaces it, and each call triggers a repaint. OnPaint and CreateShotPicFile both call
 * DrawShotPic, which paints the background, filled centre, rings, digit bars and then the shots on
 * top.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace de.allalia.Libraries.MachineCom.data
{
    /// <summary>
    /// Every scaled size is worked out once in the constructor and kept in readonly fields. A
    /// different picture size or card type therefore needs a new instance, and changing Width or
    /// Height afterwards does not rescale the drawing.
    /// </summary>
    public class XShotPic : Control
    {
        /// <summary>
        /// Chooses both the constant set the constructor scales and the branch DrawShotPic takes,
        /// so the two switches must stay in step.
        /// </summary>
        private readonly MachineConfig.CardType type;
        /// <summary>
        /// Extra pixels added to Width for every card type. The background rectangle also adds it
        /// to both its width and its height.
        /// </summary>
        private const int DIGIT_BAR = 55;
        /// <summary>
        /// Divisor for the LG scale factor: picsize 300 gives faktor 300 / 450 ≈ 0.667, so every LG
        /// value shrinks to about two thirds.
        /// </summary>
        private const int ORIGINAL_SIZE = 450; // original size of the primary shot works
        /// <summary>
        /// Divisor for the KK50 scale factor: picsize 772 gives faktor 772 / 1544 = 0.5.
        /// </summary>
        private const int KK_ORIGINAL_SIZE = 1544; // original size of the primary shot works
        /// <summary>
        /// Divisor for the LP scale factor; the LP geometry below is laid out on this 1555-unit
        /// square.
        /// </summary>
        private const int LP_ORIGINAL_SIZE = 1555; // original size of the primary shot works
        /// <summary>
        /// Divisor for the ZS scale factor; the ZS geometry below is laid out on this 855-unit
        /// square.
        /// </summary>
        private const int ZS_ORIGINAL_SIZE = 855; // original size of the primary shot works

        /// <summary>
        /// BEGIN_X and BEGIN_Y are not assigned anywhere in this class, so they keep the default 0.
        /// All drawing therefore starts at the top-left corner of the control or bitmap.
        /// </summary>
        private readonly int BEGIN_X;           // x-Position (mm) bei der ShotPic  beginnt
        private readonly int BEGIN_Y;           // y-Position (mm) bei der ShotPic  beginnt

        /// <summary>
        /// Selects the colour set in the constructor. Any value other than Print falls through to
        /// the screen set.
        /// </summary>
        public enum OutputType
        {
            Screen = 0,
            Print = 1
        }

        /// <summary>
        /// The requested picture size, kept unscaled. It sets the PNG bitmap dimensions and is
        /// tested against 350 to nudge the lower vertical digits on small pictures.
        /// </summary>
        private readonly int shotpicsize;
        
        /// <summary>
        /// Brush set fixed by the output type in the constructor. DrawShotPic reads only its
        /// properties, so switching between screen and print colours needs a new instance.
        /// </summary>
        private readonly BRUSHES brushes;
        /// <summary>
        /// Pen set chosen together with the brush set. Its rings, 10er outlines and shot outlines
        /// come from these properties.
        /// </summary>
        private readonly PENS pens;
        /// <summary>
        /// Starts as the default label font only so the constructor can reuse its family name. Each
        /// card-type case replaces it with the same family at the scaled size.
        /// </summary>
        private readonly Font font = new Label().Font;        

        //shared, original, not changed variables
        private readonly int SHOTPIC_SIZE = 450;        // dimension of the shot picture
        /// <summary>
        /// LG values are ints, so scaling truncates toward zero. FONT_SIZE 11 at faktor 0.667
        /// becomes 7, and at picsize 40 (faktor ≈ 0.089) it becomes 0, which the constructor
        /// replaces with 1.
        /// </summary>
        private readonly int FONT_SIZE = 11;            // size of the character in the digit bar (mm)
        private readonly int FILLED_POSITION = 75;      // position of the filled middle circle incl. magnified 10er spot (mm)
        private readonly int FILLED_SIZE = 300;         // dimension of the filled middle circle incl. magnified 10er spot (mm)
        /// <summary>
        /// Each ring is inset by POS_STEP on both axes and shrinks by SIZE_STEP = -2 × POS_STEP, so
        /// unscaled rings stay centred on 225. Sizes run 450 at 0, then 400 at 25, then 350 at 50.
        /// </summary>
        private readonly int POS_STEP = 25;            // step between two circles of the shot picture
        /// <summary>
        /// After int scaling the 1 : -2 ratio with POS_STEP need not hold. At faktor 0.667 POS_STEP
        /// becomes 16, but SIZE_STEP becomes -33, because -33.3 truncates toward zero.
        /// </summary>
        private readonly int SIZE_STEP = -50;           // dimension between two circles of the shot picture
        private readonly int SIZE_POINT10 = 4;         // the dimension of the magnified 10er
        private readonly int POS_POINT10 = 221;         // position of the magnified 10er (mm)
        private readonly int STR_Y_HORIZONTAL = 216;    // position of the digits in y-direction at the lower horizontal bar (mm)
        private readonly int STR_X_VERTICAL = 218;      // position of the digits in x-direction at the left vertical bar (mm)
        private readonly int FONT_STEP = 25;            // step between two digits
        private readonly int FONT_START_X_F = 7;        // first x-position of every digit in the digit bar (mm)
        private readonly int FONT_START_Y_F = 3;        // first y-position of every digit in the digit bar(mm)
        private readonly int FONT_START_X_B = 257;      // first x-position of every digit in the digit barl (mm)
        private readonly int FONT_START_Y_B = 253;      // first y-psoition of every digit in the digit  bar (mm)
        /// <summary>
        /// SHOTPIC_MIDDLE and SHOT_RADIUS are left out of the constructor's scaling. DrawShotPic
        /// adds the shot offset to them in original units and multiplies the whole sum by faktor
        /// for each shot.
        /// </summary>
        private readonly int SHOTPIC_MIDDLE = 225;      // (mm)
        private readonly int SHOT_RADIUS = 20;          // (mm)
        private readonly float SHOT_FONT_SIZE = 26;       // size of the character in the hit section of the shot picture (mm)
        /// <summary>
        /// A shot whose decimal Value is 10 or more is filled with BEST_SHOT; lower non-zero values
        /// get SHOT.
        /// </summary>
        private readonly int BEST_SHOT_VALUE = 10;      // 10er rings are printed red 
        private readonly int SHOT_FONT_START = 5;
        private readonly int SHOT_FONT_DISTANCE = 39;

        //KK ORIGINALS
        private readonly float KK_SHOTPIC_SIZE = 1544;
        /// <summary>
        /// The KK, LP and ZS sets are floats, so scaling keeps fractions instead of truncating.
        /// Their branches use the float overloads of FillEllipse, DrawEllipse and DrawString.
        /// </summary>
        private readonly float KK_FONT_SIZE = 40;
        private readonly float KK_FILLED_POSITION = 215;
        private readonly float KK_FILLED_SIZE = 1110;
        /// <summary>
        /// KK rings step in by 80 and shrink by 160, so the ten unscaled rings run from 1544 at 0
        /// down to 104 at 720, all centred on 772.
        /// </summary>
        private readonly float KK_POS_STEP = 80;
        private readonly float KK_SIZE_STEP = -160;
        private readonly float KK_SIZE_POINT10 = 50;
        private readonly float KK_POS_POINT10 = 745;
        private readonly float KK_STR_Y_HORIZONTAL = 730;
        private readonly float KK_STR_X_VERTICAL = 750;
        private readonly float KK_FONT_STEP = 80;
        private readonly float KK_FONT_START_X_F = 15;
        private readonly float KK_FONT_START_Y_F = 10;
        private readonly float KK_FONT_START_X_B = 920;
        private readonly float KK_FONT_START_Y_B = 890;
        /// <summary>
        /// Like SHOTPIC_MIDDLE, the KK centre and shot radius stay unscaled here. They are
        /// multiplied by faktor together with the shot offset when each shot is drawn.
        /// </summary>
        private readonly float KK_SHOTPIC_MIDDLE = 777;
        private readonly float KK_SHOT_RADIUS = 27;
        private readonly float KK_SHOT_FONT_SIZE = 105;
        private readonly int KK_BEST_SHOT_VALUE = 10;
        private readonly float KK_SHOT_FONT_START = 35;
        private readonly float KK_SHOT_FONT_DISTANCE = 125;

        //LP ORIGINALS
        private readonly float LP_SHOTPIC_SIZE = (float)1555;
        private readonly float LP_FONT_SIZE = (float)40;
        /// <summary>
        /// Unscaled, the LP filled centre spans 482 to 1072, so its centre lies at 777, the same
        /// value as LP_SHOTPIC_MIDDLE.
        /// </summary>
        private readonly float LP_FILLED_POSITION = (float)482;
        private readonly float LP_FILLED_SIZE = (float)590;
        private readonly float LP_POS_STEP = (float)80;
        private readonly float LP_SIZE_STEP = (float)(-160);
        private readonly float LP_SIZE_POINT10 = (float)60;
        private readonly float LP_POS_POINT10 = (float)745;
        private readonly float LP_STR_Y_HORIZONTAL = (float)730;
        private readonly float LP_STR_X_VERTICAL = (float)750;
        private readonly float LP_FONT_STEP = (float)80;
        private readonly float LP_FONT_START_X_F = (float)15;
        private readonly float LP_FONT_START_Y_F = (float)10;
        private readonly float LP_FONT_START_X_B = (float)920;
        private readonly float LP_FONT_START_Y_B = (float)890;
        private readonly float LP_SHOTPIC_MIDDLE = (float)777;
        /// <summary>
        /// LP shots use a radius of 23 original units, giving a 46-unit circle before faktor is
        /// applied.
        /// </summary>
        private readonly float LP_SHOT_RADIUS = (float)23;
        private readonly float LP_SHOT_FONT_SIZE = (float)105;
        private readonly int LP_BEST_SHOT_VALUE = 10;
        private readonly float LP_SHOT_FONT_START = (float)35;
        private readonly float LP_SHOT_FONT_DISTANCE = (float)125;

        //ZS ORIGINALS
        private readonly float ZS_SHOTPIC_SIZE = 855;
        private readonly float ZS_FONT_SIZE = 16;
        /// <summary>
        /// The unscaled ZS filled centre spans 225 to 630, and its rings step by 45/-90 from 855
        /// down to 45.
        /// </summary>
        private readonly float ZS_FILLED_POSITION = 225;
        private readonly float ZS_FILLED_SIZE = 405;
        private readonly float ZS_POS_STEP = 45;
        private readonly float ZS_SIZE_STEP = -90;
        private readonly float ZS_SIZE_POINT10 = 45;
        private readonly float ZS_POS_POINT10 = 427;
        private readonly float ZS_STR_Y_HORIZONTAL = 418;
        private readonly float ZS_STR_X_VERTICAL = 420;
        private readonly float ZS_FONT_STEP = 45;
        private readonly float ZS_FONT_START_X_F = 13;
        private readonly float ZS_FONT_START_Y_F = 10;
        private readonly float ZS_FONT_START_X_B = 464;
        private readonly float ZS_FONT_START_Y_B = 445;
        private readonly float ZS_SHOTPIC_MIDDLE = 428;
        /// <summary>
        /// ZS shots use a radius of 22 original units; ZS_SHOTPIC_MIDDLE above stays unscaled in
        /// the same way as the other middles.
        /// </summary>
        private readonly float ZS_SHOT_RADIUS = 22;
        private readonly float ZS_SHOT_FONT_SIZE = 25;
        private readonly int ZS_BEST_SHOT_VALUE = 10;
        private readonly float ZS_SHOT_FONT_START = 35;
        private readonly float ZS_SHOT_FONT_DISTANCE = 39;


        //local variables
        private List<XShot> _shots = new List<XShot>();
        /// <summary>
        /// Starts at 1. The four named card types overwrite it with picsize / original size. The
        /// default branch leaves it at 1, so its multiplications keep the original values.
        /// </summary>
        private readonly double faktor = 1;                                            //Umrechnungsfaktor


        /// <summary>
        /// The output type is switched on first, then the card type. Only the fields of the
        /// matching card type are scaled, and the other three sets keep their original numbers.
        /// Every branch sets Width and Height the same way and replaces the font.
        /// </summary>
        public XShotPic(MachineConfig.CardType type, int picsize, OutputType outputtype)
        {
            this.type = type;
            
            shotpicsize = picsize;
            // Screen is listed together with default, so an unknown OutputType value still gets
            // the on-screen colours.
            switch (outputtype)
            {
                case OutputType.Screen:
                default:
                    brushes = new GUI_BRUSHES();
                    pens = new GUI_PENS();
                    break;
                case OutputType.Print:
                    brushes = new PRINT_BRUSHES();
                    pens = new PRINT_PENS();
                    break;
            }
            // Only one constant set is rescaled here. DrawShotPic reads the same set for the same
            // type, so an instance never mixes geometries.
            switch (type)
            {
                case MachineConfig.CardType.LG:
                    // For picsize 300: faktor ≈ 0.667, FILLED_POSITION 75 → 50, FILLED_SIZE 300 →
                    // 200, POS_STEP 25 → 16 and FONT_SIZE 11 → 7.
                    faktor = (double)picsize / ORIGINAL_SIZE;
                    // The int casts truncate toward zero, so a negative value such as SIZE_STEP
                    // -50 × 0.667 = -33.3 becomes -33, not -34.
                    SHOTPIC_SIZE = (int)(SHOTPIC_SIZE * faktor);
                    FONT_SIZE = (int)(FONT_SIZE * faktor);
                    FILLED_POSITION = (int)(FILLED_POSITION * faktor);
                    FILLED_SIZE = (int)(FILLED_SIZE * faktor);
                    POS_STEP = (int)(POS_STEP * faktor);
                    SIZE_STEP = (int)(SIZE_STEP * faktor);
                    SIZE_POINT10 = (int)(SIZE_POINT10 * faktor);
                    POS_POINT10 = (int)(POS_POINT10 * faktor);
                    STR_Y_HORIZONTAL = (int)(STR_Y_HORIZONTAL * faktor);
                    STR_X_VERTICAL = (int)(STR_X_VERTICAL * faktor);
                    FONT_STEP = (int)(FONT_STEP * faktor);
                    FONT_START_X_F = (int)(FONT_START_X_F * faktor);
                    FONT_START_Y_F = (int)(FONT_START_Y_F * faktor);
                    FONT_START_X_B = (int)(FONT_START_X_B * faktor);
                    FONT_START_Y_B = (int)(FONT_START_Y_B * faktor);
                    // SHOT_FONT_SIZE is a float, so the (float) cast keeps its fraction: 26 ×
                    // 0.667 gives about 17.3.
                    SHOT_FONT_SIZE = (float)(SHOT_FONT_SIZE * faktor);
                    SHOT_FONT_START = (int)(SHOT_FONT_START * faktor);
                    SHOT_FONT_DISTANCE = (int)(SHOT_FONT_DISTANCE * faktor);
                    // Width reserves DIGIT_BAR extra pixels beside the picture, and Height adds
                    // only 1. A picsize of 300 gives a 356 × 301 control.
                    Width = picsize + 1 + DIGIT_BAR;
                    Height = picsize + 1;
                    // Font rejects a size of zero or below. When truncation yields 0, as for
                    // picsize 40, size 1 is used instead.
                    if (FONT_SIZE > 0)
                    {
                        font = new Font(font.Name, FONT_SIZE);
                    }
                    else
                    {
                        font = new Font(font.Name, 1);
                    }
                   
                    break;
                case MachineConfig.CardType.KK50:
                    // For picsize 772: faktor = 0.5, KK_FILLED_SIZE 1110 → 555, KK_POS_STEP 80 →
                    // 40 and KK_FONT_SIZE 40 → 20.
                    faktor = (double)picsize / KK_ORIGINAL_SIZE;
                    KK_SHOTPIC_SIZE = (float)(KK_SHOTPIC_SIZE * faktor);
                    KK_FONT_SIZE = (float)(KK_FONT_SIZE * faktor);
                    KK_FILLED_POSITION = (float)(KK_FILLED_POSITION * faktor);
                    KK_FILLED_SIZE = (float)(KK_FILLED_SIZE * faktor);
                    KK_POS_STEP = (float)(KK_POS_STEP * faktor);
                    KK_SIZE_STEP = (float)(KK_SIZE_STEP * faktor);
                    KK_SIZE_POINT10 = (float)(KK_SIZE_POINT10 * faktor);
                    KK_POS_POINT10 = (float)(KK_POS_POINT10 * faktor);
                    KK_STR_Y_HORIZONTAL = (float)(KK_STR_Y_HORIZONTAL * faktor);
                    KK_STR_X_VERTICAL = (float)(KK_STR_X_VERTICAL * faktor);
                    KK_FONT_STEP = (float)(KK_FONT_STEP * faktor);
                    KK_FONT_START_X_F = (float)(KK_FONT_START_X_F * faktor);
                    KK_FONT_START_Y_F = (float)(KK_FONT_START_Y_F * faktor);
                    KK_FONT_START_X_B = (float)(KK_FONT_START_X_B * faktor);
                    KK_FONT_START_Y_B = (float)(KK_FONT_START_Y_B * faktor);
                    KK_SHOT_FONT_SIZE = (float)(KK_SHOT_FONT_SIZE * faktor);
                    KK_SHOT_FONT_START = (float)(KK_SHOT_FONT_START * faktor);
                    KK_SHOT_FONT_DISTANCE = (float)(KK_SHOT_FONT_DISTANCE * faktor);
                    Width = picsize + 1 + DIGIT_BAR;
                    Height = picsize + 1;
                    // The float size stays positive for any positive picsize, so the fallback to 1
                    // only applies when picsize is zero or negative.
                    if (KK_FONT_SIZE > 0)
                    {
                        font = new Font(font.Name, KK_FONT_SIZE);
                    }
                    else
                    {
                        font = new Font(font.Name, 1);
                    }
                    break;
                case MachineConfig.CardType.LP:
                    // For picsize 1555 the LP factor is exactly 1, so all LP values keep their
                    // listed numbers.
                    faktor = (double)picsize / LP_ORIGINAL_SIZE;
                    LP_SHOTPIC_SIZE = (float)(LP_SHOTPIC_SIZE * faktor);
                    LP_FONT_SIZE = (float)(LP_FONT_SIZE * faktor);
                    LP_FILLED_POSITION = (float)(LP_FILLED_POSITION * faktor);
                    LP_FILLED_SIZE = (float)(LP_FILLED_SIZE * faktor);
                    LP_POS_STEP = (float)(LP_POS_STEP * faktor);
                    LP_SIZE_STEP = (float)(LP_SIZE_STEP * faktor);
                    LP_SIZE_POINT10 = (float)(LP_SIZE_POINT10 * faktor);
                    LP_POS_POINT10 = (float)(LP_POS_POINT10 * faktor);
                    LP_STR_Y_HORIZONTAL = (float)(LP_STR_Y_HORIZONTAL * faktor);
                    LP_STR_X_VERTICAL = (float)(LP_STR_X_VERTICAL * faktor);
                    LP_FONT_STEP = (float)(LP_FONT_STEP * faktor);
                    LP_FONT_START_X_F = (float)(LP_FONT_START_X_F * faktor);
                    LP_FONT_START_Y_F = (float)(LP_FONT_START_Y_F * faktor);
                    LP_FONT_START_X_B = (float)(LP_FONT_START_X_B * faktor);
                    LP_FONT_START_Y_B = (float)(LP_FONT_START_Y_B * faktor);
                    LP_SHOT_FONT_SIZE = (float)(LP_SHOT_FONT_SIZE * faktor);
                    LP_SHOT_FONT_START = (float)(LP_SHOT_FONT_START * faktor);
                    LP_SHOT_FONT_DISTANCE = (float)(LP_SHOT_FONT_DISTANCE * faktor);
                    Width = picsize + 1 + DIGIT_BAR;
                    Height = picsize + 1;
                    if (LP_FONT_SIZE > 0)
                    {
                        font = new Font(font.Name, LP_FONT_SIZE);
                    }
                    else
                    {
                        font = new Font(font.Name, 1);
                    }
                    break;
                case MachineConfig.CardType.ZS:
                    // For picsize 427.5-equivalent sizes such as 427, faktor ≈ 0.4994, so
                    // ZS_FONT_SIZE 16 becomes about 7.99.
                    faktor = (double)picsize / ZS_ORIGINAL_SIZE;
                    ZS_SHOTPIC_SIZE = (float)(ZS_SHOTPIC_SIZE * faktor);
                    ZS_FONT_SIZE = (float)(ZS_FONT_SIZE * faktor);
                    ZS_FILLED_POSITION = (float)(ZS_FILLED_POSITION * faktor);
                    ZS_FILLED_SIZE = (float)(ZS_FILLED_SIZE * faktor);
                    ZS_POS_STEP = (float)(ZS_POS_STEP * faktor);
                    ZS_SIZE_STEP = (float)(ZS_SIZE_STEP * faktor);
                    ZS_SIZE_POINT10 = (float)(ZS_SIZE_POINT10 * faktor);
                    ZS_POS_POINT10 = (float)(ZS_POS_POINT10 * faktor);
                    ZS_STR_Y_HORIZONTAL = (float)(ZS_STR_Y_HORIZONTAL * faktor);
                    ZS_STR_X_VERTICAL = (float)(ZS_STR_X_VERTICAL * faktor);
                    ZS_FONT_STEP = (float)(ZS_FONT_STEP * faktor);
                    ZS_FONT_START_X_F = (float)(ZS_FONT_START_X_F * faktor);
                    ZS_FONT_START_Y_F = (float)(ZS_FONT_START_Y_F * faktor);
                    ZS_FONT_START_X_B = (float)(ZS_FONT_START_X_B * faktor);
                    ZS_FONT_START_Y_B = (float)(ZS_FONT_START_Y_B * faktor);
                    ZS_SHOT_FONT_SIZE = (float)(ZS_SHOT_FONT_SIZE * faktor);
                    ZS_SHOT_FONT_START = (float)(ZS_SHOT_FONT_START * faktor);
                    ZS_SHOT_FONT_DISTANCE = (float)(ZS_SHOT_FONT_DISTANCE * faktor);
                    Width = picsize + 1 + DIGIT_BAR;
                    Height = picsize + 1;
                    if (ZS_FONT_SIZE > 0)
                    {
                        font = new Font(font.Name, ZS_FONT_SIZE);
                    }
                    else
                    {
                        font = new Font(font.Name, 1);
                    }
                    break;
                // faktor is still 1 here, so these assignments keep the LG numbers unchanged.
                // DrawShotPic has no branch for such a type, so nothing is drawn for it.
                default:
                    SHOTPIC_SIZE = (int)(SHOTPIC_SIZE * faktor);
                    FONT_SIZE = (int)(FONT_SIZE * faktor);
                    FILLED_POSITION = (int)(FILLED_POSITION * faktor);
                    FILLED_SIZE = (int)(FILLED_SIZE * faktor);
                    POS_STEP = (int)(POS_STEP * faktor);
                    SIZE_STEP = (int)(SIZE_STEP * faktor);
                    SIZE_POINT10 = (int)(SIZE_POINT10 * faktor);
                    POS_POINT10 = (int)(POS_POINT10 * faktor);
                    STR_Y_HORIZONTAL = (int)(STR_Y_HORIZONTAL * faktor);
                    STR_X_VERTICAL = (int)(STR_X_VERTICAL * faktor);
                    FONT_STEP = (int)(FONT_STEP * faktor);
                    FONT_START_X_F = (int)(FONT_START_X_F * faktor);
                    FONT_START_Y_F = (int)(FONT_START_Y_F * faktor);
                    FONT_START_X_B = (int)(FONT_START_X_B * faktor);
                    FONT_START_Y_B = (int)(FONT_START_Y_B * faktor);
                    SHOT_FONT_SIZE = (float)(SHOT_FONT_SIZE * faktor);
                    SHOT_FONT_START = (int)(SHOT_FONT_START * faktor);
                    SHOT_FONT_DISTANCE = (int)(SHOT_FONT_DISTANCE * faktor);
                    Width = picsize + 1 + DIGIT_BAR;
                    Height = picsize + 1;
                    if (FONT_SIZE > 0)
                    {
                        font = new Font(font.Name, FONT_SIZE);
                    }
                    else
                    {
                        font = new Font(font.Name, 1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Appends the shot and repaints at once through Refresh. Every added shot therefore
        /// redraws the whole picture, not just the new shot.
        /// </summary>
        public void AddShot(XShot shot)
        {
            _shots.Add(shot);
            Refresh();
        }

        /// <summary>
        /// Measures the text with a Graphics created from this control, then truncates the width to
        /// int, so 23.8 becomes 23.
        /// </summary>
        public int GetStringWidth(String _value, Font _font)
        {
            return (int)CreateGraphics().MeasureString(_value, _font).Width;
        }

        #region "Zeichenfunktionen"
        /// <summary>
        /// Methode zum löschen der Schussdaten
        /// </summary>
        public void Clear()
        {
            // Assigns a fresh empty list instead of emptying the old one, so a list reached
            // earlier through this instance keeps its shots. Refresh then repaints the empty
            // picture.
            _shots = new List<XShot>();
            Refresh();
        }

        /// <summary>
        /// Draws into the Graphics that Windows Forms supplies after the base handler runs, using
        /// the same routine as the PNG export.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            DrawShotPic(graphics);
        }

        /// <summary>
        /// Renders the current shots off-screen, with no window needed, and writes them as a PNG
        /// image.
        /// </summary>
        public void CreateShotPicFile(string sPath, string sFilename)
        {
            // The bitmap is shotpicsize + 1 square and has no DIGIT_BAR column, unlike the
            // control's Width, so anything drawn past that edge is clipped.
            Bitmap myBitmap = new Bitmap(shotpicsize + 1, shotpicsize + 1);

            Graphics graphics = Graphics.FromImage(myBitmap);

            DrawShotPic(graphics);
            // Path and file name are joined by plain concatenation, so sPath must already end with
            // a directory separator for the file to land inside it.
            myBitmap.Save(sPath + sFilename, ImageFormat.Png);
            myBitmap.Dispose();
        }

        /// <summary>
        /// Paints in layers: a white background, the filled centre, the rings, the 10er marker, the
        /// digit bars and then the shots, so later layers cover earlier ones. Only LG, KK50, LP and
        /// ZS have a branch; any other card type leaves the surface untouched.
        /// </summary>
        private void DrawShotPic(Graphics g)
        {
            switch (type)
            {
                case MachineConfig.CardType.LG:
                {
                    // Width + DIGIT_BAR by Height + DIGIT_BAR reaches beyond the control, so the
                    // whole visible area is covered white and the excess is clipped.
                    g.FillRectangle(Brushes.White, new Rectangle(new Point(BEGIN_X, BEGIN_Y), new Size(Width + DIGIT_BAR, Height + DIGIT_BAR)));
                    // painting the middle circle
                    g.FillEllipse(brushes.MIDDLE_CIRCLE, new Rectangle(new Point(BEGIN_X + FILLED_POSITION, BEGIN_Y + FILLED_POSITION), new Size(FILLED_SIZE, FILLED_SIZE)));
                    // painting the shot pic
                    int position = 0;
                    // Starts with the outermost ring at full scaled size; each pass below moves
                    // inward.
                    int size = SHOTPIC_SIZE;
                    // Nine passes but eight rings. Unscaled: i = 1 is at 0 with size 450, i = 2 at
                    // 25/400, i = 3 at 50/350. The pass for i = 4 would be 75/300, the same square
                    // as the filled centre, so it only advances. Passes 5 to 9 run from 100/250 to
                    // 200/50.
                    for (int i = 1; i < 10; i++)
                    {
                        // The skipped ring still advances position and size, or every inner ring
                        // would sit one step too far out.
                        if (i == 4)
                        {
                            position = position + POS_STEP;
                            size = size + SIZE_STEP;
                        }
                        else
                        {
                            Pen pen;
                            // Rings 1 to 3 lie outside the filled centre and use the dark pen;
                            // rings 5 to 9 lie on the filled area and use the light pen.
                            if (i < 4)
                            {
                                pen = pens.DARK_DIGIT;
                            }
                            else
                            {
                                pen = pens.LIGHT_DIGIT;
                            }
                            g.DrawEllipse(pen, new Rectangle(new Point(BEGIN_X + position, BEGIN_Y + position), new Size(size, size)));
                            position = position + POS_STEP;
                            size = size + SIZE_STEP;
                        }
                    }
                    // painting the magnified 10er spot
                    g.FillEllipse(Brushes.LightGray, new Rectangle(new Point(BEGIN_X + POS_POINT10, BEGIN_Y + POS_POINT10), new Size(SIZE_POINT10, SIZE_POINT10)));
                    // painting the bar (left to right)
                    Brush brush;
                    // The left half of the horizontal digit row reads 1 to 8 outward to inward.
                    // Unscaled, digit 1 sits at x = 7 and digit 8 at x = 7 + 7 × 25 = 182, all at
                    // y = 216; digits 1 to 3 are dark.
                    for (int counter = 0; counter < 8; counter++)
                    {
                        if (counter < 3)
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        else
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        g.DrawString((counter + 1).ToString(), font, brush, BEGIN_X + FONT_START_X_F + counter * FONT_STEP, BEGIN_Y + STR_Y_HORIZONTAL);
                    }
                    // painting the bar (right to left)
                    int numBot = 8;
                    // Counts positions rightward while the digit counts down, so the right half
                    // mirrors the left.
                    int offsetBot = 0;
                    // Unscaled, digit 8 sits at x = 257 and digit 1 at x = 257 + 7 × 25 = 432.
                    // Each digit keeps the same colour as on the left side.
                    while (numBot > 0)
                    {
                        // Digits 4 to 8 use the light brush and 1 to 3 the dark one, matching the
                        // ring colours they label.
                        if (numBot > 3)
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        else
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        g.DrawString(numBot.ToString(), font, brush, BEGIN_X + FONT_START_X_B + offsetBot * FONT_STEP, BEGIN_Y + STR_Y_HORIZONTAL);
                        numBot--;
                        offsetBot++;
                    }
                    // painting the left vertical bar (top to bottom)
                    for (int counter = 0; counter < 8; counter++)
                    {
                        if (counter < 3)
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        else
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        // The vertical column uses the same digits and colours as the horizontal
                        // row, turned on its side. Unscaled it sits at x = 218, with digit 1 at y
                        // = 3 and digit 8 at y = 178.
                        g.DrawString((counter + 1).ToString(), font, brush, BEGIN_X + STR_X_VERTICAL, BEGIN_Y + FONT_START_Y_F + counter * FONT_STEP);
                    }
                    // painting the left vertical bar (bottom to top)
                    int numRight = 8;
                    // Offset from FONT_START_Y_B, which is 253 unscaled, so digit 8 lands at 253
                    // and digit 1 at 428.
                    int offsetRight = 0;
                    while (numRight > 0)
                    {
                        if (numRight > 3)
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        else
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        int fontstartYB = FONT_START_Y_B + offsetRight * FONT_STEP;
                        // Pictures of 350 pixels or less shift these lower digits 5 pixels further
                        // down; the test uses the unscaled requested size, and 350 itself is
                        // included.
                        if (shotpicsize <= 350)
                        {
                            fontstartYB = fontstartYB + 5;
                        }
                        g.DrawString(numRight.ToString(), font, brush, BEGIN_X + STR_X_VERTICAL, BEGIN_Y + fontstartYB);
                        numRight--;
                        offsetRight++;
                    }

                    // Shots are drawn after the digits, so they cover any digit or ring beneath
                    // them.
                    foreach (XShot shot in _shots)
                    {
                        // Shots whose Value is exactly zero are skipped and leave no mark.
                        if (shot.Value != 0.0m)
                        {
                            Point p = shot.Point;
                            // p.X / 4 is integer division, truncating toward zero (7 → 1, -7 →
                            // -1). Unscaled, p = (100, -40) gives x = 225 + 25 - 20 = 230 and y =
                            // 225 - 10 - 20 = 195. At faktor 0.667 these become 153 and 130. Y is
                            // added, so positive Y moves down.
                            int faktoredXPosition = (int)((SHOTPIC_MIDDLE + p.X / 4 - SHOT_RADIUS) * faktor);
                            int faktoredYPosition = (int)((SHOTPIC_MIDDLE + p.Y / 4 - SHOT_RADIUS) * faktor);
                            // The diameter is twice the radius scaled once: 40 at faktor 1, and
                            // (int)26.67 = 26 at faktor 0.667.
                            int faktoredSize = (int)(2 * SHOT_RADIUS * faktor);

                            Brush shotbrush;
                            // The decimal Value is compared with the int threshold, so 10.0 and
                            // above are filled with BEST_SHOT.
                            if (shot.Value >= BEST_SHOT_VALUE)
                            {
                                shotbrush = brushes.BEST_SHOT;
                            }
                            else
                            {
                                shotbrush = brushes.SHOT;
                            }
                            // The outline is stroked first and then the fill covers the same
                            // rectangle, both anchored at the shot's top-left corner.
                            g.DrawEllipse(pens.ROUND, new Rectangle(new Point(BEGIN_X + faktoredXPosition, BEGIN_Y + faktoredYPosition), new Size(faktoredSize, faktoredSize)));
                            g.FillEllipse(shotbrush, new Rectangle(new Point(BEGIN_X + faktoredXPosition, BEGIN_Y + faktoredYPosition), new Size(faktoredSize, faktoredSize)));
                        }
                    }
                    break;
                }
                // Same layering as LG, but with float geometry, ten rings without a skip, an
                // outlined rather than filled 10er marker, and a different shot mapping.
                case MachineConfig.CardType.KK50:
                {
                    g.FillRectangle(Brushes.White, new Rectangle(new Point(BEGIN_X, BEGIN_Y), new Size(Width + DIGIT_BAR, Height + DIGIT_BAR)));
                    // painting the middle circle
                    g.FillEllipse(brushes.MIDDLE_CIRCLE, BEGIN_X + KK_FILLED_POSITION, BEGIN_Y + KK_FILLED_POSITION, KK_FILLED_SIZE, KK_FILLED_SIZE);
                    // painting the shot pic
                    float kkposition = 0;
                    float kksize = KK_SHOTPIC_SIZE;
                    // Ten rings, all drawn. Unscaled they run from 1544 at 0 to 104 at 720; rings
                    // 1 to 3 are dark and 4 to 10 light.
                    for (int i = 1; i <= 10; i++)
                    {
                        Pen pen;
                        if (i < 4)
                        {
                            pen = pens.DARK_DIGIT;
                        }
                        else
                        {
                            pen = pens.LIGHT_DIGIT;
                        }
                        g.DrawEllipse(pen, BEGIN_X + kkposition, BEGIN_Y + kkposition, kksize, kksize);
                        kkposition = kkposition + KK_POS_STEP;
                        kksize = kksize + KK_SIZE_STEP;
                    }
                    // painting the magnified 10er spot
                    g.DrawEllipse(pens.LIGHT_DIGIT, BEGIN_X + KK_POS_POINT10, BEGIN_Y + KK_POS_POINT10, KK_SIZE_POINT10, KK_SIZE_POINT10);
                    // painting the bar (left to right)
                    for (int i = 0; i < 8; i++)
                    {
                        Brush brush;
                        if (i < 3)
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        else
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        // Unscaled, digit 1 sits at x = 15 and digit 8 at x = 575, all at y = 730;
                        // digits 1 to 3 are dark as in LG.
                        g.DrawString((i + 1).ToString(), font, brush, BEGIN_X + KK_FONT_START_X_F + i * KK_FONT_STEP, BEGIN_Y + KK_STR_Y_HORIZONTAL);
                    }
                    // painting the bar (right to left)
                    int numBot = 8;
                    int offsetBot = 0;
                    while (numBot > 0)
                    {
                        Brush brush;
                        if (numBot > 3)
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        else
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        // Unscaled, digit 8 sits at x = 920 and digit 1 at x = 1480.
                        g.DrawString(numBot.ToString(), font, brush, BEGIN_X + KK_FONT_START_X_B + offsetBot * KK_FONT_STEP, BEGIN_Y + KK_STR_Y_HORIZONTAL);
                        numBot--;
                        offsetBot++;
                    }
                    // painting the left vertical bar (top to bottom)
                    for (int i = 0; i < 8; i++)
                    {
                        Brush brush;
                        if (i < 3)
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        else
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        // The vertical column sits at x = 750 unscaled, with digits from y = 10
                        // downward in 80-unit steps.
                        g.DrawString((i + 1).ToString(), font, brush, BEGIN_X + KK_STR_X_VERTICAL, BEGIN_Y + KK_FONT_START_Y_F + i * KK_FONT_STEP);
                    }
                    // painting the left vertical bar (bottom to top)
                    int numRight = 8;
                    int offsetRight = 0;
                    while (numRight > 0)
                    {
                        Brush brush;
                        if (numRight > 3)
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        else
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        // Unscaled, the lower digits start at 890; the same 5-pixel nudge for
                        // pictures of 350 or less applies afterwards.
                        float fontstartYB = KK_FONT_START_Y_B + offsetRight * KK_FONT_STEP;
                        if (shotpicsize <= 350)
                        {
                            fontstartYB = fontstartYB + 5;
                        }
                        g.DrawString(numRight.ToString(), font, brush, BEGIN_X + KK_STR_X_VERTICAL, BEGIN_Y + fontstartYB);
                        numRight--;
                        offsetRight++;
                    }

                    foreach (XShot shot in _shots)
                    {
                        if (shot.Value != 0.0m)
                        {
                            Point p = shot.Point;
                            // The shot offset is divided by 1.25 in floating point, so no integer
                            // truncation happens before the cast. Y is subtracted, so positive Y
                            // moves up. Unscaled, p = (100, 50) gives x = 777 + 80 - 27 = 830 and
                            // y = 777 - 40 - 27 = 710. At faktor 0.5 these become 415 and 355,
                            // with size 27.
                            int faktoredXPosition = (int)((KK_SHOTPIC_MIDDLE + shot.Point.X / 1.25 - KK_SHOT_RADIUS) * faktor);
                            int faktoredYPosition = (int)((KK_SHOTPIC_MIDDLE - shot.Point.Y / 1.25 - KK_SHOT_RADIUS) * faktor);
                            int faktoredSize = (int)(2 * KK_SHOT_RADIUS * faktor);

                            Brush shotbrush;
                            if (shot.Value >= KK_BEST_SHOT_VALUE)
                            {
                                shotbrush = brushes.BEST_SHOT;
                            }
                            else
                            {
                                shotbrush = brushes.SHOT;
                            }
                            g.DrawEllipse(pens.ROUND, new Rectangle(new Point(BEGIN_X + faktoredXPosition, BEGIN_Y + faktoredYPosition), new Size(faktoredSize, faktoredSize)));
                            g.FillEllipse(shotbrush, new Rectangle(new Point(BEGIN_X + faktoredXPosition, BEGIN_Y + faktoredYPosition), new Size(faktoredSize, faktoredSize)));
                        }
                    }
                    break;
                }
                // Like KK50, but with the filled centre smaller than most rings, more dark rings
                // and digits, and an extra 10-pixel drop on the lower vertical digits.
                case MachineConfig.CardType.LP:
                {
                    g.FillRectangle(Brushes.White, new Rectangle(new Point(BEGIN_X, BEGIN_Y), new Size(Width + DIGIT_BAR, Height + DIGIT_BAR)));
                    // painting the middle circle
                    g.FillEllipse(brushes.MIDDLE_CIRCLE, BEGIN_X + LP_FILLED_POSITION, BEGIN_Y + LP_FILLED_POSITION, LP_FILLED_SIZE, LP_FILLED_SIZE);
                    // painting the shot pic
                    float lpposition = 0;
                    float lpsize = LP_SHOTPIC_SIZE;
                    for (int i = 1; i <= 10; i++)
                    {
                        Pen pen;
                        // Rings 1 to 7 use the dark pen and 8 to 10 the light pen; unscaled they
                        // run from 1555 at 0 to 115 at 720.
                        if (i < 8)
                        {
                            pen = pens.DARK_DIGIT;
                        }
                        else
                        {
                            pen = pens.LIGHT_DIGIT;
                        }
                        g.DrawEllipse(pen, BEGIN_X + lpposition, BEGIN_Y + lpposition, lpsize, lpsize);
                        lpposition = lpposition + LP_POS_STEP;
                        lpsize = lpsize + LP_SIZE_STEP;
                    }
                    // painting the magnified 10er spot
                    g.DrawEllipse(pens.LIGHT_DIGIT, BEGIN_X + LP_POS_POINT10, BEGIN_Y + LP_POS_POINT10, LP_SIZE_POINT10, LP_SIZE_POINT10);
                    // painting the bar (left to right)
                    for (int i = 0; i < 8; i++)
                    {
                        Brush brush;
                        // Digits 1 to 6 are dark and 7 to 8 light, matching the ring split above.
                        if (i < 6)
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        else
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        g.DrawString((i + 1).ToString(), font, brush, BEGIN_X + LP_FONT_START_X_F + i * LP_FONT_STEP, BEGIN_Y + LP_STR_Y_HORIZONTAL);
                    }
                    // painting the bar (right to left)
                    int numBot = 8;
                    int offsetBot = 0;
                    while (numBot > 0)
                    {
                        Brush brush;
                        // Mirror of the left side: 7 and 8 light, 1 to 6 dark.
                        if (numBot > 6)
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        else
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        g.DrawString(numBot.ToString(), font, brush, BEGIN_X + LP_FONT_START_X_B + offsetBot * LP_FONT_STEP, BEGIN_Y + LP_STR_Y_HORIZONTAL);
                        numBot--;
                        offsetBot++;
                    }
                    // painting the left vertical bar (top to bottom)
                    for (int i = 0; i < 8; i++)
                    {
                        Brush brush;
                        if (i < 6)
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        else
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        g.DrawString((i + 1).ToString(), font, brush, BEGIN_X + LP_STR_X_VERTICAL, BEGIN_Y + LP_FONT_START_Y_F + i * LP_FONT_STEP);
                    }
                    // painting the left vertical bar (bottom to top)
                    int numRight = 8;
                    int offsetRight = 0;
                    while (numRight > 0)
                    {
                        Brush brush;
                        if (numRight > 6)
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        else
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        // The pictures-of-350-or-less nudge of 5 is applied first; the draw call
                        // below then adds a further fixed 10 for all LP sizes.
                        float fontstartYB = LP_FONT_START_Y_B + offsetRight * LP_FONT_STEP;
                        if (shotpicsize <= 350)
                        {
                            fontstartYB = fontstartYB + 5;
                        }
                        // The extra 10 is in drawing pixels and is not scaled by faktor, so it
                        // stays 10 pixels at every picture size.
                        g.DrawString(numRight.ToString(), font, brush, BEGIN_X + LP_STR_X_VERTICAL, BEGIN_Y + fontstartYB + 10);
                        numRight--;
                        offsetRight++;
                    }

                    foreach (XShot shot in _shots)
                    {
                        if (shot.Value != 0.0m)
                        {
                            Point p = shot.Point;
                            // Same mapping as KK50 with the LP centre 777 and radius 23. Unscaled,
                            // p = (100, 50) gives x = 777 + 80 - 23 = 834 and y = 777 - 40 - 23 =
                            // 714.
                            int faktoredXPosition = (int)((LP_SHOTPIC_MIDDLE + shot.Point.X / 1.25 - LP_SHOT_RADIUS) * faktor);
                            int faktoredYPosition = (int)((LP_SHOTPIC_MIDDLE - shot.Point.Y / 1.25 - LP_SHOT_RADIUS) * faktor);
                            int faktoredSize = (int)(2 * LP_SHOT_RADIUS * faktor);

                            Brush shotbrush;
                            if (shot.Value >= LP_BEST_SHOT_VALUE)
                            {
                                shotbrush = brushes.BEST_SHOT;
                            }
                            else
                            {
                                shotbrush = brushes.SHOT;
                            }
                            g.DrawEllipse(pens.ROUND, new Rectangle(new Point(BEGIN_X + faktoredXPosition, BEGIN_Y + faktoredYPosition), new Size(faktoredSize, faktoredSize)));
                            g.FillEllipse(shotbrush, new Rectangle(new Point(BEGIN_X + faktoredXPosition, BEGIN_Y + faktoredYPosition), new Size(faktoredSize, faktoredSize)));
                        }
                    }
                    break;
                }
                // Nine-digit bars and no 10er marker. The shot offsets are divided by 2.2 instead
                // of 1.25.
                case MachineConfig.CardType.ZS:
                {
                    g.FillRectangle(Brushes.White, new Rectangle(new Point(BEGIN_X, BEGIN_Y), new Size(Width + DIGIT_BAR, Height + DIGIT_BAR)));
                    // painting the middle circle
                    g.FillEllipse(brushes.MIDDLE_CIRCLE, BEGIN_X + ZS_FILLED_POSITION, BEGIN_Y + ZS_FILLED_POSITION, ZS_FILLED_SIZE, ZS_FILLED_SIZE);
                    // painting the shot pic
                    float zsposition = 0;
                    float zssize = ZS_SHOTPIC_SIZE;
                    for (int i = 1; i <= 10; i++)
                    {
                        Pen pen;
                        // Rings 1 to 6 use the dark pen and 7 to 10 the light pen. Unscaled they
                        // run from 855 at 0 to 45 at 405.
                        if (i < 7)
                        {
                            pen = pens.DARK_DIGIT;
                        }
                        else
                        {
                            pen = pens.LIGHT_DIGIT;
                        }
                        g.DrawEllipse(pen, BEGIN_X + zsposition, BEGIN_Y + zsposition, zssize, zssize);
                        zsposition = zsposition + ZS_POS_STEP;
                        zssize = zssize + ZS_SIZE_STEP;
                    }
                    // painting the bar (left to right)
                    for (int i = 0; i < 9; i++)
                    {
                        Brush brush;
                        // Nine digits, 1 to 5 dark and 6 to 9 light. Unscaled, digit 1 sits at x =
                        // 13 and digit 9 at x = 13 + 8 × 45 = 373.
                        if (i < 5)
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        else
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        g.DrawString((i + 1).ToString(), font, brush, BEGIN_X + ZS_FONT_START_X_F + i * ZS_FONT_STEP, BEGIN_Y + ZS_STR_Y_HORIZONTAL);
                    }
                    // painting the bar (right to left)
                    int numBot = 9;
                    // Unscaled, digit 9 sits at x = 464 and digit 1 at x = 464 + 8 × 45 = 824.
                    int offsetBot = 0;
                    while (numBot > 0)
                    {
                        Brush brush;
                        if (numBot > 5)
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        else
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        g.DrawString(numBot.ToString(), font, brush, BEGIN_X + ZS_FONT_START_X_B + offsetBot * ZS_FONT_STEP, BEGIN_Y + ZS_STR_Y_HORIZONTAL);
                        numBot--;
                        offsetBot++;
                    }
                    // painting the left vertical bar (top to bottom)
                    for (int i = 0; i < 9; i++)
                    {
                        Brush brush;
                        if (i < 5)
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        else
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        g.DrawString((i + 1).ToString(), font, brush, BEGIN_X + ZS_STR_X_VERTICAL, BEGIN_Y + ZS_FONT_START_Y_F + i * ZS_FONT_STEP);
                    }
                    // painting the left vertical bar (bottom to top)
                    int numRight = 9;
                    int offsetRight = 0;
                    while (numRight > 0)
                    {
                        Brush brush;
                        if (numRight > 5)
                        {
                            brush = brushes.LIGHT_DIGIT;
                        }
                        else
                        {
                            brush = brushes.DARK_DIGIT;
                        }
                        // Starts at 445 unscaled, with the same 5-pixel nudge for small pictures.
                        // The draw call adds a further fixed 10 pixels, as in LP.
                        float fontstartYB = ZS_FONT_START_Y_B + offsetRight * ZS_FONT_STEP;
                        if (shotpicsize <= 350)
                        {
                            fontstartYB = fontstartYB + 5;
                        }
                        g.DrawString(numRight.ToString(), font, brush, BEGIN_X + ZS_STR_X_VERTICAL, BEGIN_Y + fontstartYB + 10);

                        numRight--;
                        offsetRight++;
                    }

                    foreach (XShot shot in _shots)
                    {
                        if (shot.Value != 0.0m)
                        {
                            Point p = shot.Point;
                            // Unscaled, p.X = 110 becomes 110 / 2.2 = 50, so x = 428 + 50 - 22 =
                            // 456; positive Y moves up as in KK50 and LP.
                            int faktoredXPosition = (int)((ZS_SHOTPIC_MIDDLE + shot.Point.X / 2.2 - ZS_SHOT_RADIUS) * faktor);
                            int faktoredYPosition = (int)((ZS_SHOTPIC_MIDDLE - shot.Point.Y / 2.2 - ZS_SHOT_RADIUS) * faktor);
                            int faktoredSize = (int)(2 * ZS_SHOT_RADIUS * faktor);
                            Brush shotbrush;
                            if (shot.Value >= ZS_BEST_SHOT_VALUE)
                            {
                                shotbrush = brushes.BEST_SHOT;
                            }
                            else
                            {
                                shotbrush = brushes.SHOT;
                            }
                            g.DrawEllipse(pens.ROUND, new Rectangle(new Point(BEGIN_X + faktoredXPosition, BEGIN_Y + faktoredYPosition), new Size(faktoredSize, faktoredSize)));
                            g.FillEllipse(shotbrush, new Rectangle(new Point(BEGIN_X + faktoredXPosition, BEGIN_Y + faktoredYPosition), new Size(faktoredSize, faktoredSize)));
                        }
                    }
                    break;
                }
            }  // SELECT case
        }
        #endregion "Zeichenfunktionen"

        #region "Brushes"
        /// <summary>
        /// Colour roles used by DrawShotPic. Each subclass returns one fixed brush per role, so
        /// screen and print differ only in colour.
        /// </summary>
        internal abstract class BRUSHES
        {
            public abstract Brush DARK_DIGIT         { get; }
            public abstract Brush LIGHT_DIGIT        { get; }
            public abstract Brush MIDDLE_CIRCLE      { get; }
            public abstract Brush SHOT               { get; }
            public abstract Brush BEST_SHOT          { get; }
            public abstract Brush SHOT_FONT          { get; }
        }

        /// <summary>
        /// Screen colours: black dark digits and centre, light grey light digits, yellow shots and
        /// red shots of 10 or more. The properties return the shared System.Drawing brushes, which
        /// must not be disposed.
        /// </summary>
        internal class GUI_BRUSHES : BRUSHES
        {
            override public Brush DARK_DIGIT { get { return Brushes.Black; } }
            override public Brush LIGHT_DIGIT { get { return Brushes.LightGray; } }
            override public Brush MIDDLE_CIRCLE { get { return Brushes.Black; } }
            override public Brush SHOT { get { return Brushes.Yellow; } }
            override public Brush BEST_SHOT { get { return Brushes.Red; } }
            override public Brush SHOT_FONT { get { return Brushes.Black; } }
        }

        /// <summary>
        /// Print colours: dark grey for dark digits and the filled centre, and white for light
        /// digits, the same colour as the background rectangle. Shots stay yellow and red.
        /// </summary>
        internal class PRINT_BRUSHES : BRUSHES
        {
            override public Brush DARK_DIGIT { get { return Brushes.DarkGray; } }
            override public Brush LIGHT_DIGIT { get { return Brushes.White; } }
            override public Brush MIDDLE_CIRCLE { get { return Brushes.DarkGray; } }
            override public Brush SHOT { get { return Brushes.Yellow; } }
            override public Brush BEST_SHOT { get { return Brushes.Red; } }
            override public Brush SHOT_FONT { get { return Brushes.Black; } }
        }
        #endregion "Brushes"

        #region "Pens"
        /// <summary>
        /// Pen roles for rings, 10er outlines and shot outlines, chosen with the matching brush
        /// set.
        /// </summary>
        internal abstract class PENS
        {
            public abstract Pen DARK_DIGIT { get; }
            public abstract Pen LIGHT_DIGIT { get; }
            public abstract Pen ROUND { get; }
        }

        /// <summary>
        /// Screen pens: black for dark rings and shot outlines, light grey for rings on the filled
        /// centre and for the 10er outline.
        /// </summary>
        internal class GUI_PENS : PENS
        {
            override public Pen DARK_DIGIT { get { return Pens.Black; } }
            override public Pen LIGHT_DIGIT { get { return Pens.LightGray; } }
            override public Pen ROUND { get { return Pens.Black; } }
        }

        /// <summary>
        /// Print pens differ from the screen set only in the light role, which becomes white to
        /// contrast with the dark grey centre.
        /// </summary>
        internal class PRINT_PENS : PENS
        {
            override public Pen DARK_DIGIT { get { return Pens.Black; } }
            override public Pen LIGHT_DIGIT { get { return Pens.White; } }
            override public Pen ROUND { get { return Pens.Black; } }
        }
        #endregion "Pens"


        #region IDisposable Support

        /// <summary>
        /// Holds components for disposal. It is only assigned by InitializeComponent, and Dispose
        /// checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the component container only on explicit disposal and when it exists, then lets
        /// the base control free its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion " IDisposable Support "

        // NOTE: The following procedure is required by the Windows Form Designer.
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
} // namespace de.allalia.Libraries.MachineCom.data
