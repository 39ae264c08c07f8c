using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries
{
	/// <summary>
	/// Shown while a long job runs on the UI thread: a message, a status line and a running bar.
	/// Show(text) paints at once; Finish closes the window. As a child (TopLevel false) it covers
	/// its parent.
	/// </summary>
	public class WaitingForm : Form
	{
		private Label lMessage;
		private Label lStatus;
		private ProgressBar pbWaiting;

		public WaitingForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the window with the given message and paints it before the caller goes on.
		/// </summary>
		public void Show(string text)
		{
			lMessage.Text = text;
			lStatus.Text = "";
			if (!Visible)
				Show();
			BringToFront();
			Refresh();
		}

		/// <summary>
		/// Shows the current step under the message.
		/// </summary>
		public void SetStatusText(string text)
		{
			lStatus.Text = text;
			Refresh();
		}

		/// <summary>
		/// The job is done: the window closes.
		/// </summary>
		public void Finish()
		{
			if (!IsDisposed)
				Close();
		}

		private void InitializeComponent()
		{
			this.lMessage = new Label();
			this.lStatus = new Label();
			this.pbWaiting = new ProgressBar();
			this.SuspendLayout();
			// 
			// lMessage
			// 
			this.lMessage.Dock = DockStyle.Top;
			this.lMessage.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lMessage.Name = "lMessage";
			this.lMessage.Size = new Size(360, 40);
			this.lMessage.TextAlign = ContentAlignment.BottomCenter;
			// 
			// lStatus
			// 
			this.lStatus.Dock = DockStyle.Top;
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new Size(360, 24);
			this.lStatus.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// pbWaiting
			// 
			this.pbWaiting.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.pbWaiting.Location = new Point(30, 72);
			this.pbWaiting.MarqueeAnimationSpeed = 50;
			this.pbWaiting.Name = "pbWaiting";
			this.pbWaiting.Size = new Size(300, 16);
			this.pbWaiting.Style = ProgressBarStyle.Marquee;
			// 
			// WaitingForm
			// 
			this.BackColor = Color.White;
			this.ClientSize = new Size(360, 104);
			this.ControlBox = false;
			this.Controls.Add(this.pbWaiting);
			this.Controls.Add(this.lStatus);
			this.Controls.Add(this.lMessage);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Name = "WaitingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Bitte warten...";
			this.ResumeLayout(false);
		}
	}
}
