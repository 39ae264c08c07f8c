/*
 * A right-docked, auto-hiding side panel with a gradient title, a pin button and a left-edge
 * splitter; subclasses add their content and supply the caption and save hook. Moving the mouse
 * onto any registered control stops a hide timer, and leaving starts it; each tick hides the panel
 * once the cursor is outside its screen bounds. Focus loss hides it when no registered focusable
 * control holds focus. Pinning sets locked, which keeps the panel visible, swaps the pin image and
 * passes the new state to DoSaveAction. Subclasses register their own controls through AddListener
 * after building them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using de.allalia.Framework.Database;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.Libraries.Components.Gradient;

namespace de.allalia.ChampionSeries.Modules.Configurator.help.infobar
{
    // ##################################################################
    //                         infobar.InfoPanel
    // ##################################################################
    public class InfoPanel : UserControl
    {
        /// <summary>
        /// Auto-hide timer: started on mouse leave and stopped on mouse enter or while the splitter
        /// is dragged.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer_out = new System.Windows.Forms.Timer();

        /// <summary>
        /// Pinned state; while true, OnVisibleChanged turns every hide back into Visible = true.
        /// </summary>
        private bool locked = false;

        // Components
        private GradientLabel lTop;
        private Button btPin;
        private Panel pSpace;
        private Splitter _splitter;

        // Splitter Dragging
        private readonly List<Control> lFocusableControls;
        /// <summary>
        /// True only between a left-button MouseDown and the MouseUp on the splitter.
        /// </summary>
        private bool splitterDragging;

        public InfoPanel()
        {
            InitializeComponent();
            Dock = DockStyle.Right;

            // The pin button counts as focusable, so clicking it does not count as focus leaving
            // the panel.
            lFocusableControls = new List<Control>
            {
                btPin                            
            };

            // Interval is in milliseconds, so the cursor is checked every 1.25 seconds after
            // leaving.
            _timer_out.Interval = 1250;
            _timer_out.Tick += Timer_out_Tick;
            LostFocus += H_LostFocus;
            MouseEnter += Panel_MouseEnter;
            MouseLeave += Panel_MouseLeave;
            pSpace.MouseEnter += Panel_MouseEnter;
            pSpace.MouseLeave += Panel_MouseLeave;
            lTop.MouseEnter += Panel_MouseEnter;
            lTop.MouseLeave += Panel_MouseLeave;
            btPin.MouseEnter += Panel_MouseEnter;
            btPin.MouseLeave += Panel_MouseLeave;

            // GetCaption is virtual and runs here before a subclass constructor body, so an
            // override that reads subclass fields sees their defaults; FixCaption refreshes the
            // title afterwards.
            lTop.Text = GetCaption();
        }

        /// <summary>
        /// The timer is stopped before it is disposed, so no Tick arrives on a disposed panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _splitter.Dispose();
            lFocusableControls.Clear();

            _timer_out.Stop();
            _timer_out.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lTop = new GradientLabel();
            pSpace = new Panel();
            _splitter = new Splitter();
            btPin = new Button();
            SuspendLayout();

            lTop.BorderStyle = Border3DStyle.Flat;
            lTop.Dock = DockStyle.Top;
            lTop.Font = new Font(@"Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lTop.ForeColor = Color.White;
            lTop.GradientColorActive = Color.CornflowerBlue;
            lTop.GradientColorOne = Color.CornflowerBlue;
            lTop.GradientColorTwo = Color.White;
            lTop.Location = new Point(4, 0);
            lTop.Name = @"lTop";
            lTop.Size = new Size(204, 18);
            lTop.TabIndex = 9;
            lTop.Text = @"10; 36; 106";
            lTop.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pSpace
            // 
            pSpace.Dock = DockStyle.Top;
            pSpace.Location = new Point(4, 18);
            pSpace.Name = @"pSpace";
            pSpace.Size = new Size(204, 12);
            pSpace.TabIndex = 14;
            // 
            // _splitter
            // 
            _splitter.BackColor = Color.FromArgb(224, 224, 224);
            _splitter.Location = new Point(0, 0);
            _splitter.Margin = new Padding(3, 3, 5, 3);
            _splitter.Name = @"_splitter";
            _splitter.Padding = new Padding(0, 0, 5, 0);
            _splitter.Size = new Size(4, 365);
            _splitter.TabIndex = 16;
            _splitter.TabStop = false;
            _splitter.MouseDown += Splitter_MouseDown;
            _splitter.Paint += Splitter_Paint;
            _splitter.MouseUp += Splitter_MouseUp;
            // 
            // btPin
            // 
            btPin.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            btPin.BackColor = Color.White;
            btPin.FlatStyle = FlatStyle.Flat;
            btPin.Image = Properties.Resources.pin_off;
            btPin.Location = new Point(192, 3);
            btPin.Name = @"btPin";
            btPin.Size = new Size(12, 12);
            btPin.TabIndex = 12;
            btPin.UseVisualStyleBackColor = false;
            btPin.Click += Pin_Click;
            // 
            // InfoPanel
            // 
            BackColor = Color.White;
            Controls.Add(pSpace);
            Controls.Add(btPin);
            Controls.Add(lTop);
            Controls.Add(_splitter);
            Name = @"InfoPanel";
            Size = new Size(208, 365);
            ResumeLayout(false);
        }

        /// <summary>
        /// Every control given here stops and restarts the hide timer on hover; only focusable ones
        /// are added to the focus check in H_LostFocus.
        /// </summary>
        protected void AddListener(Control c, bool focusable)
        {
            c.MouseEnter += Panel_MouseEnter;
            c.MouseLeave += Panel_MouseLeave;

            if (focusable)
            {
                c.LostFocus += H_LostFocus;
                lFocusableControls.Add(c);
            }
        }

        /// <summary>
        /// Setting Visible to true raises this method again only if the value changes, so the loop
        /// ends once the panel is shown; the base handler runs only when unlocked.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (locked)
            {
                Visible = true;
            }
            else
            {
                base.OnVisibleChanged(e);
            }
        }

        /// <summary>
        /// Shows and pins the panel and updates the pin image, without calling DoSaveAction or
        /// setting the title's Active state.
        /// </summary>
        public void ShowPanel()
        {
            Visible = true;
            locked = true;
            SwapImage();
        }

        private void SwapImage()
        {
            if (locked)
            {
                btPin.Image = Properties.Resources.pin_on;
            }
            else
            {
                btPin.Image = Properties.Resources.pin_off;
            }
        }

        /// <summary>
        /// Toggles pinning. Pinning asks the configurator to reorder its steps, and unpinning
        /// brings this panel in front. The splitter is repainted because its left border depends on
        /// locked.
        /// </summary>
        private void Pin_Click(object sender, EventArgs e)
        {
            locked = !locked;
            lTop.Active = locked;
            if (locked)
            {
            	ChampionshipControl.Configurator.FixStepsZOrder();
            }
            else
            {
                BringToFront();
            }
            SwapImage();
            _splitter.Invalidate();

            DoSaveAction(locked);

            // Focus is taken last so that a later focus loss can reach H_LostFocus and hide the
            // panel.
            Focus();
        }

        private void Timer_out_Tick(object sender, EventArgs e)
        {
            // While the cursor is still inside the panel the timer keeps running and checks again
            // on the next tick.
            if (!RectangleToScreen(ClientRectangle).Contains(Cursor.Position))
            {                
                _timer_out.Stop();
                Visible = false;
            }
        }

        public void H_LostFocus(object sender, EventArgs e)
        {
            // allLost stays true only if no registered control is focused. While pinned,
            // OnVisibleChanged makes the panel visible again.
            var allLost = true;
            foreach (var c in lFocusableControls)
            {
                allLost = allLost && !c.Focused;
            }
            if (allLost)
            {
                Visible = false;
            }
        }

        private void Panel_MouseEnter(object sender, EventArgs e)
        {
            _timer_out.Stop();
        }

        private void Panel_MouseLeave(object sender, EventArgs e)
        {
            _timer_out.Start();
        }

        #region Splitter Dragging

        private void Splitter_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag, and auto-hide is paused for its duration.
            splitterDragging = e.Button == MouseButtons.Left;
            if (splitterDragging)
            {
                _timer_out.Stop();
            }
        }
        
        private void Splitter_MouseUp(object sender, MouseEventArgs e)
        {
            if (splitterDragging)
            {
                // e.X is relative to the splitter at the panel's left edge, so releasing to the
                // left gives a negative X and widens the panel. Example: Width 208 and X = -50
                // gives 258; X = 100 gives 108, which is raised to the 150 minimum.
                var width = Width - e.X;

                Width = width < 150 ? 150 : width;
                splitterDragging = false;
                _timer_out.Start();
            }
        }

        private void Splitter_Paint(object sender, PaintEventArgs e)
        {
            // The left border line is drawn only while unpinned; the right one always.
            if (!locked)
            {
                e.Graphics.DrawLine(Pens.Black, 0, 0, 0, _splitter.Height);
            }
            e.Graphics.DrawLine(Pens.Black, _splitter.Width - 1, 0, _splitter.Width - 1, _splitter.Height);
        }

        #endregion Splitter Dragging

        protected virtual string GetCaption()
        {
            return "<EMPTY>";
        }

        /// <summary>
        /// For subclasses whose caption depends on fields that are assigned after the base
        /// constructor has run.
        /// </summary>
        protected void FixCaption()
        {
            lTop.Text = GetCaption();
        }

        protected virtual void DoSaveAction(bool locked) { }
        protected virtual void DoDisposeAction() { }        
    }
}
