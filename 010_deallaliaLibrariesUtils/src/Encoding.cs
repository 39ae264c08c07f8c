/*
 * Encode shifts every char code up by one and Decode shifts it back down by one, so
 * Decode(Encode(s)) returns s.
 */
namespace de.allalia.Libraries.Utils
{
	public class Encoding
	{	
		public static string Encode(string text)
		{
			string buf = "";
			foreach (char c in text)	
				buf += ((char)(c+1)).ToString();

			return buf;
		}

		public static string Decode(string text)
		{
			string buf = "";
			foreach (char c in text)	
				buf += ((char)(c-1)).ToString();

			return buf;
		}	
	}
}
