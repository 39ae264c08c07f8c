/*
 * Start shows a modal dialog. One second later Start_Tick tries COM ports from portNum, which
 * starts at 1, up to 30. For each port it opens it, sends ESC 'E' CR and takes the first port
 * whose TestRead(15) returns any bytes. Start returns that port number, or FAILED when no port
 * answers or the 10-second timer fires, or ABORTED on cancel. The progress bar, with a maximum of
 * 30, is stepped for each port tried and each second by t_progress.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using de.allalia.Libraries.MachineCom;

namespace de.allalia.Libraries.MachineCom
{
	public class TestDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Negative, so these results never collide with a port number, which is always at least 1.
		/// </summary>
		public const int NOT_INITED = -1;
		public const int FAILED = -2;
		public const int ABORTED = -3;
		int _ret_val = NOT_INITED;

		private readonly System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
		private readonly System.Windows.Forms.Timer t_progress = new System.Windows.Forms.Timer();
		private readonly System.Windows.Forms.Timer t_start = new System.Windows.Forms.Timer();
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Label lMachine;
		private System.Windows.Forms.ProgressBar pBTime;
		private System.Windows.Forms.Label lComPort;

		private readonly System.ComponentModel.Container components;
		private CommPort cp;
		private int portNum = 1;

		public TestDialog()
		{
			InitializeComponent ();
			t_progress.Interval = 1000;
			t_start.Interval = 1000;
			t.Interval = 10000;
			t_start.Tick += new System.EventHandler(Start_Tick);
			t_progress.Tick += new System.EventHandler(Progress_Tick);
			t.Tick += new System.EventHandler(Timer_Tick);
			this.CenterToScreen();
		}

		public int Start(string machine)
		{
			this.lMachine.Text = "Teste Ringlese-Maschine:\n" + machine;
			this.lComPort.Text = "Teste Com-Port " + this.portNum;
			this.t_start.Start();
			// If an earlier call already set the result, the dialog is not shown again and that
			// result is returned.
			if(_ret_val == NOT_INITED)
			{
				this.ShowDialog();
			}
			// Stopped so that none of the three timers can fire after Start has returned.
			this.t.Stop();
			this.t_start.Stop();
			this.t_progress.Stop();
			return _ret_val;
		}

		private void Timer_Tick( object sender, System.EventArgs e )
		{
			// Sets only the result to FAILED and does not call Close, so the dialog stays open
			// until Start_Tick or cancel closes it.
			this.pBTime.Value = 10;
			this.t.Stop();
			this.t_progress.Stop();
			this.cp.Close();
			_ret_val = FAILED;
		}

		#region Initialisierung
		private void InitializeComponent()
		{
			this.bCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lMachine = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pBTime = new System.Windows.Forms.ProgressBar();
			this.lComPort = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// bCancel
			// 
			this.bCancel.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(169, 171);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(80, 24);
			this.bCancel.TabIndex = 0;
			this.bCancel.Text = "&Abbrechen";
			this.bCancel.UseVisualStyleBackColor = false;
			this.bCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lMachine);
			this.groupBox1.Location = new System.Drawing.Point(7, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(248, 48);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Ringlese-Maschine";
			// 
			// lMachine
			// 
			this.lMachine.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lMachine.Location = new System.Drawing.Point(6, 19);
			this.lMachine.Name = "lMachine";
			this.lMachine.Size = new System.Drawing.Size(236, 22);
			this.lMachine.TabIndex = 0;
			this.lMachine.Text = "RIKA SAG2";
			this.lMachine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lComPort);
			this.groupBox2.Location = new System.Drawing.Point(7, 61);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(248, 48);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Schnittstelle";
			// 
			// pBTime
			// 
			this.pBTime.Location = new System.Drawing.Point(6, 18);
			this.pBTime.Maximum = 30;
			this.pBTime.Name = "pBTime";
			this.pBTime.Size = new System.Drawing.Size(236, 20);
			this.pBTime.Step = 1;
			this.pBTime.TabIndex = 1;
			// 
			// lComPort
			// 
			this.lComPort.Location = new System.Drawing.Point(6, 21);
			this.lComPort.Name = "lComPort";
			this.lComPort.Size = new System.Drawing.Size(236, 21);
			this.lComPort.TabIndex = 2;
			this.lComPort.Text = "Com-Port ";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.pBTime);
			this.groupBox3.Location = new System.Drawing.Point(7, 117);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(248, 48);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Schnittstelle";
			// 
			// TestDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(261, 203);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TestDialog";
			this.ShowInTaskbar = false;
			this.Tag = "";
			this.Text = "Ringlese-Maschinen";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				components?.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// 30 is the progress bar's Maximum.
			this.pBTime.Value = 30;
			this.t_progress.Stop();
			this.t.Stop();
			this.cp?.Close();
			_ret_val = ABORTED;
			this.Close();
		}

		private byte[] Control(byte c)
		{
			return new byte[] {c};
		}

		private void Progress_Tick(object sender, System.EventArgs e)
		{
			this.pBTime.PerformStep();
		}

		private void Start_Tick(object sender, System.EventArgs e)
		{
			// Stopped first so that the scan runs once.
			t_start.Stop();
			this.t.Start();
			this.t_progress.Start();
			while(portNum <= 30)
			{
				cp = CommPort.GetInstance(portNum);
				cp.PortNum = portNum;
				// An instance that is already open is closed first so that Open starts fresh.
				if(cp.Opened)
				{
					cp.Close();
				}
				
				if(!cp.Open())
				{
					portNum++;
					this.pBTime.PerformStep();
					cp.Close();
					this.lComPort.Text = "Com-Port " + this.portNum + ": Warte auf Antwort...";
					this.Refresh();
					continue;
				}

				cp.Write(Control(CommPort.ESC));
				cp.Write(new byte[]{(byte) 'E'});
				cp.Write(Control(CommPort.CR));
				byte[] b = cp.TestRead(15);
				// Any non-empty reply counts as the machine answering on this port.
				if (b.Length > 0)
				{
					cp.Close();
					_ret_val = portNum;
					// Close ends the dialog, which returns ShowDialog to Start (a form disposed in its own ShowDialog leaves its owner disabled on Mono).
					this.Close();
					return;
				}
				portNum++;
				this.pBTime.PerformStep();
				cp.Close();
				this.lComPort.Text = "Teste Com-Port " + this.portNum + ": Warte auf Antwort...";
				this.Refresh();
			}
			// Reached with portNum at 31 after every port from 1 to 30 failed.
			_ret_val = FAILED;
			cp.Close();
			this.Close();
		}
	}
}
