/*
 * Single-byte control codes that the RIKA dialogs write to the serial port or compare replies
 * against, such as D3 and SYN to poll, FF and D0 to finish, and EOT and NUL_NO_DATA in replies.
 */
namespace de.allalia.Libraries.MachineCom.Rika
{
	public class RIKAConstants
	{
		public const byte D0 = 208;
		public const byte D1 = 209;
		public const byte D2 = 210;
		public const byte D3 = 211;
		public const byte D4 = 212;
		public const byte D5 = 213;
		public const byte SYN = 22;
		public const byte SOH = 1;
		public const byte EOT = 4;
		public const byte FF = 12;
		public const byte BS = 8;
		public const byte ESC = 27;
		public const byte CR = 13;
		public const byte ACK = 6;
		public const byte NUL_NO_DATA = 0;
		/// <summary>
		/// Same value as NUL_NO_DATA, so a reply byte compared against either cannot tell the two
		/// apart.
		/// </summary>
		public const byte NUL_NOT_COMMITTED = 0;

		public RIKAConstants()
		{
		}
	}
}
