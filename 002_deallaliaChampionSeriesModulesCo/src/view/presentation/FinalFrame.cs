/*
 * Two borderless Windows Forms windows for a presentation display. FinalFrame loads a contest's
 * timing settings, row colour and finalist list from the database in Reload, and paints a ranked
 * results table onto its panel. A countdown label counts down from the preparation, trial or shot
 * time chosen through ShowTimer. MessageForm shows a text centred on a given screen and disposes
 * itself once its timer fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Framework.Objects.ShootingData;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.presentation {
    /// <summary>
    /// Full-screen table of a contest's finalists with a countdown label above it. Reload must run
    /// before painting, because it fills lFinalists, the row brush and the timing values that
    /// Panel1_Paint and ShowTimer read.
    /// </summary>
    public class FinalFrame : System.Windows.Forms.Form {

        /// <summary>
        /// Indices passed to ShowTimer; each one also selects the matching entry in
        /// sTimeDescriptors, so the constants and the array order must stay aligned.
        /// </summary>
        public const int PREPERATION_TIMER = 0;
        public const int TRIAL_TIMER = 1;
        public const int SHOT_TIMER = 2;

        private readonly string[] sTimeDescriptors = { "Vorbereitungszeit", "Probeschießen", "Schußzeit" };
        /// <summary>
        /// WinForms timer, so Timer_Tick runs on the UI thread and can update lCounter directly.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Remaining countdown time; only its Hour, Minute, Second and Millisecond fields are read,
        /// and the date part is never used.
        /// </summary>
        private DateTime actualTime;
        /// <summary>
        /// Durations in seconds, loaded per contest by Reload.
        /// </summary>
        private int sec_preperation, sec_trial, sec_shot;
        private int shotCount;

        private Panel panel1;
        private System.ComponentModel.Container components;
        private Graphics g;
        private SolidBrush brush;
        private readonly SolidBrush finalBrush = new SolidBrush(Color.FromArgb(120, Color.Khaki));
        private readonly SolidBrush finalBrush2 = new SolidBrush(Color.FromArgb(120, Color.Gold));
        private readonly Font headerFont = new Font("Arial", 23f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
        private readonly Font listFont = new Font("Arial", 16f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        private readonly Font smallListFont = new Font("Arial", 13f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        private readonly Font smallClubFont = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
        /// <summary>
        /// Left edge used by StartPresentation to place the window, which picks the screen it
        /// appears on.
        /// </summary>
        private readonly int xCoord;
        private Label lCounter;
        private Label lTimeDesc;
        private PictureBox pictureBox1;

        private readonly Contest contest;
        private List<Starter2> lFinalists;

        public FinalFrame(int xCoord, Contest contest) {
            this.contest = contest;
            this.xCoord = xCoord;
            InitializeComponent();
            // Each tick removes 100 ms from actualTime, so the countdown keeps tenths internally
            // while only whole seconds are displayed.
            timer.Interval = 100;
            timer.Tick += new EventHandler(Timer_Tick);
            // Reload runs after InitializeComponent because it calls panel1.Invalidate.
            this.Reload();
            lCounter.Text = "";
            lTimeDesc.Text = "";
        }

        protected override void Dispose( bool disposing ) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FinalFrame));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lTimeDesc = new System.Windows.Forms.Label();
            this.lCounter = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.lTimeDesc);
            this.panel1.Controls.Add(this.lCounter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(624, 325);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
            // 
            // lTimeDesc
            // 
            this.lTimeDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTimeDesc.Location = new System.Drawing.Point(8, 80);
            this.lTimeDesc.Name = "lTimeDesc";
            this.lTimeDesc.Size = new System.Drawing.Size(344, 48);
            this.lTimeDesc.TabIndex = 1;
            this.lTimeDesc.Text = "Zeit:";
            this.lTimeDesc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lCounter
            // 
            this.lCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lCounter.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lCounter.Location = new System.Drawing.Point(360, 80);
            this.lCounter.Name = "lCounter";
            this.lCounter.Size = new System.Drawing.Size(256, 48);
            this.lCounter.TabIndex = 0;
            this.lCounter.Text = "00:00:00";
            this.lCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(536, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // FinalFrame
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(624, 325);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FinalFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PresentationFrame";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PresentationFrame_KeyUp);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public void Reload() {
            String sCol = DBAccess.Settings.GetString("PresentationColor");
            // The setting is expected as "r,g,b". A value with fewer than three parts, or a part
            // that is not an integer, throws here, before any of the contest data is loaded.
            String[] sRGB = sCol.Split(',');
            int[] iRGB = {int.Parse(sRGB[0]), int.Parse(sRGB[1]), int.Parse(sRGB[2])};
            Color c = Color.FromArgb((byte) iRGB[0], (byte) iRGB[1], (byte) iRGB[2]);
            sec_preperation = DB_Final.GetPreperationTime(contest.CON_ID);
            sec_trial = DB_Final.GetTrialTime(contest.CON_ID);
            sec_shot = DB_Final.GetFinalShotTime(contest.CON_ID);
            shotCount = DB_Final.GetShotCount(contest.CON_ID);
            brush = new SolidBrush(c);
            lFinalists = DB_Final.GetFinalists(contest.CON_ID);
            // Forces Panel1_Paint to redraw with the newly loaded finalists and colour.
            panel1.Invalidate();
        }

        /// <summary>
        /// Stops any running countdown and restarts it from the full duration of the chosen phase.
        /// An index outside 0..2 throws at the descriptor lookup. Any other in-range value has no
        /// matching case and would start from zero.
        /// </summary>
        public void ShowTimer(int timer) {
            this.timer.Stop();
            lTimeDesc.Text = sTimeDescriptors[timer];
            int sec = 0;
            switch (timer) {
                case PREPERATION_TIMER:
                    sec = sec_preperation;
                    break;
                case TRIAL_TIMER:
                    sec = sec_trial;
                    break;
                case SHOT_TIMER:
                    sec = sec_shot;
                    break;
            }
            // Splits the seconds into minutes and seconds, e.g. 75 gives min 1 and sec 15, shown
            // as 00:01:15. A duration of 3600 seconds or more gives 60 or more minutes, which the
            // DateTime constructor rejects with ArgumentOutOfRangeException.
            int min = sec / 60;
            sec -= min * 60;
            actualTime = new DateTime(2006, 1, 1, 0, min, sec, 0);
            this.timer.Start();
        }

        public void StartPresentation() {
            this.Location = new Point(xCoord, 0);
            this.TopMost = false;
            // Going back to Normal before Maximized makes the maximize apply again at the new
            // location rather than on the screen it was on before.
            this.WindowState = FormWindowState.Normal;
            this.WindowState = FormWindowState.Maximized;
            this.BringToFront();
            this.Show();
        }

        /// <summary>
        /// Escape or Alt+F4 disposes the frame, which closes it; it cannot be shown again
        /// afterwards.
        /// </summary>
        private void PresentationFrame_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape || (e.Alt && e.KeyCode == Keys.F4)) {
                this.Dispose();
            }
        }

        private void Timer_Tick(object sender, EventArgs e) {
            // Stops once the countdown reaches exactly zero. Because it starts on whole seconds
            // and steps by 100 ms, it lands on zero rather than going negative.
            if (actualTime.Minute == 0 && actualTime.Second <= 0 && actualTime.Millisecond <= 0) {
                timer.Stop();
                return;
            }
            actualTime = actualTime.AddMilliseconds(-100);
            // Zero-pads the hour, minute and second fields to two digits each, giving a label such
            // as 00:04:59.
            string minPrefix = actualTime.Hour < 10 ? "0" : "";
            string secPrefix = actualTime.Minute < 10 ? "0" : "";
            string hunPrefix = actualTime.Second < 10 ? "0" : "";
            lCounter.Text = minPrefix + actualTime.Hour.ToString() + ":" + secPrefix + actualTime.Minute.ToString() + ":" + hunPrefix + actualTime.Second.ToString();
            // The last ten seconds, including zero, are shown in red.
            if (actualTime.Hour == 0 && actualTime.Minute == 0 && actualTime.Second <= 10) {
                lCounter.ForeColor = Color.Red;
            } else {
                lCounter.ForeColor = Color.Black;
            }
            lCounter.Invalidate();
        }

        /// <summary>
        /// Paints the table. Column x positions come from the measured widths of sample strings, so
        /// they follow the fonts. Each finalist takes 60 px: 3 above the name line, 31 before the
        /// club line and 26 after it.
        /// </summary>
        private void Panel1_Paint( object sender, PaintEventArgs e ) {
            if (contest == null || lFinalists == null)
                return;
            g = e.Graphics;
            SizeF size = g.MeasureString("999", listFont);
            int shotWidth = (int)size.Width;
            size = g.MeasureString("99,9", smallListFont);
            int eachShotWidth = (int)size.Width;
            size = g.MeasureString("999,9", listFont);
            int finalResWidth = (int)size.Width;
            int count = 0;
            int xNumber = 5;
            int xName = 35;
            int xPreresult = 250;
            int xFinalShots = xPreresult + shotWidth + 10;
            // The final-shots area grows with shotCount. For example, with shotCount 10 and an
            // eachShotWidth of 30, the final-result column starts 363 px to the right of
            // xFinalShots.
            int xFinalres = xFinalShots + shotCount * (eachShotWidth + 6) + 3;
            int xTotal = xFinalres + finalResWidth + 10;
            int xDifference = xTotal + finalResWidth + 8;
            string s = "Finale " + contest.Code;
            string s2 = contest.Label;
            g.DrawString(s, headerFont, Brushes.Black, 50, 10);
            g.DrawString(s2, listFont, Brushes.Black, 50, 46);
            g.DrawLine(Pens.Black, 0, lCounter.Location.Y - 1, this.Width, lCounter.Location.Y - 1);
            g.DrawLine(Pens.Black, 0, lCounter.Location.Y + lCounter.Height + 1, this.Width, lCounter.Location.Y + lCounter.Height + 1);
            // The header row sits just below the band that holds lCounter.
            int y = 90 + lCounter.Height;
            g.DrawString("Name", listFont, Brushes.Black, xName, y);
            g.DrawString("Vorerg", listFont, Brushes.Black, xPreresult - 12, y);
            // Centres the "Finalschüsse" heading over the span between the shot columns and the
            // final-result column.
            float halfPosition = (xFinalres - xFinalShots) / 2;
            size = g.MeasureString("Finalschüsse", listFont);
            float position = halfPosition - size.Width / 2;
            g.DrawString("Finalschüsse", listFont, Brushes.Black, xFinalShots + position, y);
            g.DrawString("Finale", listFont, Brushes.Black, xFinalres - 8, y);
            g.DrawString("Gesamt", listFont, Brushes.Black, xTotal - 9, y);
            g.DrawString("Differenz", listFont, Brushes.Black, xDifference + 10, y);
            y += 30;
            int yBackground = y;
            // Alternating stripes: even rows use the configured brush, odd rows white. Each stripe
            // is 60 px high, matching the row height used below.
            foreach (Starter2 finalist in lFinalists) {
                if (count % 2 == 0) {
                    g.FillRectangle(brush, 0, yBackground, Width, 60);
                } else {
                    g.FillRectangle(Brushes.White, 0, yBackground, Width, 60);
                }
                count++;
                yBackground += 60;
            }
            // Translucent column highlights are drawn after the stripes so they tint them. Their
            // height is 70 px per finalist.
            g.FillRectangle(finalBrush, xPreresult - 2, y, shotWidth + 3, lFinalists.Count * 70);
            g.FillRectangle(finalBrush, xFinalres - 4, y, finalResWidth + 9, lFinalists.Count * 70);
            g.FillRectangle(finalBrush2, xTotal - 5, y, finalResWidth + 15, lFinalists.Count * 70);
            g.FillRectangle(finalBrush, xDifference, y, finalResWidth + 10, lFinalists.Count * 70);
            count = 0;
            foreach (Starter2 finalist in lFinalists) {
                y += 3;
                g.DrawString((count + 1).ToString() + ".", listFont, Brushes.Black, xNumber, y);
                // Drops the last character until the name fits into 250 px. This changes the
                // stored Name of the finalist object, so later repaints start from the shortened
                // name.
                while (true) {
                    size = g.MeasureString(finalist.Name, listFont);
                    if (size.Width <= 250)
                        break;
                    finalist.Name = finalist.Name.Substring(0, finalist.Name.Length - 1);
                }
                g.DrawString(finalist.Name, listFont, Brushes.Black, xName, y);
                g.DrawString(finalist.Result.ToString(), listFont, Brushes.Black, xPreresult, y);
                // The first shot is drawn 18 px right of the previous-result column, and each
                // later shot a fixed eachShotWidth + 6 further right.
                xFinalShots = xPreresult + shotWidth + 18;
                foreach (decimal shot in finalist.Series) {
                    int newWidth = (int)g.MeasureString(shot.ToString(), listFont).Width;
                    g.DrawString(shot.ToString(), smallListFont, Brushes.Black, xFinalShots, y + 1.5f);
                    xFinalShots += eachShotWidth + 6;
                }
                // Right-aligns the final result on the right edge of its column.
                float x = xFinalres + finalResWidth;
                float startX = x;
                size = g.MeasureString(finalist.FinalResult.ToString("###0.0"), listFont);
                x = startX - size.Width;
    g.DrawString(finalist.FinalResult.ToString("###0.0"), listFont, Brushes.Black, x, y);
                // The total is the previous result plus the final result, formatted with at least
                // one integer digit and one decimal.
                string s1 = (finalist.Result + finalist.FinalResult).ToString("###0.0");
                int w2 = (int)g.MeasureString(s1, listFont).Width;
                g.DrawString(s1, listFont, Brushes.Black, xTotal, y);
                decimal difference = 0.0M;
                x = xDifference + finalResWidth - 5;
                // First difference column: the gap to the finalist listed just above. The first
                // row shows 0.0. For example, a total of 193.1 under 195.3 shows as -2.2.
                if (count == 0) {
                    float startPosition = x;
                    size = g.MeasureString(difference.ToString("###0.0"), listFont);
                    x = startPosition - size.Width + 5;
                    g.DrawString(difference.ToString("###0.0"), listFont, Brushes.Red, x, y);                    
                } else {
                    difference = lFinalists[count - 1].Result + lFinalists[count - 1].FinalResult;
                    difference -= (finalist.Result + finalist.FinalResult);
                    float startPosition = x;
                    size = g.MeasureString(difference.ToString("###0.0"), listFont);
                    x = startPosition - size.Width;
                    g.DrawString("-" + difference.ToString("###0.0"), listFont, Brushes.Red, x, y);
                }
                difference = 0.0M;
                // Second difference column: the gap to the first listed finalist, drawn one
                // finalResWidth further right.
                x = xDifference + finalResWidth + finalResWidth;
                if (count == 0) {
                    float startPosition = x;
                    size = g.MeasureString(difference.ToString("###0.0"), listFont);
                    x = startPosition - size.Width + 3;
                    g.DrawString(difference.ToString("###0.0"), listFont, Brushes.Red, x, y);                    
                } else {
                    difference = lFinalists[0].Result + lFinalists[0].FinalResult;
                    difference -= (finalist.Result + finalist.FinalResult);
                    float startPosition = x;
                    size = g.MeasureString(difference.ToString("###0.0"), listFont);
                    x = startPosition - size.Width;
                    g.DrawString("-" + difference.ToString("###0.0"), listFont, Brushes.Red, x, y);
                }
                // Moves down to the club line, then by the rest of the 60 px row height.
                y += 31;
                g.DrawString(finalist.Club.Label, smallClubFont, Brushes.Black, xName, y);
                y += 26;
                count++;
            }
        }
    }


    /// <summary>
    /// Borderless, always-on-top message box that removes itself after a set time.
    /// </summary>
    public class MessageForm : Form {

        private Label lMessage;
        private System.ComponentModel.Container components;

        public string Message {
            get { return lMessage.Text; }
            set { lMessage.Text = value; }
        }

        public Color Background {
            get { return lMessage.BackColor; }
            set { lMessage.BackColor = value; }
        }

        /// <summary>
        /// Display time in whole seconds; read only when Show is called.
        /// </summary>
        public int Seconds {
            get { return _seconds; }
            set { _seconds = value; }
        }
        private int _seconds;

        /// <summary>
        /// Must be set before Show, which reads its Bounds without a null check.
        /// </summary>
        public Screen Screen {
            get { return _screen; }
            set { _screen = value; }
        }
        private Screen _screen;

        private Timer t = new Timer();

        public MessageForm() {
            InitializeComponent();
            this.Message = "";
            t.Tick += new EventHandler(Timer_Tick);            
        }

        /// <summary>
        /// Hides Form.Show instead of overriding it, so the centring and auto-close only happen
        /// when Show is called through a MessageForm reference.
        /// </summary>
        public new void Show() {
            var r = _screen.Bounds;
            int x = r.X + r.Width / 2 - this.Width / 2; 
            int y = r.Y + r.Height / 2 - this.Height / 2;
            this.Location = new Point(x, y);
            // A zero or negative Seconds gives a 1 ms interval, so the message closes almost at
            // once.
            this.t.Interval = (_seconds <= 0 ? 1 : _seconds * 1000);
            base.Show();
            this.t.Start();
        }

        /// <summary>
        /// The timer fires only once. Disposing closes the form, so an instance cannot be shown a
        /// second time.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e) {
            this.t.Stop();
            this.Dispose();
        }

        protected override void Dispose( bool disposing ) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
            this.lMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lMessage
            // 
            this.lMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.lMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lMessage.Location = new System.Drawing.Point(0, 0);
            this.lMessage.Name = "lMessage";
            this.lMessage.Size = new System.Drawing.Size(432, 128);
            this.lMessage.TabIndex = 0;
            this.lMessage.Text = "Mitteilungstext";
            this.lMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MessageForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(432, 128);
            this.Controls.Add(this.lMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MessageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Information";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
    }
}
