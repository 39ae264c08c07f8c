/*
 * Dialog that edits three screen settings of the miniature view through an IScreenConfiguration.
 * The constructor builds the controls, then LoadValues fills both lists and picks the stored
 * values or the defaults. Commit_Click writes the choices back and closes with OK, while
 * Cancel_Click closes with Cancel and writes nothing. With a null configuration nothing is read or
 * written.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Screen
{
	/// <summary>
	/// Settings dialog of the miniature view: the screen it is shown on, the picture size and the
	/// refresh interval. The values are read from and written to the IScreenConfiguration given;
	/// without one the dialog shows the connected screens and the defaults and stores nothing.
	/// </summary>
	public class ScreenConfig : Form
	{
		/// <summary>
		/// Picture sizes offered in the list; index 1 is the default that LoadValues picks when no
		/// size is stored.
		/// </summary>
		private static readonly string[] PictureSizes = { "640x480", "800x600", "1024x768", "1280x1024", "1920x1080" };

		private readonly IScreenConfiguration configuration;

		private Label lScreen;
		private ComboBox cbScreen;
		private Label lSize;
		private ComboBox cbSize;
		private Label lRefresh;
		private NumericUpDown nudRefresh;
		private Button btCommit;
		private Button btCancel;

		public ScreenConfig()
			: this(null)
		{
		}

		public ScreenConfig(IScreenConfiguration configuration)
		{
			this.configuration = configuration;
			InitializeComponent();
			LoadValues();
		}

		private void LoadValues()
		{
			cbScreen.Items.Clear();
			foreach (System.Windows.Forms.Screen s in System.Windows.Forms.Screen.AllScreens)
				cbScreen.Items.Add(s.DeviceName);
			cbSize.Items.Clear();
			cbSize.Items.AddRange(PictureSizes);

			string device = configuration != null ? configuration.GetScreenDeviceName() : null;
			string size = configuration != null ? configuration.GetScreenPictureSize() : null;
			int seconds = configuration != null ? configuration.GetScreenRefreshSeconds() : 0;

			cbScreen.SelectedItem = null;
			// A stored device is selected only if that screen is connected now; otherwise the
			// first connected screen is selected.
			if (!string.IsNullOrEmpty(device) && cbScreen.Items.Contains(device))
				cbScreen.SelectedItem = device;
			else if (cbScreen.Items.Count > 0)
				cbScreen.SelectedIndex = 0;

			if (!string.IsNullOrEmpty(size))
			{
				// A stored size that is not in the list is appended, so it can still be shown and
				// saved again.
				if (!cbSize.Items.Contains(size))
					cbSize.Items.Add(size);
				cbSize.SelectedItem = size;
			}
			else
				cbSize.SelectedIndex = 1;

			// A stored value of 0 or less gives 10 seconds, and the result is then clamped to
			// 1..3600, e.g. 5000 becomes 3600.
			nudRefresh.Value = Math.Max(nudRefresh.Minimum, Math.Min(nudRefresh.Maximum, seconds > 0 ? seconds : 10));
		}

		private void Commit_Click(object sender, EventArgs e)
		{
			if (configuration != null)
			{
				if (cbScreen.SelectedItem != null)
					configuration.SetScreenDeviceName(cbScreen.SelectedItem.ToString());
				if (cbSize.SelectedItem != null)
					configuration.SetScreenPictureSize(cbSize.SelectedItem.ToString());
				configuration.SetScreenRefreshSeconds((int)nudRefresh.Value);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			this.lScreen = new Label();
			this.cbScreen = new ComboBox();
			this.lSize = new Label();
			this.cbSize = new ComboBox();
			this.lRefresh = new Label();
			this.nudRefresh = new NumericUpDown();
			this.btCommit = new Button();
			this.btCancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.nudRefresh)).BeginInit();
			this.SuspendLayout();
			// 
			// lScreen
			// 
			this.lScreen.Location = new Point(12, 15);
			this.lScreen.Name = "lScreen";
			this.lScreen.Size = new Size(120, 20);
			this.lScreen.Text = "Bildschirm:";
			// 
			// cbScreen
			// 
			this.cbScreen.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbScreen.Location = new Point(140, 12);
			this.cbScreen.Name = "cbScreen";
			this.cbScreen.Size = new Size(200, 21);
			this.cbScreen.TabIndex = 0;
			// 
			// lSize
			// 
			this.lSize.Location = new Point(12, 45);
			this.lSize.Name = "lSize";
			this.lSize.Size = new Size(120, 20);
			this.lSize.Text = "Bildgröße:";
			// 
			// cbSize
			// 
			this.cbSize.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbSize.Location = new Point(140, 42);
			this.cbSize.Name = "cbSize";
			this.cbSize.Size = new Size(200, 21);
			this.cbSize.TabIndex = 1;
			// 
			// lRefresh
			// 
			this.lRefresh.Location = new Point(12, 75);
			this.lRefresh.Name = "lRefresh";
			this.lRefresh.Size = new Size(120, 20);
			this.lRefresh.Text = "Aktualisierung (s):";
			// 
			// nudRefresh
			// 
			this.nudRefresh.Location = new Point(140, 72);
			this.nudRefresh.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
			this.nudRefresh.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudRefresh.Name = "nudRefresh";
			this.nudRefresh.Size = new Size(80, 20);
			this.nudRefresh.TabIndex = 2;
			// 
			// btCommit
			// 
			this.btCommit.BackColor = Color.FromArgb(192, 255, 192);
			this.btCommit.FlatStyle = FlatStyle.Flat;
			this.btCommit.Location = new Point(134, 110);
			this.btCommit.Name = "btCommit";
			this.btCommit.Size = new Size(100, 24);
			this.btCommit.TabIndex = 3;
			this.btCommit.Text = "Ü&bernehmen";
			this.btCommit.UseVisualStyleBackColor = false;
			this.btCommit.Click += new EventHandler(this.Commit_Click);
			// 
			// btCancel
			// 
			this.btCancel.BackColor = Color.FromArgb(192, 255, 192);
			this.btCancel.FlatStyle = FlatStyle.Flat;
			this.btCancel.Location = new Point(240, 110);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new Size(100, 24);
			this.btCancel.TabIndex = 4;
			this.btCancel.Text = "&Abbruch";
			this.btCancel.UseVisualStyleBackColor = false;
			this.btCancel.Click += new EventHandler(this.Cancel_Click);
			// 
			// ScreenConfig
			// 
			this.BackColor = Color.White;
			this.ClientSize = new Size(352, 146);
			this.Controls.Add(this.lScreen);
			this.Controls.Add(this.cbScreen);
			this.Controls.Add(this.lSize);
			this.Controls.Add(this.cbSize);
			this.Controls.Add(this.lRefresh);
			this.Controls.Add(this.nudRefresh);
			this.Controls.Add(this.btCommit);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScreenConfig";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Miniaturansicht";
			((System.ComponentModel.ISupportInitialize)(this.nudRefresh)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
