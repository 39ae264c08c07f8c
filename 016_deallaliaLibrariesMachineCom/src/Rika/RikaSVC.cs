/*
 * Keeps one port, timer, port number and IMComControl in static fields for the whole process. Init
 * disposes any earlier timer and port, reads the "ComPort" setting and creates the port and a
 * thread named "RIKASVC" without starting it. Timer_Tick reopens the port, sends ESC 'E' CR and
 * reads 30 bytes. It reports the machine mode as true on success and false on any exception.
 */
using System.Threading;

namespace de.allalia.Libraries.MachineCom.Rika
{
	public class RikaSVC
	{
		private static System.Threading.Timer timer;
		private static CommPort port;
		private static Thread t;
		private static int portNum;
		private static IMComControl icontrols;

		private static void Init(IMComControl _icontrols)
		{
			if(RikaSVC.timer != null)
			{
				RikaSVC.timer.Dispose();
				RikaSVC.port.Close();
				RikaSVC.timer = null;
				RikaSVC.port = null;
			}
			// Only the first non-null controller is kept, and later calls ignore the one they
			// pass.
			if(RikaSVC.icontrols == null)
			{
				RikaSVC.icontrols = _icontrols;
			}
			RikaSVC.portNum = (int)RikaSVC.icontrols.GetDBSetting(typeof (int), "ComPort");
			RikaSVC.port = CommPort.GetInstance(RikaSVC.portNum);
			RikaSVC.t = new Thread(new ThreadStart(RikaSVC.Start)){Name = "RIKASVC"};
		}

		public static void Start()
		{
		}

		public static void Stop()
		{
		}

		private static byte[] Control(byte b)
		{
			return new byte[]{b};
		}

		private static void Timer_Tick(object sender)
		{
			try
			{
				if(RikaSVC.port.Opened)
				{
					RikaSVC.icontrols.SetMachineMode(false);
					RikaSVC.port.Close();
					RikaSVC.port = CommPort.GetInstance(RikaSVC.portNum);
					RikaSVC.port.Open();
				}
				else
				{
					RikaSVC.port.Open();
				}
				// 27 and 13 equal RIKAConstants.ESC and CR.
				RikaSVC.port.Write(RikaSVC.Control(27));
				RikaSVC.port.Write(new byte[]{ 69});
				RikaSVC.port.Write(RikaSVC.Control(13));
				RikaSVC.port.Read(30);
				RikaSVC.icontrols.SetMachineMode(true);
				RikaSVC.port.Close();
			}
			catch
			{
				// Reached on any failure in opening, writing or the 30-byte read, so the mode is
				// set to false.
				RikaSVC.icontrols.SetMachineMode(false);
			}
		}
	}
}
