/*
 * Converts text: German special characters to and from a DBF character set, escaping text for HTML
 * and partly unescaping it, 1 to 20 to and from Roman numerals, parsing day-first dates, counting
 * regex matches and cutting strings to a length. Every converter walks the input char by char or
 * replaces fixed substrings, so characters outside its table pass through unchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace de.allalia.Libraries.Utils
{
	public class StringUtil
	{	
		public const char UNICODE_ARROW_UP = 'ᐃ';
		public const char UNICODE_ARROW_DOWN = 'ᐁ';

		/// <summary>
		/// Maps the char codes of a DBF text to German letters; ConvertToDBF holds the same table
		/// reversed, since each literal it writes has exactly the code matched here.
		/// </summary>
		public static string ConvertFromDBF(string _string)
		{
			string buffer = "";
			foreach (char c in _string)
			{	
				switch((int)c)	
				{
					case 34:	//"
						// A double quote becomes a single quote, while ConvertToDBF turns single
						// quotes into double quotes, so a single quote already in the DBF text
						// comes back as a double quote after a round trip.
						buffer += "\'";
						break;
					case 179:
						buffer += "ü";
						break;
					case 218:
						buffer += "é";
						break;
					case 247:
						buffer += "ö";
						break;
					case 245:
						buffer += "ä";
						break;
					case 9600:
						buffer += "ß";
						break;
					case 9604:
						buffer += "Ü";
						break;
					default:
						buffer += c.ToString();
						break;
				}
			}
			return buffer;
		}

		/// <summary>
		/// Null input throws at the foreach, as in the other char-by-char converters.
		/// </summary>
		public static string ConvertToDBF(string _string)
		{
			string buffer = "";
			foreach (char c in _string)
			{
				switch(c)
				{
					case '\'':
						buffer += "\"";
						break;
					case 'ü':
						buffer += "³";
						break;
					case 'é':
						buffer += "Ú";
						break;
					case 'ö':
						buffer += "÷";
						break;
					case 'ä':
						buffer += "õ";
						break;
					case 'ß':
						buffer += "▀";
						break;
					case 'Ü':
						buffer += "▄";
						break;
					default:
						buffer += c.ToString();
						break;
				}
			}
			return buffer;
		}

		/// <summary>
		/// Konvertiert einen Text so, dass er für die Anzeige in einer
		/// HTML-Seite geeignet ist.
		/// </summary>
		/// <param name="_string"></param>
		/// <returns></returns>
		public static string ConvertToHTML(string _string)
		{
			string buffer = "";
			foreach (char c in _string)
			{
				switch(c)
				{
					case 'Ä':
						buffer += "&Auml;";
						break;
					case 'Ö':
						buffer += "&Ouml;";
						break;
					case 'Ü':
						buffer += "&Uuml;";
						break;
					case 'ä':
						buffer += "&auml;";
						break;
					case 'ö':
						buffer += "&ouml;";
						break;
					case 'ü':
						buffer += "&uuml;";
						break;
					case 'À':
						buffer += "&Agrave;";
						break;
					case 'Á':
						buffer += "&Aacute;";
						break;
					case 'Â':
						buffer += "&Acirc;";
						break;
					case 'È':
						buffer += "&Egrave;";
						break;
					case 'É':
						buffer += "&Eacute;";
						break;
					case 'Ê':
						buffer += "&Ecirc;";
						break;
					case 'Ò':
						buffer += "&Ograve;";
						break;
					case 'Ó':
						buffer += "&Oacute;";
						break;
					case 'Ô':						
						buffer += "&Ocirc;";
						break;
					case 'Õ':
						buffer += "&Otilde;";
						break;
					case 'Ù':
						buffer += "&Ugrave;";
						break;
					case 'Ú':
						buffer += "&Uacute;";
						break;
					case 'Û':
						buffer += "&Ucirc;";
						break;
					case 'à':
						buffer += "&agrave;";
						break;
					case 'á':
						buffer += "&aacute;";
						break;
					case 'â':
						buffer += "&acirc;";
						break;
					case 'å':
						buffer += "&aring;";
						break;
					case 'æ':
						buffer += "&aelig;";
						break;
					case 'ç':
						buffer += "&ccedil;";
						break;
					case 'è':
						buffer += "&egrave;";
						break;
					case 'é':
						buffer += "&eacute;";
						break;
					case 'ê':
						buffer += "&ecirc;";
						break;
					case 'ë':
						buffer += "&euml;";
						break;
					case 'ì':
						buffer += "&igrave;";
						break;
					case 'í':
						buffer += "&iacute;";
						break;
					case 'î':
						buffer += "&icirc;";
						break;
					case 'ñ':
						buffer += "&ntilde;";
						break;
					case 'ò':
						buffer += "&ograve;";
						break;
					case 'ó':
						buffer += "&oacute;";
						break;
					case 'ô':
						buffer += "&ocirc;";
						break;
					case 'ù':
						buffer += "&ugrave;";
						break;
					case 'ú':
						buffer += "&uacute;";
						break;
					case 'û':
						buffer += "&ucirc;";
						break;
					case 'ý':
						buffer += "&yacute;";
						break;
					case 'ÿ':
						buffer += "&yuml;";
						break;
					case 'ß':
						buffer += "&szlig;";
						break;
					case '"':
						buffer += "&quot;";
						break;
					// The ampersand is escaped too, so an entity already in the input is escaped
					// again: &amp; becomes &amp;amp;.
					case '&':
						buffer += "&amp;";
						break;
					case '<':
						buffer += "&lt;";
						break;
					case '>':
						buffer += "&gt;";
						break;
					default:
						buffer += c.ToString();
						break;
				}
			}
			return buffer;
		}

		public static string ConvertFromHTML(string _string)
		{
			// Reverses only the seven German entities; &amp;, &quot;, &lt;, &gt; and the
			// accented-letter entities from ConvertToHTML stay encoded.
			string buffer = (string) _string.Clone();

			buffer = buffer.Replace("&Auml;", "Ä");
			buffer = buffer.Replace("&Ouml;", "Ö");
			buffer = buffer.Replace("&Uuml;", "Ü");
			buffer = buffer.Replace("&auml;", "ä");
			buffer = buffer.Replace("&ouml;", "ö");
			buffer = buffer.Replace("&uuml;", "ü");
			buffer = buffer.Replace("&szlig;", "ß");

			return buffer;
		}

		/// <summary>
		/// Gibt die Ziffer als Römische Zahl wieder (bis 20)
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public static string GetRoman(int i)
		{
			// Any value outside 1 to 20, including 0 and negatives, returns an empty string.
			switch(i)
			{
				case 1:
					return "I";
				case 2:
					return "II";
				case 3:
					return "III";
				case 4:
					return "IV";
				case 5:
					return "V";
				case 6:
					return "VI";
				case 7:
					return "VII";
				case 8:
					return "VIII";
				case 9:
					return "IX";
				case 10:
					return "X";
				case 11:
					return "XI";
				case 12:
					return "XII";
				case 13:
					return "XIII";
				case 14:
					return "XIV";
				case 15:
					return "XV";
				case 16:
					return "XVI";
				case 17:
					return "XVII";
				case 18:
					return "XVIII";
				case 19:
					return "XIX";
				case 20:
					return "XX";
				default:
					return "";
			}
		}

		public static int ConvertRoman(string sRoman)
		{
			// Matches exactly and case-sensitively; lowercase, spaces or values above XX return
			// -1, and null also falls to default.
			switch(sRoman)
			{
				case "I":
					return 1;
				case "II":
					return 2;
				case "III":
					return 3;
				case "IV":
					return 4;
				case "V":
					return 5;
				case "VI":
					return 6;
				case "VII":
					return 7;
				case "VIII":
					return 8;
				case "IX":
					return 9;
				case "X":
					return 10;
				case "XI":
					return 11;
				case "XII":
					return 12;
				case "XIII":
					return 13;
				case "XIV":
					return 14;
				case "XV":
					return 15;
				case "XVI":
					return 16;
				case "XVII":
					return 17;
				case "XVIII":
					return 18;
				case "XIX":
				// IXX is accepted as a second spelling of 19, though GetRoman never produces it.
				case "IXX":
					return 19;
				case "XX":
					return 20;
				default:
					return -1;
			}
		}


		/// <summary>
		/// Reads the day from positions 0-1, the month from 3-4 and the year from 6-9 without
		/// checking the separators; shorter input throws ArgumentOutOfRangeException, non-digits
		/// throw FormatException, and an impossible day or month makes the DateTime constructor
		/// throw.
		/// </summary>
		public static DateTime ToDateTime(string sDate)
		{
			//TT.MM.JJJJ
			return new DateTime(int.Parse(sDate.Substring(6,4)),int.Parse(sDate.Substring(3,2)),int.Parse(sDate.Substring(0,2)));
		}


		/// <summary>
		/// Gibt den Anzahl der Matches des angegebenen Patterns im inputString
		/// </summary>
		public static int Find(string inputString, string pattern)
		{				
			// The pattern is compiled on every call; an invalid pattern throws ArgumentException.
			Regex regex = new Regex(pattern);
			// Matches do not overlap: pattern aa in aaaa counts 2.
			return regex.Matches(inputString).Count;
		}

        public static string First(string inputString, int length)
        {
            if (inputString == null)
                return null;

            // Math.Min keeps the cut inside the string: First of abc with 5 gives abc; a negative
            // length still throws.
            return inputString.Substring(0, Math.Min(inputString.Length, length));
        }
	}
}
