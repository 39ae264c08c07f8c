/*
 * A hidden, non-selectable control that paints its whole surface in one colour. When its handle is
 * created, it becomes translucent by passing an alpha derived from the opacity to
 * SetLayeredWindowAttributes.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace C1.Win.C1SplitContainer
{
	internal class SplitterOverlay : Control
	{
		private Color color;
		private byte alpha;

		public SplitterOverlay(Color color, double opacity)
		: base()
		{
			this.color = color;
			// Opacity from 0 to 1 maps to 0–255; for example, 0.5 rounds to 128.
			alpha = (byte)Math.Round(opacity * 255.0);
			base.SetStyle(ControlStyles.Selectable, false);
			base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			base.SetStyle(ControlStyles.UserPaint, true);
			// Opaque together with clearing in OnPaint means the control paints itself fully, with
			// no separate background step.
			base.SetStyle(ControlStyles.Opaque, true);
			base.Visible = false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(color);
		}

		protected override CreateParams CreateParams
		{
			[SecurityPermission(SecurityAction.LinkDemand)]
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.Style = int.MinValue;
				createParams.ExStyle = 134742024;
				createParams.ClassStyle = 2048;
				return createParams;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			NativeMethods.SetLayeredWindowAttributes(Handle, 0, alpha, 2);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m)
		{
			// Message 20 is answered with 1 without base handling; every other message goes to the
			// base.
			if (m.Msg != 20)
			{
				base.WndProc(ref m);
				return;
			}
			m.Result = new IntPtr(1);
		}
	}
}
