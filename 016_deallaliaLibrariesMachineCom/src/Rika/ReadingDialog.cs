/*
 * ReadShots starts a background thread and then blocks in the modal ShowDialog until that thread,
 * a timer tick or the cancel button closes the form. The thread sends D3, then polls with SYN; if
 * the reply byte is not 1, a one-second timer repeats the poll, with a static flag skipping
 * overlapping ticks. Once data is ready, Read parses a fixed-width ASCII frame into Shot_old
 * entries in shots and ends the exchange with FF and D0. A FormatException, a TimeoutException or
 * cancel sets cancelled, so ReadShots returns null. SetSettings is a separate exchange that sends
 * the series and shot counts.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using de.allalia.Libraries.MachineCom.data;

namespace de.allalia.Libraries.MachineCom.Rika
{
	/// <summary>
	/// Waits on a background thread for a shot series and collects Shot_old entries. ReadShots
	/// returns them, or null if the user cancels or a frame cannot be read.
	/// </summary>
	public class ReadingDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Label lMachine;
		private System.Windows.Forms.Label lState;
		private System.Threading.Timer t;
		private ArrayList shots;
		private CommPort cp;
		private string machine;
		private System.Threading.Thread reading;
		private readonly IMComControl icontrol;
		/// <summary>
		/// Static, so it is shared by every ReadingDialog instance; it is set while a timer tick is
		/// polling or reading and cleared when that work ends.
		/// </summary>
		private static bool thread_running = false;
		private bool cancelled = false;

		public ReadingDialog(IMComControl icontrol) : this()
		{
			this.icontrol = icontrol;
			this.Text = icontrol.GetApplicationName();
		}

		private ReadingDialog()
		{
			this.shots = new ArrayList();
			InitializeComponent ();
			this.CenterToScreen();
			// Lets BeginReading, TryRead and Read call Close and touch the form from non-UI
			// threads; the flag is static and applies process-wide.
			System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
		}

		public ArrayList ReadShots( string machine, CommPort port )
		{
			this.cp = port;
			this.machine = machine;
			this.lState.Text = "Warte auf Ergebnis...";
			this.lMachine.Text = "Ringlese-Maschine:\n" + this.machine;
			ThreadStart ts = new ThreadStart(this.BeginReading);
			reading = new System.Threading.Thread(ts) { Name = this.machine + "-Auswertungsstart", Priority = ThreadPriority.AboveNormal };
			reading.Start();
			// Blocks until Close is called from the reading thread, a timer thread or
			// Cancel_Click.
			ShowDialog();

			return this.cancelled ? null : this.shots;
		}

		private void BeginReading()
		{
			cp.Write(Control(RIKAConstants.D3)); //211
			this.icontrol.LogInUserProtocoll(this, "Anmeldung für Rest-Serie");
			cp.Write(Control(RIKAConstants.SYN)); //22
			// The reply byte's numeric value is compared, so byte 1 becomes "1", then 1, and
			// reading starts at once; any other value falls through to timed polling.
			if(short.Parse(cp.Read(1)[0].ToString()) == 1)
			{
				this.TryRead();
				return;
			}
			TimerCallback tc = new TimerCallback(Timer_Tick);
			// First tick after 1000 ms, then every 1000 ms on a thread-pool thread.
			this.t = new System.Threading.Timer(tc, null, 1000, 1000);
		}

		private void Timer_Tick(object o)
		{
			// A tick that runs into a slow read would otherwise poll the port again in the middle
			// of a frame.
			if(ReadingDialog.thread_running)
				return;

			ReadingDialog.thread_running = true;
			cp.Write(Control(RIKAConstants.SYN)); //22
	
			if(short.Parse(cp.Read(1)[0].ToString()) == 1)
			{
				// Disposed before reading so that no further ticks start while the frame is
				// consumed.
				this.t.Dispose();
				this.TryRead();
				return;
			}
			else
			{
				ReadingDialog.thread_running = false;
			}
		}

		private void TryRead()
		{
			try
			{
				this.Read();
			}
			catch (Exception e) when (e is FormatException || e is TimeoutException)
			{
				this.cancelled = true;
				ReadingDialog.thread_running = false;
				this.Close();
			}
		}

		private void Read()
		{
			icontrol.LogInUserProtocoll(this, "Daten vorhanden, übertragung wird begonnen");
			// The header fields are read and discarded, 9+4+9+3+3 = 28 bytes, before the shot
			// count.
			cp.Read(9); // 1*SOH 4*'SUSUS' 4*'0301' = 9 Stellen

			cp.Read(4); // 4 '0000' == Länge der Schusszahl
			cp.Read(9); // 6 '008002' 3*'115' = 9 Stellen
			cp.Read(3); // '8' Kennung für RIKA-Software
			cp.Read(3); // 1* 4: EOT; 1*CR; 1*ACK == 3 Stellen

			byte[] ab = cp.Read(4);
			// Only the first three ASCII digits form the count: "012" followed by a fourth byte
			// gives 12 shots, and the fourth byte is not used.
			int schusszahl = int.Parse( ((char)ab[0]).ToString()+((char)ab[1]).ToString()+((char)ab[2]).ToString());
			// Each shot record is 4+6+7+7 = 24 bytes.
			for( int i = 0 ; i < schusszahl ; i++ )
			{
				ab = cp.Read(4);
				// Three digits with the point after two, e.g. "104" -> "10.4". double.Parse uses
				// the invariant culture, which treats '.' as the decimal separator.
				double ring = double.Parse(((char)ab[0]).ToString()+((char)ab[1]).ToString()+"."+((char)ab[2]).ToString(), CultureInfo.InvariantCulture);
				cp.Read(6);
				ab = cp.Read(7);
				// Six digits with a point before the last: "012345" gives 1234.5, and Math.Round's
				// default rounding to even gives 1234. The seventh byte is not used.
				int x = (int) Math.Round(double.Parse(((char)ab[0]).ToString()+((char)ab[1]).ToString()+((char)ab[2]).ToString()+((char)ab[3]).ToString()+((char)ab[4]).ToString()+"."+((char)ab[5]).ToString(), CultureInfo.InvariantCulture));

				ab = cp.Read(7);
				int y = (int) Math.Round( double.Parse(((char)ab[0]).ToString()+((char)ab[1]).ToString()+((char)ab[2]).ToString()+((char)ab[3]).ToString()+((char)ab[4]).ToString()+"."+((char)ab[5]).ToString(), CultureInfo.InvariantCulture) );

				this.shots.Add( new Shot_old(ring,new Point(x,y)) );
			}
			
			// If the byte is not EOT, only the log entry is skipped and the closing steps still
			// run.
			if( (int) short.Parse(cp.Read(1).GetValue(0).ToString()) == RIKAConstants.EOT ) //4
			{
				icontrol.LogInUserProtocoll(this, "EOT gemeldet: RIKA-Auswertung beendet!");
			}
			
			cp.Read(1); //CR  
			cp.Write(Control(RIKAConstants.FF)); //12
			cp.Write(Control(RIKAConstants.D0)); //208
			this.Close();
			ReadingDialog.thread_running = false;
		}

		#region Initialisierung
		private readonly System.ComponentModel.Container components;

		private void InitializeComponent()
		{
			this.bCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lMachine = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lState = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// bCancel
			// 
			this.bCancel.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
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
			this.groupBox1.Location = new System.Drawing.Point(0, -4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(248, 56);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// lMachine
			// 
			this.lMachine.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lMachine.Location = new System.Drawing.Point(8, 7);
			this.lMachine.Name = "lMachine";
			this.lMachine.Size = new System.Drawing.Size(232, 46);
			this.lMachine.TabIndex = 0;
			this.lMachine.Text = "Ringlese-Maschine: RIKA SAG2";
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
			this.lState.Location = new System.Drawing.Point(8, 14);
			this.lState.Name = "lState";
			this.lState.Size = new System.Drawing.Size(232, 16);
			this.lState.TabIndex = 1;
			this.lState.Text = "Warte auf X. Schuß...";
			this.lState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ReadingDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(248, 112);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ReadingDialog";
			this.ShowInTaskbar = false;
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.t?.Dispose();
			// The timer is disposed first so that no new tick starts polling after the thread is
			// stopped.
			this.reading.Abort();
			// ReadShots then returns null, which tells its caller that reading was cancelled.
			this.cancelled = true;
			this.Close();
		}

		private byte[] Control(byte c)
		{
			return new byte[]{c};
		}

		/// <summary>
		/// Returns false as soon as a reply byte equals NUL_NO_DATA (0); any other reply byte
		/// counts as acceptance.
		/// </summary>
		public bool SetSettings(CommPort port, int serien, int schuss)
		{
			this.cp = port;
			cp.Write(Control(RIKAConstants.ESC)); //esc
			cp.Write(new byte[]{(byte) 'S'});
			// The series count goes out as three ASCII digits, so 5 is sent as "005".
			cp.Write(this.FillByteArray(serien, 3));
			cp.Write(Control(RIKAConstants.CR)); //cr
			if(cp.Read(1)[0] == RIKAConstants.NUL_NO_DATA)
			{
				return false;
			}
			cp.Write(Control(RIKAConstants.ESC)); //esc
			cp.Write(new byte[]{(byte) 'U'});
			// schuss must be 0 to 9: 5 becomes '5', byte 53, while a two-digit value makes
			// char.Parse throw FormatException.
			cp.Write(new byte[]{(byte) char.Parse(schuss.ToString())});
			cp.Write(Control(RIKAConstants.CR)); //cr
			if(cp.Read(1)[0] == RIKAConstants.NUL_NO_DATA)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Left-pads the decimal text with '0' up to _length and returns its character codes, so
		/// (12, 3) gives "012". Text longer than _length yields an empty array.
		/// </summary>
		private byte[] FillByteArray(object _value, int _length)
		{
			string s = _value.ToString();
			if(s.Length > _length)
			{
				return new byte[0];
			}
			while(s.Length < _length)
			{
				s = "0" + s;
			}
			byte[] b = new byte[_length];
			int bi = 0;
			foreach(char c in s)
			{
				b[bi++] = (byte) c;
			}
			return b;
		}
	}
}
