using System.ComponentModel;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Textbox
{
	/// <summary>
	/// Base of the checking text boxes: a rejected entry is handed to ErrorListener as an
	/// ErrorEvent, an accepted one clears it again through OnAfterError.
	/// </summary>
	public class ErrorTextBox : TextBox
	{
		private IErrorListener errorListener = null;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IErrorListener ErrorListener
		{
			get { return errorListener; }
			set { errorListener = value; }
		}

		public ErrorTextBox()
		{
		}

		/// <summary>
		/// Reports a rejected entry to the listener. Without a listener nothing happens.
		/// </summary>
		protected virtual void OnError(string message, int code)
		{
			if (errorListener != null)
				errorListener.OnError(new ErrorEvent(this, message, code));
		}

		/// <summary>
		/// Tells the listener that an entry was accepted.
		/// </summary>
		protected virtual void OnAfterError()
		{
			if (errorListener != null)
				errorListener.OnAfterError();
		}
	}
}
