/*
 * A modal dialog that lets the user pick the primary display, the secondary display or both, and
 * hands the choice back as an array of screens. ShowScreenChooser refreshes the screen pair,
 * blocks in ShowDialog, then returns whatever a button handler stored in returnScreen before
 * closing the form. The two screens are kept in static fields, so every instance shares them and
 * each RefreshScreens call overwrites them. RefreshScreens also enables or disables the buttons,
 * so only choices backed by an attached display can be clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Screen
{
	public class ScreenChooser : Form
	{
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Static, so shared by all instances; written only by RefreshScreens and read by the
		/// button handlers and the Get methods.
		/// </summary>
		private static System.Windows.Forms.Screen primaryScreen=null;
		/// <summary>
		/// Null when only one display is reported.
		/// </summary>
		private static System.Windows.Forms.Screen secondaryScreen=null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button firstButton;
		private System.Windows.Forms.Button secondButton;
		private System.Windows.Forms.Button bothButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label lSecondary;
		private System.Windows.Forms.Label lPrimary;
		private System.Windows.Forms.PictureBox pictureBox3;
		/// <summary>
		/// Holds the selection read by ShowScreenChooser; the cancel handler sets it to null.
		/// </summary>
		private System.Windows.Forms.Screen[] returnScreen;

		public ScreenChooser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Write-only; true hides the both-screens button. RefreshScreens changes only Enabled, so
		/// the hidden state survives a refresh.
		/// </summary>
		public bool SingleChoice
		{
			set
			{
				bothButton.Visible=!value;
			}
		}

		/// <summary>
		/// Refreshing before ShowDialog makes the button states match the displays attached right
		/// now; the return happens only after a handler has closed the form.
		/// </summary>
		public System.Windows.Forms.Screen[] ShowScreenChooser()
		{
			RefreshScreens();
			this.ShowDialog();
			return returnScreen;
		}
		
		/// <summary>
		/// Only the first two entries of AllScreens are looked at. Example: if AllScreens is [B, A]
		/// and A is primary, the else branch sets primary to A and secondary to B.
		/// </summary>
		private void RefreshScreens()
		{
			System.Windows.Forms.Screen[]	screens=System.Windows.Forms.Screen.AllScreens;

			if(screens.Length>1)
			{
				if(screens[0].Primary == true)
				{
					ScreenChooser.primaryScreen = screens[0];
					ScreenChooser.secondaryScreen = screens[1];
				}
				else
				{
					ScreenChooser.primaryScreen = screens[1];
					ScreenChooser.secondaryScreen = screens[0];
				}
			}
			else
			{
				ScreenChooser.primaryScreen = screens[0];
				ScreenChooser.secondaryScreen = null;
			}
			this.lPrimary.Text = "Angschlossen";
			
			// pictureBox2 and pictureBox3 share one location, so toggling their visibility swaps
			// which icon appears there. Disabling the second and both buttons keeps a null
			// secondary screen out of the returned array.
			if(ScreenChooser.secondaryScreen == null)
			{
				this.lSecondary.Text = "Nicht angeschlossen";
				this.pictureBox2.Visible = false;
				this.pictureBox3.Visible = true;
				this.secondButton.Enabled = false;
				this.bothButton.Enabled = false;
			}
			else
			{
				this.lSecondary.Text = "Angeschlossen";
				this.pictureBox2.Visible = true;
				this.pictureBox3.Visible = false;
				this.secondButton.Enabled = true;
				this.bothButton.Enabled = true;
			}
		}
	
		/// <summary>
		/// Re-reads the displays without showing the dialog, but still updates this form's labels
		/// and buttons.
		/// </summary>
		public System.Windows.Forms.Screen GetPrimaryScreen()
		{
			this.RefreshScreens();
			return ScreenChooser.primaryScreen;
		}

		public System.Windows.Forms.Screen GetSecondaryScreen()
		{
			this.RefreshScreens();
			return ScreenChooser.secondaryScreen;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScreenChooser));
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.firstButton = new System.Windows.Forms.Button();
			this.secondButton = new System.Windows.Forms.Button();
			this.bothButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lSecondary = new System.Windows.Forms.Label();
			this.lPrimary = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(64, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Erster Bildschirm";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 32);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// firstButton
			// 
			this.firstButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.firstButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.firstButton.Location = new System.Drawing.Point(256, 8);
			this.firstButton.Name = "firstButton";
			this.firstButton.Size = new System.Drawing.Size(112, 32);
			this.firstButton.TabIndex = 3;
			this.firstButton.Text = "Erster Bildschirm";
			this.firstButton.Click += new System.EventHandler(this.FirstButton_Click);
			// 
			// secondButton
			// 
			this.secondButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.secondButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.secondButton.Location = new System.Drawing.Point(256, 56);
			this.secondButton.Name = "secondButton";
			this.secondButton.Size = new System.Drawing.Size(112, 32);
			this.secondButton.TabIndex = 4;
			this.secondButton.Text = "Zweiter Bildschirm";
			this.secondButton.Click += new System.EventHandler(this.SecondButton_Click);
			// 
			// bothButton
			// 
			this.bothButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.bothButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bothButton.Location = new System.Drawing.Point(256, 104);
			this.bothButton.Name = "bothButton";
			this.bothButton.Size = new System.Drawing.Size(112, 32);
			this.bothButton.TabIndex = 5;
			this.bothButton.Text = "Beide Bildschirme";
			this.bothButton.Click += new System.EventHandler(this.BothButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cancelButton.Location = new System.Drawing.Point(256, 152);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(112, 32);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = "Abbrechen";
			this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.pictureBox3);
			this.groupBox1.Controls.Add(this.lSecondary);
			this.groupBox1.Controls.Add(this.lPrimary);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.pictureBox2);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.pictureBox1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 184);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Angeschlossene Bildschirme";
			// 
			// lSecondary
			// 
			this.lSecondary.Location = new System.Drawing.Point(64, 112);
			this.lSecondary.Name = "lSecondary";
			this.lSecondary.Size = new System.Drawing.Size(152, 16);
			this.lSecondary.TabIndex = 7;
			// 
			// lPrimary
			// 
			this.lPrimary.Location = new System.Drawing.Point(64, 56);
			this.lPrimary.Name = "lPrimary";
			this.lPrimary.Size = new System.Drawing.Size(152, 16);
			this.lPrimary.TabIndex = 6;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.White;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Location = new System.Drawing.Point(16, 144);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(192, 32);
			this.button1.TabIndex = 5;
			this.button1.Text = "Aktualisieren";
			this.button1.Click += new System.EventHandler(this.Refresh_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(16, 88);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(40, 40);
			this.pictureBox2.TabIndex = 4;
			this.pictureBox2.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(64, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Zweiter Bildschirm";
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(16, 88);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(40, 40);
			this.pictureBox3.TabIndex = 8;
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Visible = false;
			// 
			// ScreenChooser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(384, 197);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.bothButton);
			this.Controls.Add(this.secondButton);
			this.Controls.Add(this.firstButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScreenChooser";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Bildschirm-Auswahl";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lets the user re-scan displays while the dialog stays open.
		/// </summary>
		private void Refresh_Click(object sender, System.EventArgs e)
		{
			RefreshScreens();
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.returnScreen = null;
			this.Close();
		}

		private void FirstButton_Click(object sender, System.EventArgs e)
		{
			this.returnScreen = new System.Windows.Forms.Screen[1] {ScreenChooser.primaryScreen};
			this.Close();
		}

		private void SecondButton_Click(object sender, System.EventArgs e)
		{
			this.returnScreen = new System.Windows.Forms.Screen[1] {ScreenChooser.secondaryScreen}; 
			this.Close();
		}

		private void BothButton_Click(object sender, System.EventArgs e)
		{
			// Primary comes first; this can only run while a secondary screen exists, since
			// RefreshScreens disables the button otherwise.
			this.returnScreen = new System.Windows.Forms.Screen[2] {ScreenChooser.primaryScreen,ScreenChooser.secondaryScreen};
			this.Close();
		}
	}
}
