/*
 * Draws a target with ring lines, numbered digit bars and shot markers as a Windows Forms control,
 * in one of three layouts picked by the type number given to the constructor. The constructor
 * scales the chosen layout's reference measures by the ratio of the requested picture size to that
 * layout's fixed reference size, then sizes the control and label font to match. Callers feed
 * shots through Add and reset them with Clear, and both force an immediate repaint. OnPaint
 * redraws the whole target on every paint in a fixed order: background, filled centre, rings,
 * labels, and the shots last so they sit on top. It draws only for types 1 to 3.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using de.allalia.Libraries.MachineCom.data;

namespace de.allalia.Libraries.MachineCom
{
	/// <summary>
	/// shows shots of a competition
	/// </summary>
	public class ShotPic_old : System.Windows.Forms.Control{
		
		// types for LG ,KK and LP
		private readonly int type;
		/// <summary>
		/// Type codes compared against the constructor's type argument; OnPaint switches on the
		/// same values written as the literals 1, 2 and 3, so the two must stay in step.
		/// </summary>
		const int LG =1;
		const int KK =2;
		const int LP =3;
		
		/// <summary>
		/// Extra width in pixels added to the control beside the picture; the constructor sets
		/// Width to picsize + 1 + DIGIT_BAR, so picsize 450 gives 506.
		/// </summary>
		public const int DIGIT_BAR = 55; // width of number bar (middle file of target) 
			
		/// <summary>
		/// Reference size the type 1 measures below are written for; the constructor divides the
		/// requested picture size by it to get faktor, so picsize 225 gives 0.5.
		/// </summary>
		private const int ORIGINAL_SIZE = 450;		// always same  
		/// <summary>
		/// Reference sizes for types 2 and 3, used the same way; KK_SHOTPIC_SIZE and
		/// LP_SHOTPIC_SIZE start at these values, so after scaling the outer ring's diameter equals
		/// picsize.
		/// </summary>
		private const int KK_ORIGINAL_SIZE = 1544;	// always same  
		private const int LP_ORIGINAL_SIZE = 1555;	// always same  

		// ******************* DIN A4 LG *************************************
		// variable: this Values and fonts will cahnge, depending on picture size
		
		private readonly int BEGIN_X;
		/// <summary>
		/// BEGIN_X and BEGIN_Y are added to every drawn coordinate as the target's top left corner;
		/// being readonly and not set in the constructor, they stay at 0.
		/// </summary>
		private readonly int BEGIN_Y;
		
		/// <summary>
		/// Label font for the digit bars; starts as a default Label's font and is replaced in the
		/// constructor by a font of the same name at the scaled size.
		/// </summary>
		private readonly System.Drawing.Font font = new Label().Font;
		/// <summary>
		/// Type 1 measures in pixels at the 450 reference size; the constructor multiplies each
		/// field it touches by faktor and truncates to int. SHOTPIC_MIDDLE, SHOT_RADIUS and
		/// BEST_SHOT_VALUE are left alone, and OnPaint applies faktor to the shot position instead.
		/// </summary>
		private readonly int SHOTPIC_SIZE = 450;			// size of shot pic
		/// <summary>
		/// Requested picture size kept unscaled; OnPaint nudges the lower vertical labels down 5
		/// pixels when it is 350 or less.
		/// </summary>
		private readonly int shotpicsize;					// size given as parameter at creation time
		private readonly int FONT_SIZE = 11;				// size of digit bar
		private readonly int FILLED_POSITION = 75;			// position of filled circle
		private readonly int FILLED_SIZE = 300;				// size of filled circle
		/// <summary>
		/// Rings are drawn from the outer edge inward: each one moves its top left corner in by
		/// POS_STEP and shrinks its diameter by the negative SIZE_STEP, twice POS_STEP, so the
		/// rings share a centre; at scale 1 the diameters run 450, 400, 350 and so on.
		/// </summary>
		private readonly int POS_STEP = 25;
		private readonly int SIZE_STEP = -50;
		/// <summary>
		/// Small light gray disc drawn near the centre; at scale 1 it spans 221 to 225 in both
		/// axes.
		/// </summary>
		private readonly int SIZE_POINT10 = 4;
		private readonly int POS_POINT10 = 221;
		private readonly int STR_Y_HORIZONTAL = 216;		// test of FONT_START_Y for upper and lower digit bar ( only LG )
		private readonly int STR_X_VERTICAL = 218;			// test of FONT_START_X for left and right digit bar ( only LG )
		private readonly int FONT_STEP = 25;
		/// <summary>
		/// Start of the left or top label run (F) and of the right or bottom run (B); labels then
		/// step by FONT_STEP, so at scale 1 labels 1 to 8 sit at x 7, 32, up to 182 and labels 8 to
		/// 1 at x 257, 282, up to 432.
		/// </summary>
		private readonly int FONT_START_X_F = 7;
		private readonly int FONT_START_Y_F = 3;
		private readonly int FONT_START_X_B = 257;			// test of FONT_START_X for upper and lower digit bar
		private readonly int FONT_START_Y_B = 253;			// test of FONT_START_Y for left and right digit bar
		/// <summary>
		/// Target centre at the 450 reference size; OnPaint adds the shot offset to it before
		/// scaling the sum by faktor.
		/// </summary>
		private readonly int SHOTPIC_MIDDLE = 225;
		private readonly int SHOT_RADIUS = 20;
		private readonly float SHOT_FONT_SIZE = 26;
		/// <summary>
		/// Shots with a Value at or above this are filled with the BEST_SHOT brush, lower ones with
		/// SHOT.
		/// </summary>
		private readonly int BEST_SHOT_VALUE = 10;			// shot value needed for mark shot with red
		

		private readonly int SHOT_FONT_START = 5;			// distance hor onward for second digit from first 
		private readonly int SHOT_FONT_DISTANCE = 39; 		// distance vert for second digit from first

		// ******************* DIN A4 KK *************************************
		// variable: this Values will cahnge, depending on picture size

		private readonly float KK_SHOTPIC_SIZE = KK_ORIGINAL_SIZE ;		// size of shot pic
		
		/// <summary>
		/// Type 2 measures at the 1544 reference size, held as float so scaling keeps fractions and
		/// OnPaint can use the float overloads of the drawing calls.
		/// </summary>
		private readonly float KK_FONT_SIZE = 40;						// size of digit bar
		private readonly float KK_FILLED_POSITION = 215;					// position of filled circle

		private readonly float KK_FILLED_SIZE = 1110;						// size of filled circle
		private readonly float KK_POS_STEP = 80;
		private readonly float KK_SIZE_STEP			= -160;
		private readonly float KK_SIZE_POINT10 = 50 ;
		private readonly float KK_POS_POINT10 = 745 ;
		private readonly float KK_STR_Y_HORIZONTAL = 730;
		private readonly float KK_STR_X_VERTICAL = 750;
		private readonly float KK_FONT_STEP = 80;
		private	readonly float KK_FONT_START_X_F = 15;
		private	readonly float KK_FONT_START_Y_F = 10;
		private	readonly float KK_FONT_START_X_B = 920;
		private	readonly float KK_FONT_START_Y_B = 890;
		/// <summary>
		/// These two are const and so never scaled in the constructor; OnPaint multiplies the
		/// computed shot position and diameter by faktor instead.
		/// </summary>
		private const float KK_SHOTPIC_MIDDLE = 777;
		private const float KK_SHOT_RADIUS = 45;
		private readonly float KK_SHOT_FONT_SIZE = 105;
		private const int	KK_BEST_SHOT_VALUE = 10;				// shot value neede for mark shot with red
		
		private float KK_SHOT_FONT_START =35;						// distance hor onward for second digit from first 
		private float KK_SHOT_FONT_DISTANCE = 125;					// distance vert for second digit from first

		
		// ******************* DIN A4 LP ************************************
		
		private readonly float LP_SHOTPIC_SIZE = LP_ORIGINAL_SIZE;
		
		/// <summary>
		/// Type 3 measures at the 1555 reference size, scaled in the constructor like the type 2
		/// set.
		/// </summary>
		private readonly float LP_FONT_SIZE = 40; // size of digit bar

		private readonly float LP_FILLED_POSITION = 482; // position of filled circle
		private readonly float LP_FILLED_SIZE = 590; // size of filled circle
		private readonly float LP_POS_STEP = 80;
		private readonly float LP_SIZE_STEP = -160;
		private readonly float LP_SIZE_POINT10 = 60 ;
		private readonly float LP_POS_POINT10 = 745 ;
		private readonly float LP_STR_Y_HORIZONTAL = 730;
		private readonly float LP_STR_X_VERTICAL = 750;
		private readonly float LP_FONT_STEP = 80;
		private readonly float LP_FONT_START_X_F = 15;
		private readonly float LP_FONT_START_Y_F = 10;
		private readonly float LP_FONT_START_X_B = 920;
		private readonly float LP_FONT_START_Y_B = 890;
		private const float LP_SHOTPIC_MIDDLE = 777;
		/// <summary>
		/// Marker radius for type 3 at reference size, smaller than the 45 of type 2, giving a 46
		/// pixel marker at scale 1.
		/// </summary>
		private const float LP_SHOT_RADIUS = 23;
		private readonly float LP_SHOT_FONT_SIZE = 105;
		private const int LP_BEST_SHOT_VALUE = 10;   // shot value neede for mark shot with red

		private float LP_SHOT_FONT_START = 35;				 // distance hor onward for second digit from first 
		private float LP_SHOT_FONT_DISTANCE = 125; 			// distance vert for second digit from first
			
		
		
		/// <summary>
		/// Ratio of requested picture size to the type's reference size, set once in the
		/// constructor and used again in OnPaint for the shot markers; for a type other than 1, 2
		/// or 3 it stays 1.
		/// </summary>
		private readonly double faktor = 1;
		
		/// <summary>
		/// Container for designer components, created by InitializeComponent and released in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
     	
		#region GUI Variables
		
		/// <summary>
		/// Colours used by OnPaint. The fields are static and writable, so assigning one changes
		/// every instance; they point at the shared stock brushes of System.Drawing, which must not
		/// be disposed.
		/// </summary>
		internal class GUI_BRUSHES
		{
			
			public static Brush  DARK_DIGIT =  Brushes.Black;
			public static Brush  LIGHT_DIGIT =  Brushes.LightGray;
			public static Brush  MIDDLE_CIRCLE =  Brushes.Black;
			public static Brush  SHOT =  Brushes.Yellow;
			public static Brush  BEST_SHOT = Brushes.Red;
			public static Brush  SHOT_FONT = Brushes.Black;
			
		}
		
		/// <summary>
		/// Pens for ring outlines and for the black border around each shot marker, shared across
		/// instances the same way as GUI_BRUSHES.
		/// </summary>
		internal class GUI_PENS
		{
			public static Pen  DARK_DIGIT =  Pens.Black;
			public static Pen  LIGHT_DIGIT =  Pens.LightGray;
			public static Pen  ROUND = Pens.Black;
		}
		
		// reuse all in print
		internal class PRINT_BRUSHES
		{
			
			public static Brush  DARK_DIGIT =  Brushes.Black;
			public static Brush  LIGHT_DIGIT =  Brushes.LightGray;
			public static Brush  MIDDLE_CIRCLE =  Brushes.Black;
			public static Brush  SHOT =  Brushes.Yellow;
			public static Brush  BEST_SHOT = Brushes.Red;
			public static Brush  SHOT_FONT = Brushes.Black;
			
		}
		
		internal class PRINT_PENS
		{
			public static Pen  DARK_DIGIT =  Pens.Black;
			public static Pen  LIGHT_DIGIT =  Pens.LightGray;
			public static Pen  ROUND = Pens.Black;
		}
		
		#endregion		
		
		
		/// <summary>
		/// Shots in the order added; OnPaint draws them in this order, so later markers cover
		/// earlier ones where they overlap. Only Add inserts, so every element is a Shot_old, as
		/// the cast in the paint loops requires.
		/// </summary>
		private System.Collections.ArrayList _shots = new ArrayList();
		
		/// <summary>
		/// Appends a shot and repaints at once, so adding many shots in a row repaints once per
		/// shot.
		/// </summary>
		public void Add(Shot_old shot)
		{
			_shots.Add(shot);
			this.Refresh();
		}
		
		/// <summary>
		/// Stores type and picsize, then scales only the measure set of the chosen type; the sets
		/// of the other types keep their reference values. For type 1 with picsize 225: faktor 0.5,
		/// FILLED_POSITION 75 becomes 37, POS_STEP 25 becomes 12, SIZE_STEP -50 becomes -25,
		/// FONT_SIZE 11 becomes 5, Width 225 + 1 + 55 = 281 and Height 226.
		/// </summary>
		public ShotPic_old( int type, int picsize )
		{
			
			this.type = type;
			
			this.shotpicsize = picsize;
				
			switch (type) {
				case LG:
					// The cast to double keeps the fraction; integer division here would give 0
					// for any picsize below 450.
					faktor= (double)picsize/ORIGINAL_SIZE ;
					
					// The int cast truncates toward zero, so fractions are lost: at faktor 0.5
					// SIZE_POINT10 4 becomes 2 and POS_STEP 25 becomes 12.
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
					this.FONT_START_Y_B = (int)(this.FONT_START_Y_B  * faktor);
					this.SHOT_FONT_SIZE = (float)(this.SHOT_FONT_SIZE * faktor);
					this.SHOT_FONT_START = (int)(this.SHOT_FONT_START * faktor);
					this.SHOT_FONT_DISTANCE = (int)(this.SHOT_FONT_DISTANCE * faktor);

					// One pixel more than picsize in each direction, because an outline drawn from
					// 0 with diameter picsize reaches pixel picsize; DIGIT_BAR is added to the
					// width only.
					this.Width = picsize + 1 +DIGIT_BAR;
					this.Height = picsize + 1;
					
					// A Font of size zero or less throws, so a size that truncates to 0 falls back
					// to 1; for type 1 that happens below picsize 41, for example 11 * 40 / 450 =
					// 0.98 becomes 0.
					if (FONT_SIZE > 0)
						font = new Font(font.Name, FONT_SIZE);
					else
						font = new Font(font.Name, 1);
					break;
					
				case KK:
					// Same steps as type 1 but in float, so nothing is truncated; picsize 772
					// gives faktor 0.5 and KK_FILLED_POSITION 107.5.
					faktor = (double)picsize/KK_ORIGINAL_SIZE ;
					
					KK_SHOTPIC_SIZE = (float)(KK_SHOTPIC_SIZE * faktor) ;
					KK_FONT_SIZE = (float)(KK_FONT_SIZE * faktor) ;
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
					KK_SHOT_FONT_SIZE = (float)(KK_SHOT_FONT_SIZE  * faktor);
					KK_SHOT_FONT_START = (float)(KK_SHOT_FONT_START  * faktor);
					KK_SHOT_FONT_DISTANCE = (float)(KK_SHOT_FONT_DISTANCE * faktor);

					this.Width = picsize + 1 +DIGIT_BAR;
					this.Height = picsize + 1;

					if (KK_FONT_SIZE > 0)
						font = new Font(font.Name, KK_FONT_SIZE);
					else
						font = new Font(font.Name, 1);
					break;
				
				// Any other type value: faktor was never set and is still 1, so these
				// multiplications leave the type 1 measures at their reference values, while Width
				// and Height still follow picsize.
				default:  // original case LG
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
					this.FONT_START_Y_B = (int)(this.FONT_START_Y_B  * faktor);
					this.SHOT_FONT_SIZE = (float)(this.SHOT_FONT_SIZE * faktor);
					this.SHOT_FONT_START = (int)(this.SHOT_FONT_START * faktor);
					this.SHOT_FONT_DISTANCE = (int)(this.SHOT_FONT_DISTANCE * faktor);

					this.Width = picsize + 1 +DIGIT_BAR;
					this.Height = picsize + 1;
					
					if (FONT_SIZE > 0)
						font = new Font(font.Name, FONT_SIZE);
					else
						font = new Font(font.Name, 1);
					break;
				case LP:
					faktor = (double)picsize/LP_ORIGINAL_SIZE ;
					
					LP_SHOTPIC_SIZE = (float)(LP_SHOTPIC_SIZE * faktor) ;
					LP_FONT_SIZE = (float)(LP_FONT_SIZE * faktor) ;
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
					LP_SHOT_FONT_SIZE = (float)(LP_SHOT_FONT_SIZE  * faktor);
					LP_SHOT_FONT_START = (float)(LP_SHOT_FONT_START  * faktor);
					LP_SHOT_FONT_DISTANCE = (float)(LP_SHOT_FONT_DISTANCE * faktor);

					this.Width = picsize + 1 +DIGIT_BAR;
					this.Height = picsize + 1;

					if (LP_FONT_SIZE > 0)
						font = new Font(font.Name, LP_FONT_SIZE);
					else
						font = new Font(font.Name, 1);
					break;
			}
			
		}
		

		/// <summary>
		/// Measures text with a Graphics created from this control and truncates the width to whole
		/// pixels, so a 12.8 pixel string reports 12.
		/// </summary>
		public int GetStringWidth(string _value, Font _font)
		{
			return (int)this.CreateGraphics().MeasureString(_value, _font).Width; 
		}
		
		/// <summary>
		/// Replaces the list rather than emptying it, then repaints so the target shows no shots.
		/// </summary>
		public void Clear()
		{
			_shots = new ArrayList();
			this.Refresh();
		}

		
		/// <summary>
		/// Nothing is cached between paints. Each branch layers background, filled centre disc,
		/// ring outlines, centre mark, the four label runs and finally the shots, so markers always
		/// lie over rings and labels.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Graphics g = e.Graphics;
			
			switch (type) {
				case 1:
					// White background from the top left corner, sized Width + DIGIT_BAR by Height
					// + DIGIT_BAR, which reaches past the control's edges; drawing there is
					// clipped.
					g.FillRectangle(Brushes.White, new System.Drawing.Rectangle(new Point(BEGIN_X, BEGIN_Y), new Size(this.Width+DIGIT_BAR, this.Height+DIGIT_BAR)));
					
					// Black disc whose edge sits where the fourth ring would be: at scale 1 the
					// fourth step has pos 75 and size 300, the same as FILLED_POSITION and
					// FILLED_SIZE.
					g.FillEllipse(GUI_BRUSHES.MIDDLE_CIRCLE, new Rectangle(new Point(
						BEGIN_X+FILLED_POSITION, 
						BEGIN_Y+FILLED_POSITION), 
						new Size(FILLED_SIZE, FILLED_SIZE)));
					
					int pos= 0;
					int size = SHOTPIC_SIZE;
					// Steps 1 to 9 with step 4 left out draw eight rings; at scale 1 step i has
					// its corner at 25 * (i - 1) and diameter 450 - 50 * (i - 1), ending at pos
					// 200 and size 50. Steps 1 to 3 lie on white and use the dark pen, steps 5 to
					// 9 lie on the black disc and use the light pen.
					for (int i = 1; i < 10; i++)
					{
						// The black disc's edge stands in for this ring, but pos and size must
						// still advance so later rings keep their places.
						if (i == 4) {
							pos += POS_STEP;
							size += SIZE_STEP;			
							continue;
						}
						Pen p ;
			      		if (i <4)
			      			p = GUI_PENS.DARK_DIGIT;
			      		else 
			      			p= GUI_PENS.LIGHT_DIGIT;

			      		g.DrawEllipse(p,
							new Rectangle(new Point(BEGIN_X+pos, BEGIN_Y+pos), new Size(size, size)));

			      		pos += POS_STEP;
						size += SIZE_STEP;			
					}
					
					g.FillEllipse(System.Drawing.Brushes.LightGray, 
						new Rectangle(new Point(BEGIN_X+POS_POINT10, BEGIN_Y+POS_POINT10),
						new Size(SIZE_POINT10, SIZE_POINT10)));

					// print Strings left and right
					for (int i = 0; i< 8; i++) {
						Brush b;				
						if (i<3) {
							b = GUI_BRUSHES.DARK_DIGIT;						
						} else {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						}
						
						// Left half of the horizontal bar: labels 1 to 8 going right from
						// FONT_START_X_F, the first three dark on white and the rest light over
						// the black disc.
						g.DrawString((i+1).ToString(),font, 
						         	 b, BEGIN_X+FONT_START_X_F+i*FONT_STEP, BEGIN_Y+STR_Y_HORIZONTAL);
					}
					
					// Right half: k counts 8 down to 1 while j counts positions going right from
					// FONT_START_X_B, so the numbers mirror the left half and 1 ends at the right
					// edge; labels above 3 are light.
					int k = 8;
					int j = 0;
					
					while (k > 0) {
						Brush b;
						if (k> 3 ) {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						} else {
							b = GUI_BRUSHES.DARK_DIGIT;						
						}
						g.DrawString(k.ToString(), font, b, BEGIN_X+FONT_START_X_B+j*FONT_STEP, BEGIN_Y+STR_Y_HORIZONTAL);
						k--;
						j++;
					}
				
					// print Strings upper and lower
					for (int i = 0; i< 8; i++) {
						Brush b;				
						if (i<3) {
							b = GUI_BRUSHES.DARK_DIGIT;						
						} else {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						}
						
						// Top half of the vertical bar, same colours as the left half, stepping
						// down from FONT_START_Y_F at the fixed x STR_X_VERTICAL.
						g.DrawString((i+1).ToString(),font,
						         	 b, BEGIN_X+STR_X_VERTICAL, BEGIN_Y+FONT_START_Y_F+i*FONT_STEP);
					}
					
					int m = 8;
					int n = 0;
					
					while (m > 0) {
						Brush b;
						if (m> 3 ) {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						} else {
							b = GUI_BRUSHES.DARK_DIGIT;						
						}
						int ypos = FONT_START_Y_B+(n)*FONT_STEP;
						// For pictures of 350 or less the lower labels shift 5 pixels down,
						// unscaled; at picsize 300 label 8 sits at FONT_START_Y_B + 5.
						if (shotpicsize <= 350) {
							ypos += 5;
						}	
						
						g.DrawString(m.ToString(), font, b,
						         BEGIN_X+STR_X_VERTICAL, BEGIN_Y+ypos);
						m--;
						n++;
					}

					// place shots at last
					foreach (Shot_old s in _shots)
					{
						// A Value of 0 counts as a miss and gets no marker.
						if (s.Value == 0) {
							continue; // do not print misses
						}
						
						Point p = s.Point;
						// p.X / 4 is integer division and truncates toward zero, so -21 gives -5.
						// The offset is added to the reference centre, the radius subtracted to
						// get the marker's corner, and the sum scaled. With faktor 0.5 and p =
						// (40, -20): x = (225 + 10 - 20) * 0.5 = 107, y = (225 - 5 - 20) * 0.5 =
						// 100, diameter 20. Positive Y moves the marker down.
						int x = (int)((SHOTPIC_MIDDLE+p.X/4-SHOT_RADIUS)*faktor);
						int y = (int)((SHOTPIC_MIDDLE+p.Y/4-SHOT_RADIUS)*faktor);
						int rd = (int)(2*SHOT_RADIUS*faktor);
						
						Brush brush;
				      
						if (s.Value >= BEST_SHOT_VALUE) {
							brush = GUI_BRUSHES.BEST_SHOT;						
						} else {
							brush = GUI_BRUSHES.SHOT;						
						}
				      
						g.DrawEllipse(GUI_PENS.ROUND,
						              new Rectangle(new Point(BEGIN_X+x, BEGIN_Y+y), new Size(rd, rd)));
						g.FillEllipse(brush,
						              new Rectangle(new Point(BEGIN_X+x, BEGIN_Y+y), new Size(rd, rd)));
					}
					break;
				
				// Type 2 layers the same way with the float drawing overloads, but draws all ten
				// rings, only outlines the centre mark and flips the shot's Y axis.
				case 2:
					
					g.FillRectangle(Brushes.White, new System.Drawing.Rectangle(new Point(BEGIN_X, BEGIN_Y), new Size(this.Width+DIGIT_BAR, this.Height+DIGIT_BAR)));
					
					g.FillEllipse(GUI_BRUSHES.MIDDLE_CIRCLE, BEGIN_X+KK_FILLED_POSITION, 
					         BEGIN_Y+KK_FILLED_POSITION, KK_FILLED_SIZE, KK_FILLED_SIZE);
				
					float posdkk = 0;
					float sizedkk = KK_SHOTPIC_SIZE;
					// All ten steps are drawn: at scale 1 diameters run 1544, 1384 and on down to
					// 104 at pos 720; the first three use the dark pen.
					for (int i = 1; i <= 10; i++)
					{
						Pen p;
						if (i < 4 )
							p = GUI_PENS.DARK_DIGIT;
						else
							p = GUI_PENS.LIGHT_DIGIT;

						g.DrawEllipse(p,BEGIN_X+posdkk, BEGIN_Y+posdkk, sizedkk, sizedkk);
					
						posdkk += KK_POS_STEP;
						sizedkk += KK_SIZE_STEP;			
					}
					
					// The centre mark is only outlined here, in the light pen.
					g.DrawEllipse(GUI_PENS.LIGHT_DIGIT, BEGIN_X+KK_POS_POINT10, BEGIN_Y+KK_POS_POINT10,
					              KK_SIZE_POINT10, KK_SIZE_POINT10);
					
					// print Strings lelt and right
					for (int i = 0; i< 8; i++) {
						Brush b;				
						if (i<3) {
							b = GUI_BRUSHES.DARK_DIGIT;						
						} else {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						}
						
						g.DrawString((i+1).ToString(),font,
						         b, BEGIN_X+KK_FONT_START_X_F+i*KK_FONT_STEP, BEGIN_Y+KK_STR_Y_HORIZONTAL);
					}
					
					int l = 8;
					int z = 0;
					
					while (l > 0) {
						Brush b;
						if (l> 3 ) {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						} else {
							b = GUI_BRUSHES.DARK_DIGIT;						
						}
						g.DrawString(l.ToString(), font, b, 
						             BEGIN_X+KK_FONT_START_X_B+z*KK_FONT_STEP, BEGIN_Y+KK_STR_Y_HORIZONTAL);
						l--;
						z++;
					}
				
					// print Strings upper and lower
					for (int i = 0; i< 8; i++) {
						Brush b;				
						if (i<3) {
							b = GUI_BRUSHES.DARK_DIGIT;						
						} else {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						}
						
						g.DrawString((i+1).ToString(),font,
						         b, BEGIN_X+KK_STR_X_VERTICAL, 
						         BEGIN_Y+KK_FONT_START_Y_F+i*KK_FONT_STEP);
					}
					
					int o = 8;
					int q = 0;
					
					while (o > 0) {
						Brush b;
						if (o > 3 ) {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						} else {
							b = GUI_BRUSHES.DARK_DIGIT;						
						}
						
						// Lower vertical labels; the 5 pixel shift for pictures of 350 or less
						// stays unscaled, as in type 1.
						float ypos = KK_FONT_START_Y_B+(q)*KK_FONT_STEP;
						if (shotpicsize <= 350) {
							ypos += 5;
						}	
						
						g.DrawString(o.ToString(), font, b, 
						             BEGIN_X+KK_STR_X_VERTICAL, BEGIN_Y+ypos);
						o--;
						q++;
					}

					// place shots at last
					foreach (Shot_old s in _shots)
					{
						if (s.Value == 0) {
							continue; // do not print misses
						}
						
						Point p = s.Point;
						// p.X / 10 is integer division before the float sum, and Y is subtracted,
						// so positive Y moves the marker up. With faktor 0.5 and p = (100, 50): x1
						// = (777 + 10 - 45) * 0.5 = 371, y = (777 - 5 - 45) * 0.5 = 363.5,
						// truncated to 363, d = 45.
						int x1 = (int)((KK_SHOTPIC_MIDDLE+p.X/10-KK_SHOT_RADIUS)*faktor);
						int y = (int)((KK_SHOTPIC_MIDDLE-p.Y/10-KK_SHOT_RADIUS)*faktor);
						int d = (int)(2*KK_SHOT_RADIUS*faktor);
						Brush b;
						if (s.Value >= KK_BEST_SHOT_VALUE) {
							b = GUI_BRUSHES.BEST_SHOT;						
						} else {
							b = GUI_BRUSHES.SHOT;						
						}
						g.DrawEllipse(GUI_PENS.ROUND, new Rectangle(new Point(BEGIN_X+x1, BEGIN_Y+y), 
						                                            new Size(d, d)));
						g.FillEllipse(b, new Rectangle(new Point(BEGIN_X+x1, BEGIN_Y+y), new Size(d, d)));
					}
					break;
				// Type 3 matches type 2 except for where dark turns to light, the undivided shot
				// offset and a further 10 pixel drop of the lower labels.
				case 3:
					g.FillRectangle(Brushes.White, new System.Drawing.Rectangle(new Point(BEGIN_X, BEGIN_Y), new Size(this.Width+DIGIT_BAR, this.Height+DIGIT_BAR)));
					
					g.FillEllipse(GUI_BRUSHES.MIDDLE_CIRCLE, BEGIN_X+LP_FILLED_POSITION, 
					         BEGIN_Y+LP_FILLED_POSITION, LP_FILLED_SIZE, LP_FILLED_SIZE);
				
					float posdlp = 0;
					float sizedlp = LP_SHOTPIC_SIZE;
					for (int i = 1; i <= 10; i++)
					{
						Pen p;
						// Rings 1 to 7 take the dark pen and rings 8 to 10 the light one.
						if (i < 8 )
							p = GUI_PENS.DARK_DIGIT;
						else
							p = GUI_PENS.LIGHT_DIGIT;

						g.DrawEllipse(p,BEGIN_X+posdlp, BEGIN_Y+posdlp, sizedlp, sizedlp);
					
						posdlp += LP_POS_STEP;
						sizedlp += LP_SIZE_STEP;			
					}
					
					g.DrawEllipse(GUI_PENS.LIGHT_DIGIT, BEGIN_X+LP_POS_POINT10, BEGIN_Y+LP_POS_POINT10,
					              LP_SIZE_POINT10, LP_SIZE_POINT10);
					
					// print Strings left and right
					for (int i = 0; i< 8; i++) {
						Brush b;				
						// In all four label runs of this type, labels 1 to 6 are dark and 7 and 8
						// light.
						if (i<6) {
							b = GUI_BRUSHES.DARK_DIGIT;						
						} else {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						}
						
						g.DrawString((i+1).ToString(),font,
						         b, BEGIN_X+LP_FONT_START_X_F+i*LP_FONT_STEP, BEGIN_Y+LP_STR_Y_HORIZONTAL);
					}
					
					int lp = 8;
					int zp = 0;
					
					while (lp > 0) {
						Brush b;
						if (lp > 6 ) {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						} else {
							b = GUI_BRUSHES.DARK_DIGIT;						
						}
						g.DrawString(lp.ToString(), font, b, 
						             BEGIN_X+LP_FONT_START_X_B+zp*LP_FONT_STEP, BEGIN_Y+LP_STR_Y_HORIZONTAL);
						lp--;
						zp++;
					}
				
					// print Strings upper and lower
					for (int i = 0; i< 8; i++) {
						Brush b;				
						if (i < 6) {
							b = GUI_BRUSHES.DARK_DIGIT;						
						} else {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						}
						
						g.DrawString((i+1).ToString(),font,
						         b, BEGIN_X+LP_STR_X_VERTICAL, 
						         BEGIN_Y+LP_FONT_START_Y_F+i*LP_FONT_STEP);
					}
					
					int pp = 8;
					int xp = 0;
					
					while (pp > 0) {
						Brush b;
						if (pp > 6 ) {
							b = GUI_BRUSHES.LIGHT_DIGIT;						
						} else {
							b = GUI_BRUSHES.DARK_DIGIT;						
						}
						
						float ypos = LP_FONT_START_Y_B+(xp)*LP_FONT_STEP;
						if (shotpicsize <= 350) {
							ypos += 5;
						}	
						
						// The lower labels get 10 more pixels, unscaled, on top of the
						// small-picture shift.
						g.DrawString(pp.ToString(), font, b, 
						             BEGIN_X+LP_STR_X_VERTICAL, BEGIN_Y+ypos + 10);
						pp--;
						xp++;
					}

					// place shots at last
					foreach (Shot_old s in _shots)
					{
						if (s.Value == 0) {
							continue; // do not print misses
						}
						
						Point p = s.Point;
						// p is added undivided, unlike types 1 and 2, and Y is subtracted. At
						// picsize 1555, faktor 1, p = (30, 40) gives x1 = 777 + 30 - 23 = 784, y =
						// 777 - 40 - 23 = 714 and d = 46.
						int x1 = (int)((LP_SHOTPIC_MIDDLE+p.X-LP_SHOT_RADIUS)*faktor);
						int y = (int)((LP_SHOTPIC_MIDDLE-p.Y-LP_SHOT_RADIUS)*faktor);
						int d = (int)(2*LP_SHOT_RADIUS*faktor);
						Brush b;
						if (s.Value >= LP_BEST_SHOT_VALUE) {
							b = GUI_BRUSHES.BEST_SHOT;						
						} else {
							b = GUI_BRUSHES.SHOT;						
						}
						g.DrawEllipse(GUI_PENS.ROUND, new Rectangle(new Point(BEGIN_X+x1, BEGIN_Y+y), 
						                                            new Size(d, d)));
						g.FillEllipse(b, new Rectangle(new Point(BEGIN_X+x1, BEGIN_Y+y), new Size(d, d)));
					}
					break;
			}
		}

		/// <summary>
		/// Releases the components container only on an explicit dispose, then hands on to the base
		/// control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Creates the container that Dispose releases.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		} // InitializeComponent

	}
}
