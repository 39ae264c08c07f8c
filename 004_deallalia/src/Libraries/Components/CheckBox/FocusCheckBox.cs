using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.CheckBox
{
	/// <summary>
	/// A check box that frames itself while it has the focus, so the focus shows even without a
	/// text beside the box.
	/// </summary>
	public class FocusCheckBox : System.Windows.Forms.CheckBox
	{
		public FocusCheckBox()
		{
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (Focused)
			{
				Rectangle r = ClientRectangle;
				r.Width -= 1;
				r.Height -= 1;
				ControlPaint.DrawFocusRectangle(pevent.Graphics, r);
			}
		}
	}
}
