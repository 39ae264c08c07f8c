namespace de.allalia.Libraries.StaDaX.view
{
	partial class StadaReadDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				ttCopy.RemoveAll();
				ttCopy.Dispose();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StadaReadDialog));
			this.controlPanel = new System.Windows.Forms.Panel();
			this.lDirectory = new System.Windows.Forms.Label();
			this.btSelectPath = new System.Windows.Forms.Button();
			this.lblFileInfo = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btCopy = new System.Windows.Forms.Button();
			this.btAbort = new System.Windows.Forms.Button();
			this.lblTime = new System.Windows.Forms.Label();
			this.btCommit = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.listView1 = new System.Windows.Forms.ListView();
			this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
			this.cbWSBOnlyWithSportpass = new System.Windows.Forms.CheckBox();
			this.controlPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlPanel
			// 
			this.controlPanel.BackColor = System.Drawing.Color.White;
			this.controlPanel.Controls.Add(this.cbWSBOnlyWithSportpass);
			this.controlPanel.Controls.Add(this.lDirectory);
			this.controlPanel.Controls.Add(this.btSelectPath);
			this.controlPanel.Controls.Add(this.lblFileInfo);
			this.controlPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.controlPanel.Location = new System.Drawing.Point(0, 0);
			this.controlPanel.Name = "controlPanel";
			this.controlPanel.Size = new System.Drawing.Size(868, 75);
			this.controlPanel.TabIndex = 0;
			// 
			// lDirectory
			// 
			this.lDirectory.AutoSize = true;
			this.lDirectory.Location = new System.Drawing.Point(12, 44);
			this.lDirectory.Name = "lDirectory";
			this.lDirectory.Size = new System.Drawing.Size(0, 13);
			this.lDirectory.TabIndex = 2;
			// 
			// btSelectPath
			// 
			this.btSelectPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(199)))), ((int)(((byte)(255)))));
			this.btSelectPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btSelectPath.Image = ((System.Drawing.Image)(resources.GetObject("btSelectPath.Image")));
			this.btSelectPath.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btSelectPath.Location = new System.Drawing.Point(419, 10);
			this.btSelectPath.Name = "btSelectPath";
			this.btSelectPath.Size = new System.Drawing.Size(149, 23);
			this.btSelectPath.TabIndex = 1;
			this.btSelectPath.Text = "Verzeichnis auswählen";
			this.btSelectPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btSelectPath.UseVisualStyleBackColor = false;
			this.btSelectPath.Click += new System.EventHandler(this.SelectPath_Click);
			// 
			// lblFileInfo
			// 
			this.lblFileInfo.AutoSize = true;
			this.lblFileInfo.Location = new System.Drawing.Point(12, 15);
			this.lblFileInfo.Name = "lblFileInfo";
			this.lblFileInfo.Size = new System.Drawing.Size(362, 13);
			this.lblFileInfo.TabIndex = 0;
			this.lblFileInfo.Text = "Stammdaten-Verzeichnis (person.xml und club.xml müssen vorhanden sein):";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.btCopy);
			this.panel2.Controls.Add(this.btAbort);
			this.panel2.Controls.Add(this.lblTime);
			this.panel2.Controls.Add(this.btCommit);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 514);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(868, 37);
			this.panel2.TabIndex = 2;
			// 
			// btCopy
			// 
			this.btCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(199)))), ((int)(((byte)(255)))));
			this.btCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCopy.Image = global::de.allalia.Libraries.StaDaX.Properties.Resources.cp;
			this.btCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btCopy.Location = new System.Drawing.Point(441, 6);
			this.btCopy.Name = "btCopy";
			this.btCopy.Size = new System.Drawing.Size(27, 23);
			this.btCopy.TabIndex = 1;
			this.btCopy.UseVisualStyleBackColor = false;
			this.btCopy.Click += new System.EventHandler(this.Copy_Click);
			// 
			// btAbort
			// 
			this.btAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btAbort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(199)))), ((int)(((byte)(255)))));
			this.btAbort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btAbort.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btAbort.Location = new System.Drawing.Point(474, 6);
			this.btAbort.Name = "btAbort";
			this.btAbort.Size = new System.Drawing.Size(125, 23);
			this.btAbort.TabIndex = 2;
			this.btAbort.Text = "Abbrechen";
			this.btAbort.UseVisualStyleBackColor = false;
			this.btAbort.Click += new System.EventHandler(this.Abort_Click);
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Location = new System.Drawing.Point(12, 11);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(245, 13);
			this.lblTime.TabIndex = 0;
			this.lblTime.Text = "Benötigte Zeit zum Einlesen der Stammdaten: 0:00";
			// 
			// btCommit
			// 
			this.btCommit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCommit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(199)))), ((int)(((byte)(255)))));
			this.btCommit.Enabled = false;
			this.btCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCommit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btCommit.Location = new System.Drawing.Point(605, 6);
			this.btCommit.Name = "btCommit";
			this.btCommit.Size = new System.Drawing.Size(251, 23);
			this.btCommit.TabIndex = 3;
			this.btCommit.Text = "Schließen && eingelesene Daten anzeigen";
			this.btCommit.UseVisualStyleBackColor = false;
			this.btCommit.Click += new System.EventHandler(this.Commit_Click);
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.ShowNewFolderButton = false;
			// 
			// listView1
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.HoverSelection = true;
			this.listView1.LargeImageList = this.imageListStatus;
			this.listView1.Location = new System.Drawing.Point(0, 75);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(868, 439);
			this.listView1.SmallImageList = this.imageListStatus;
			this.listView1.StateImageList = this.imageListStatus;
			this.listView1.TabIndex = 1;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.List;
			// 
			// imageListStatus
			// 
			this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
			this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListStatus.Images.SetKeyName(0, "ok.ico");
			this.imageListStatus.Images.SetKeyName(1, "warn.ico");
			this.imageListStatus.Images.SetKeyName(2, "error.ico");
			this.imageListStatus.Images.SetKeyName(3, "info.ico");
			// 
			// cbWSBOnlyWithSportpass
			// 
			this.cbWSBOnlyWithSportpass.AutoSize = true;
			this.cbWSBOnlyWithSportpass.Location = new System.Drawing.Point(599, 14);
			this.cbWSBOnlyWithSportpass.Name = "cbWSBOnlyWithSportpass";
			this.cbWSBOnlyWithSportpass.Size = new System.Drawing.Size(199, 17);
			this.cbWSBOnlyWithSportpass.TabIndex = 3;
			this.cbWSBOnlyWithSportpass.Text = "Nur Mitglieder mit Sportpass einlesen";
			this.cbWSBOnlyWithSportpass.UseVisualStyleBackColor = true;
			this.cbWSBOnlyWithSportpass.Visible = false;
			// 
			// StadaReadDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(868, 551);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.controlPanel);
			this.IsMdiContainer = true;
			this.Name = "StadaReadDialog";
			this.Text = "Stammdaten einlesen";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.controlPanel.ResumeLayout(false);
			this.controlPanel.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel controlPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btSelectPath;
		private System.Windows.Forms.Label lblFileInfo;
		private System.Windows.Forms.Button btCommit;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Button btAbort;
		private System.Windows.Forms.Label lDirectory;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ImageList imageListStatus;
		private System.Windows.Forms.Button btCopy;
		private System.Windows.Forms.CheckBox cbWSBOnlyWithSportpass;
	}
}
