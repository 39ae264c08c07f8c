using System;

namespace de.allalia.Libraries.Zip.Checksums
{
	/// <summary>
	/// CRC-32 (Polynom 0xEDB88320, wie im ZIP-Format) über die mit Update übergebenen Bytes.
	/// </summary>
	public class Crc32
	{
		private const uint POLYNOM = 0xEDB88320;
		private static readonly uint[] table = CreateTable();

		private uint crc;

		public Crc32()
		{
			Reset();
		}

		/// <summary>
		/// Prüfsumme der bisher übergebenen Bytes.
		/// </summary>
		public long Value
		{
			get { return (long)(crc ^ 0xFFFFFFFF); }
		}

		public void Reset()
		{
			crc = 0xFFFFFFFF;
		}

		public void Update(byte[] buffer)
		{
			if (buffer == null)
				throw new ArgumentNullException("buffer");

			foreach (byte b in buffer)
				crc = table[(crc ^ b) & 0xFF] ^ (crc >> 8);
		}

		private static uint[] CreateTable()
		{
			uint[] t = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? POLYNOM ^ (c >> 1) : c >> 1;
				t[n] = c;
			}
			return t;
		}
	}
}
