using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.Textbox
{
    /// <summary>
    /// A text box that keeps its BackColor and ForeColor while disabled instead of turning gray.
    /// </summary>
    public class DisabledColorTextBox : TextBox
    {
        public DisabledColorTextBox()
        {
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Disabled, the box paints itself, so the system's gray colours are not used.
            SetStyle(ControlStyles.UserPaint, !Enabled);
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Enabled)
            {
                base.OnPaint(e);
                return;
            }
            using (Brush back = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(back, ClientRectangle);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            switch (TextAlign)
            {
                case HorizontalAlignment.Center:
                    flags |= TextFormatFlags.HorizontalCenter;
                    break;
                case HorizontalAlignment.Right:
                    flags |= TextFormatFlags.Right;
                    break;
                default:
                    flags |= TextFormatFlags.Left;
                    break;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, flags);
        }
    }
}
