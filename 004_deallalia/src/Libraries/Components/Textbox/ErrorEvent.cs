namespace de.allalia.Libraries.Components.Textbox
{
	/// <summary>
	/// An error reported by an ErrorTextBox: the text box, the message and the error code
	/// (1 = input error for the status bar, 0 = error for the log).
	/// </summary>
	public class ErrorEvent
	{
		private object sender;
		private string errorMessage;
		private int errorCode;

		public ErrorEvent(object sender, string errorMessage, int errorCode)
		{
			this.sender = sender;
			this.errorMessage = errorMessage;
			this.errorCode = errorCode;
		}

		public object Sender
		{
			get { return sender; }
		}

		public string ErrorMessage
		{
			get { return errorMessage; }
		}

		public int ErrorCode
		{
			get { return errorCode; }
		}
	}
}
