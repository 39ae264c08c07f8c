/*
 * Appends timestamped lines to a log file through one StreamWriter opened in append mode. Every
 * text goes through Encoding.Encode and is flushed at once, so the file stays current after each
 * call. The factory methods create either a daily user log or an error log that also prints a
 * notice to Log.Out. Stop closes the writer, and Restart must run before any further write.
 */
using de.allalia.Libraries.Utils;
using System.Runtime.CompilerServices;

namespace de.allalia.Libraries.IO.Output {

	/// <summary>
	/// Die Log-Klasse stellt eine Log-Ausgabe in einer Datei bereit.
	/// </summary>
	/// <date>19.11.09</date>
	public class LogProtocoll {

		/// <summary>
		/// The parameterless WriteLine writes this as a separator line.
		/// </summary>
		private const string DIVIDER = "****************************************************************************************************";

		private readonly string file;

		private System.IO.StreamWriter writer;

		private readonly bool logInOut;


		public LogProtocoll( string file ) {

			this.file = file;

			writer = new System.IO.StreamWriter( file, true );
		}

		/// <summary>
		/// Constructor for the Error-Logger
		/// </summary>
		/// <param name="file">File of the Log,</param>
		/// <param name="logInOut">'true' if the Errors will be logged in Log.Out</param>
		public LogProtocoll( string file, bool logInOut ) : this(file) {

			this.logInOut = logInOut;
		}


		public static LogProtocoll CreateUserProtocoll( string path ) {

			// The file name is the day stamp in yyyyMMdd form plus .cp, joined to the path with a
			// backslash, so all runs on the same day append to one file.
			return new LogProtocoll( path + @"\" + System.DateTime.Now.ToString("yyyyMMdd") + ".cp", false );
		}


		public static LogProtocoll CreateErrorProtocoll( string path )
        {

			return new LogProtocoll( path + @"\err.cp", true );
		}


		public void WriteLine( object component, string msg ) {

            string text; 
            // A string component is written as its own text; any other object is identified by its
            // type name.
            if(component.GetType() == typeof(string))
            {
                text = System.DateTime.Now.ToString() + ": " + component?.ToString() + ": " + msg;
            }
            else
            {
                text = System.DateTime.Now.ToString() + ": " + component.GetType()?.ToString() + ": " + msg;
            }
            text += writer.NewLine;
            writer.Write( Encoding.Encode(text));

			writer.Flush();

			// Only protocols created with logInOut true, such as the error protocol, print this
			// notice.
			if(logInOut)
				Log.Out.WriteLine("An error occured, see ErrorLog for deatils!");
		}

		public void WriteLine( string msg ) {

			string text = System.DateTime.Now.ToString() + ": " + msg + writer.NewLine;

            writer.Write(Encoding.Encode(text));
            writer.Flush();
        }

		public void WriteLine() {
			writer.Write( Encoding.Encode(DIVIDER + writer.NewLine) );
			writer.Flush();
		}

		public void Stop() {

			writer.Flush();
			writer.Close();
		}

		public void Restart() {

			writer = new System.IO.StreamWriter( file, true );
		}
	}
}
