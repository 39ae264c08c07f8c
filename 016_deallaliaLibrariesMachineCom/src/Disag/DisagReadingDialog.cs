/*
 * Reads shot values from a DISAG machine over a serial port while a small modal dialog shows
 * progress. The constructor opens the port as COM plus the given number at 1200 baud with ASCII
 * encoding and attaches the DataReceived handler, so ReadShots must follow construction. The
 * handler collects CR-terminated records, keeps the integer part of each, and closes the form once
 * shotCount values are in. Cancel also closes the form. ReadShots then closes the port and returns
 * whatever was collected. The handler runs on the serial port's event thread and updates the label
 * and closes the form directly, which is why cross-thread checks are switched off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace de.allalia.Libraries.MachineCom.Disag
{
	using System.IO.Ports;
	using System.Text;
	using de.allalia.Libraries.MachineCom.data;

	/// <summary>
	/// Zusammenfassung für DisagReadingDialog.
	/// </summary>
	public class DisagReadingDialog : System.Windows.Forms.Form 
	{

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Label lMachine;
		private System.Windows.Forms.Label lState;
        private readonly List<XShot> shots;
        private readonly int shotCount;
		private SerialPort serialPortDisag;

		/// <summary>
		/// Buffer for the record being received; characters pile up here across DataReceived events
		/// until a CR ends the record.
		/// </summary>
		private String str="";

		public DisagReadingDialog(int shotCount,String portNum)
		{
			InitializeComponent();
	
			Control.CheckForIllegalCrossThreadCalls = false;
			this.shotCount=shotCount;
			shots=new List<XShot>();
			// A portNum of "3" gives the port name "Com3".
			serialPortDisag.PortName = "Com"+portNum;
			serialPortDisag.Encoding=Encoding.ASCII;
			// Open throws if the port cannot be opened, so construction fails before the handler
			// is attached.
			serialPortDisag.Open();
			serialPortDisag.DataReceived += SerialPortDisag_DataReceived;
			CenterToScreen();
		}
		
		public List<XShot> ReadShots()
		{
			lState.Text="Warte auf Ergebnis...";
			lMachine.Text="Ringlese-Maschine:\n DISAG";
			lState.Text="Warte auf 1. Schuß...";
			// Blocks until the handler closes the form after shotCount shots or the user cancels.
			this.ShowDialog();
			// After a cancel, the list returned may hold fewer than shotCount shots.
			serialPortDisag.Close();
			return shots;
		}

		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
			this.bCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lMachine = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lState = new System.Windows.Forms.Label();
			this.serialPortDisag = new System.IO.Ports.SerialPort(this.components);
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			this.bCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.bCancel.Location = new System.Drawing.Point(88, 34);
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
			this.groupBox1.Location = new System.Drawing.Point(0, - 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(248, 56);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// lMachine
			// 
			this.lMachine.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lMachine.Location = new System.Drawing.Point(8, 7);
			this.lMachine.Name = "lMachine";
			this.lMachine.Size = new System.Drawing.Size(232, 46);
			this.lMachine.TabIndex = 0;
			this.lMachine.Text = "Ringlese-Maschine: DISAG";
			this.lMachine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lState);
			this.groupBox2.Controls.Add(this.bCancel);
			this.groupBox2.Location = new System.Drawing.Point(0, 48);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(248, 64);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			// 
			// lState
			// 
			this.lState.Location = new System.Drawing.Point(8, 13);
			this.lState.Name = "lState";
			this.lState.Size = new System.Drawing.Size(232, 16);
			this.lState.TabIndex = 1;
			this.lState.Text = "Warte auf X. Schuß...";
			this.lState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DisagReadingDialog
			// 
			this.serialPortDisag.BaudRate = 1200;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(248, 112);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DisagReadingDialog";
			this.ShowInTaskbar = false;
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void Cancel_Click(object sender, System.EventArgs e)
		{
			serialPortDisag.Close();
			Close();
		}

		/// <summary>
		/// Collects characters into str until a CR arrives. A record counts only if it has more
		/// than one non-space character and contains a '.'. The integer part before the first '.'
		/// becomes the shot value, so " 9.7\r" gives 9. A record with no '.', or whose integer part
		/// cannot be read, is dropped from str.
		/// </summary>
		private void SerialPortDisag_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			char c;
			foreach(byte b in Encoding.Default.GetBytes(serialPortDisag.ReadExisting()))
			{
				c=Convert.ToChar(Convert.ToInt32(b));
				str+=c.ToString();
				if(b.CompareTo(DisagConstants.CR)==0 &&str.Trim().Length>1)
				{
					if(str.Contains(".")==true)
					{
						str=str.Substring(0,str.IndexOf("."));
						int value;
						// Control characters, such as a line feed left at the start of the buffer,
						// are removed before parsing.
						if(!int.TryParse(new String(Array.FindAll(str.ToCharArray(), delegate(char ch) { return !Char.IsControl(ch); })), out value))
						{
							str="";
							continue;
						}
						XShot shot=new XShot();
						shot.Value=value;
						shots.Add(shot);
						// Closing here ends ShowDialog in ReadShots, which then returns the list.
						if(shots.Count==shotCount)
						{
							str="";
							Close();
						}
						else
						{
							// After two shots, the label reads "Warte auf 3. Schuß...".
							lState.Text="Warte auf "+(shots.Count+1)+". Schuß...";
							str="";
						}
					}
					else
					{
						str="";
					}
				}
			}
		}

	}
}
