using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace de.allalia.Libraries.MachineCom
{
	/// <summary>
	/// Schmale Byte-Schnittstelle für die Prüf- und Lesedialoge: ein Exemplar je Portnummer,
	/// geöffnet über SerialPort ("COM" + Portnummer, 9600 8N1, ohne Handshake).
	/// </summary>
	public class CommPort
	{
		public const byte ESC = 0x1B;
		public const byte CR = 0x0D;

		/// <summary>
		/// Wartezeit für Read, bis alle angeforderten Bytes da sind.
		/// </summary>
		private const int READ_TIMEOUT = 10000;
		/// <summary>
		/// Wartezeit für TestRead auf die erste Antwort und auf jedes weitere Byte.
		/// </summary>
		private const int TEST_TIMEOUT = 500;

		private static readonly Dictionary<int, CommPort> instances = new Dictionary<int, CommPort>();
		private SerialPort port;

		private CommPort(int portNum)
		{
			this.PortNum = portNum;
		}

		public static CommPort GetInstance(int portNum)
		{
			lock(instances)
			{
				if(!instances.TryGetValue(portNum, out CommPort cp))
				{
					cp = new CommPort(portNum);
					instances[portNum] = cp;
				}
				return cp;
			}
		}

		public int PortNum { get; set; }

		public bool Opened
		{
			get { return port != null && port.IsOpen; }
		}

		/// <summary>
		/// Öffnet den Port; false, wenn er nicht geöffnet werden kann.
		/// </summary>
		public bool Open()
		{
			if(Opened)
				return true;
			port = new SerialPort
			{
				PortName = "COM" + PortNum,
				BaudRate = 9600,
				DataBits = 8,
				Parity = Parity.None,
				StopBits = StopBits.One,
				Handshake = Handshake.None,
				ReadTimeout = READ_TIMEOUT
			};
			try
			{
				port.Open();
				return true;
			}
			catch(Exception)
			{
				port.Dispose();
				port = null;
				return false;
			}
		}

		public void Close()
		{
			if(port != null)
			{
				port.Close();
				port.Dispose();
				port = null;
			}
		}

		public void Write(byte[] data)
		{
			port.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Liest genau count Bytes; wirft eine TimeoutException, wenn sie nicht rechtzeitig kommen.
		/// </summary>
		public byte[] Read(int count)
		{
			byte[] data = new byte[count];
			int read = 0;
			while(read < count)
			{
				read += port.Read(data, read, count - read);
			}
			return data;
		}

		/// <summary>
		/// Liest höchstens count Bytes, die innerhalb kurzer Zeit eintreffen; ohne Antwort ein leeres Feld.
		/// </summary>
		public byte[] TestRead(int count)
		{
			List<byte> data = new List<byte>();
			DateTime until = DateTime.Now.AddMilliseconds(TEST_TIMEOUT);
			while(data.Count < count && DateTime.Now < until)
			{
				if(port.BytesToRead > 0)
				{
					data.Add((byte)port.ReadByte());
					until = DateTime.Now.AddMilliseconds(TEST_TIMEOUT);
				}
				else
				{
					Thread.Sleep(10);
				}
			}
			return data.ToArray();
		}
	}
}
