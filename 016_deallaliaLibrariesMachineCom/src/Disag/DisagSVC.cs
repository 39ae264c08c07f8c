/*
 * Static helper that checks whether a DISAG machine answers on the configured COM port. Init
 * disposes any earlier timer and port, reads the "ComPort" setting, takes the CommPort instance
 * for it, and prepares a thread named "RIKASVC" on Start without starting it. Timer_Tick opens the
 * port, sends 'E' and CR, reads, and reports success or failure through SetMachineMode.
 */
namespace de.allalia.Libraries.MachineCom.Disag
{
	/// <summary>
	/// Zusammenfassung für DisagSVC.
	/// </summary>
	public class DisagSVC
	{
		private static System.Threading.Timer timer;
		private static CommPort port;
		private static System.Threading.Thread t;
		private static int portNum;
		private static IMComControl icontrols;
		
		private static void Init(IMComControl _icontrols)
		{
			if (timer!=null)
			{
				timer.Dispose();
				port.Close();
				timer=null;
				port=null;
			}

			// Only the first non-null control is kept; later Init calls ignore their argument.
			if (icontrols==null)
			{
				icontrols=_icontrols;
			}
			portNum=(int)icontrols.GetDBSetting(typeof(int),"ComPort");
			port = CommPort.GetInstance(portNum);
			t=new System.Threading.Thread(new System.Threading.ThreadStart(Start));
			t.Name="RIKASVC";
		}

		public static void Start()
		{
		}

		public static void Stop()
		{
		}

		/// <summary>
		/// Wraps one byte in a one-element array, the form port.Write takes.
		/// </summary>
		private static byte[] Control(byte b)
		{
			byte[] ret=new byte[1];
			ret[0]=b;
			return ret;
		}

		private static void Timer_Tick(object sender)
		{
			try
			{
				// An already open port is closed and fetched anew, and machine mode is set to
				// false before the fresh open.
				if(port.Opened==true)
				{
					icontrols.SetMachineMode(false);
					port.Close();
					port = CommPort.GetInstance(portNum);					
					port.Open();
				}
				else
				{
					port.Open();
				}
				port.Write(Control((byte)'E'));
				port.Write(Control(DisagConstants.CR));
				port.Read(30);
				icontrols.SetMachineMode(true);
				port.Close();
			} 
			catch
			{
				icontrols.SetMachineMode(false);				
			}
		}
	}
}
