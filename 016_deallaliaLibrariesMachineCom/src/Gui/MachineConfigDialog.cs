/*
 * Edits the scoring-machine settings kept through IMComControl: machine type, COM port, and the
 * auto-read and notify flags. The public constructor loads all four settings and checks the radio
 * button that matches the stored type. Rb_CheckedChanged turns the checked button back into a type
 * string, and Commit writes all four settings back. The private constructor stops RikaSVC and
 * OnClosing starts it again, so the service is halted while the dialog is open. The test button,
 * shown only when made visible, runs TestDialog for RIKA and puts a found port into the port box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace de.allalia.Libraries.MachineCom.Gui
{
	/// <summary>
	/// Zusammenfassung für MachineConfigDialog.
	/// </summary>
	public class MachineConfigDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private de.allalia.Libraries.Components.Textbox.DigitTextBox tbCom;
		private System.Windows.Forms.RadioButton rbRika;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbDisag;
		private System.Windows.Forms.RadioButton rbSam;
		private System.Windows.Forms.CheckBox cbRead;
		private System.Windows.Forms.Button bTest;
		private System.Windows.Forms.Button bCommit;
		private System.Windows.Forms.Button bCancel;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private readonly System.ComponentModel.Container components;
		/// <summary>
		/// Strings stored in the "MachineType" setting; the switch in the constructor and
		/// Rb_CheckedChanged both use them.
		/// </summary>
		private const String RIKA1="RIKA1";
		private const String RIKA2="RIKA2";
		private const String DISAG="DISAG";
		private const String DISAGFULL="DISAGFULL";
		private const String SAM="SAM";
		private System.Windows.Forms.CheckBox cbNotify;
		private String machine;
		private System.Windows.Forms.RadioButton rbDisagFull;
		private readonly IMComControl icontrol;

		public MachineConfigDialog(IMComControl icontrol):this()
		{
			this.icontrol=icontrol;
			// A null or unknown stored type reaches the default branch of the switch and selects
			// RIKA.
			machine=(String)icontrol.GetDBSetting(typeof(String),"MachineType");
			tbCom.Value=(int)icontrol.GetDBSetting(typeof(int),"ComPort");
			cbRead.Checked=(bool)icontrol.GetDBSetting(typeof(bool),"AutoReadResults");
			cbNotify.Checked=(bool)icontrol.GetDBSetting(typeof(bool),"NotifyToPresentResults");
			switch(machine)
			{
			case RIKA1:
				rbRika.Checked=true;
				break;
			// RIKA1 and RIKA2 both check rbRika, and rbRika saves as RIKA2, so a stored RIKA1
			// becomes RIKA2 once committed.
			case RIKA2:
				rbRika.Checked=true;
				break;
			case DISAG:
				rbDisag.Checked=true;
				break;
			case DISAGFULL:
				rbDisagFull.Checked=true;
				break;
			case SAM:
				rbSam.Checked=true;
				break;
			default:
				rbRika.Checked=true;
				break;
			}
		}

		/// <summary>
		/// Stops the RIKA service before any control exists; the public constructor runs this first
		/// through this().
		/// </summary>
		private MachineConfigDialog()
		{
			Rika.RikaSVC.Stop();
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components !=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineConfigDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbDisagFull = new System.Windows.Forms.RadioButton();
			this.bTest = new System.Windows.Forms.Button();
			this.rbRika = new System.Windows.Forms.RadioButton();
			this.rbDisag = new System.Windows.Forms.RadioButton();
			this.rbSam = new System.Windows.Forms.RadioButton();
			this.tbCom = new de.allalia.Libraries.Components.Textbox.DigitTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbNotify = new System.Windows.Forms.CheckBox();
			this.cbRead = new System.Windows.Forms.CheckBox();
			this.bCommit = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbDisagFull);
			this.groupBox1.Controls.Add(this.bTest);
			this.groupBox1.Controls.Add(this.rbRika);
			this.groupBox1.Controls.Add(this.rbDisag);
			this.groupBox1.Controls.Add(this.rbSam);
			this.groupBox1.Controls.Add(this.tbCom);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(7, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(375, 172);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Anschluß-Einstellungen";
			// 
			// rbDisagFull
			// 
			this.rbDisagFull.Location = new System.Drawing.Point(32, 81);
			this.rbDisagFull.Name = "rbDisagFull";
			this.rbDisagFull.Size = new System.Drawing.Size(326, 24);
			this.rbDisagFull.TabIndex = 6;
			this.rbDisagFull.Text = "DISAG RM III, RM III Universal, RM IV ";
			this.rbDisagFull.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
			// 
			// bTest
			// 
			this.bTest.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.bTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bTest.Location = new System.Drawing.Point(222, 21);
			this.bTest.Name = "bTest";
			this.bTest.Size = new System.Drawing.Size(147, 26);
			this.bTest.TabIndex = 5;
			this.bTest.Text = "Com-Port suchen";
			this.bTest.UseVisualStyleBackColor = false;
			this.bTest.Visible = false;
			this.bTest.Click += new System.EventHandler(this.Test_Click);
			// 
			// rbRika
			// 
			this.rbRika.Checked = true;
			this.rbRika.Location = new System.Drawing.Point(32, 56);
			this.rbRika.Name = "rbRika";
			this.rbRika.Size = new System.Drawing.Size(136, 24);
			this.rbRika.TabIndex = 4;
			this.rbRika.TabStop = true;
			this.rbRika.Text = "RIKA SAG1 / SAG2";
			this.rbRika.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
			// 
			// rbDisag
			// 
			this.rbDisag.Location = new System.Drawing.Point(32, 107);
			this.rbDisag.Name = "rbDisag";
			this.rbDisag.Size = new System.Drawing.Size(326, 24);
			this.rbDisag.TabIndex = 3;
			this.rbDisag.Text = "DISAG RM III und ältere (ohne Schußbild)";
			this.rbDisag.Visible = false;
			this.rbDisag.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
			// 
			// rbSam
			// 
			this.rbSam.Enabled = false;
			this.rbSam.Location = new System.Drawing.Point(32, 132);
			this.rbSam.Name = "rbSam";
			this.rbSam.Size = new System.Drawing.Size(136, 24);
			this.rbSam.TabIndex = 2;
			this.rbSam.Text = "SAM 4000";
			this.rbSam.Visible = false;
			this.rbSam.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
			// 
			// tbCom
			// 
			this.tbCom.Digit = 0;
			this.tbCom.Location = new System.Drawing.Point(90, 24);
			this.tbCom.Name = "tbCom";
			this.tbCom.Size = new System.Drawing.Size(63, 20);
			this.tbCom.TabIndex = 1;
			this.tbCom.Text = "0";
			this.tbCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Com-Port:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbNotify);
			this.groupBox2.Controls.Add(this.cbRead);
			this.groupBox2.Location = new System.Drawing.Point(7, 185);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(375, 77);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Optionen";
			// 
			// cbNotify
			// 
			this.cbNotify.Location = new System.Drawing.Point(14, 44);
			this.cbNotify.Name = "cbNotify";
			this.cbNotify.Size = new System.Drawing.Size(328, 24);
			this.cbNotify.TabIndex = 3;
			this.cbNotify.Text = "Nachfragen, ob Ergebnisse live angezeigt werden sollen";
			// 
			// cbRead
			// 
			this.cbRead.Location = new System.Drawing.Point(14, 20);
			this.cbRead.Name = "cbRead";
			this.cbRead.Size = new System.Drawing.Size(328, 24);
			this.cbRead.TabIndex = 2;
			this.cbRead.Text = "Automatisches Ergebnis-Auslesen bei Ergebniseingabe";
			// 
			// bCommit
			// 
			this.bCommit.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.bCommit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCommit.Location = new System.Drawing.Point(136, 268);
			this.bCommit.Name = "bCommit";
			this.bCommit.Size = new System.Drawing.Size(112, 24);
			this.bCommit.TabIndex = 2;
			this.bCommit.Text = "Übernehmen";
			this.bCommit.UseVisualStyleBackColor = false;
			this.bCommit.Click += new System.EventHandler(this.Commit_Click);
			// 
			// bCancel
			// 
			this.bCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(256, 268);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(120, 24);
			this.bCancel.TabIndex = 3;
			this.bCancel.Text = "Abbrechen";
			this.bCancel.UseVisualStyleBackColor = false;
			this.bCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// MachineConfigDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(388, 303);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bCommit);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MachineConfigDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = " Ringlese-Maschinen";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// TestDialog.Start returns -2 for no connection, -3 for a user cancel, -1 for an error,
		/// and otherwise the port it found.
		/// </summary>
		private void Test_Click(object sender, System.EventArgs e)
		{
			if(rbRika.Checked)
			{
				int port=new TestDialog().Start(rbRika.Text);
				switch(port)
				{
					case -2:
					{
						MessageBox.Show(this,"Keine Verbindung!",icontrol.GetApplicationName(),MessageBoxButtons.OK,MessageBoxIcon.Hand);
						break;
					}
					case -3:
					{
						MessageBox.Show(this,"Abbruch durch Benutzer!",icontrol.GetApplicationName(),MessageBoxButtons.OK,MessageBoxIcon.Hand);
						break;
					}
					case -1:
					{
						MessageBox.Show(this,"Fehler im Programm!?!",icontrol.GetApplicationName(),MessageBoxButtons.OK,MessageBoxIcon.Hand);
						break;
					}
					default:
					{
						MessageBox.Show(this,"Verbindung erfolgreich!",icontrol.GetApplicationName(),MessageBoxButtons.OK,MessageBoxIcon.Information);
						tbCom.Text=port.ToString();
						break;
					}
				}
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Restarts the RIKA service stopped in the private constructor.
			Rika.RikaSVC.Start();
			base.OnClosing (e);
		}

		private void Commit_Click(object sender, System.EventArgs e)
		{
			// Refreshes machine from the current buttons before saving; the handler ignores its
			// arguments, so nulls are accepted.
			Rb_CheckedChanged(null,null);
			icontrol.SetDBSetting("AutoReadResults",cbRead.Checked);
			icontrol.SetDBSetting("NotifyToPresentResults",cbNotify.Checked);
			icontrol.SetDBSetting("MachineType",machine);
			icontrol.SetDBSetting("ComPort",tbCom.Value);
			this.Close();
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Dispose();
		}

		/// <summary>
		/// The first checked button in the order SAM, DISAG, RIKA, DISAGFULL decides; with none
		/// checked, machine keeps its previous value.
		/// </summary>
		private void Rb_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rbSam.Checked)
			{
				machine=SAM;
				return;
			}
			if(rbDisag.Checked)
			{
				machine=DISAG;
				return;
			}
			if(rbRika.Checked)
			{
				machine=RIKA2;
				return;
			}
			if(rbDisagFull.Checked)
			{
				machine=DISAGFULL;
				return;
			}
		}
	}
}
