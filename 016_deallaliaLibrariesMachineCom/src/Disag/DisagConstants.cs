/*
 * Holds the ASCII control bytes for the DISAG serial line; the reading dialog ends records on CR,
 * and the service sends CR after its command.
 */
namespace de.allalia.Libraries.MachineCom.Disag
{
	/// <summary>
	/// Zusammenfassung für DisagConstants.
	/// </summary>
	public class DisagConstants
	{
		public DisagConstants()
		{
		}

		public const byte EOT=0x04;
		public const byte ENQ=0x05;
		public const byte ACK=0x06;
		public const byte STX=0x02;
		public const byte NAK=0x15;
		public const byte CR=0x0d;		


	}
}
