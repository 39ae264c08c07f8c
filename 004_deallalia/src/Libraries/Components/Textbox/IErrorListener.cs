namespace de.allalia.Libraries.Components.Textbox
{
	/// <summary>
	/// Receives the errors an ErrorTextBox reports while the user types.
	/// </summary>
	public interface IErrorListener
	{
		/// <summary>
		/// Called when an entry was rejected.
		/// </summary>
		void OnError(ErrorEvent _error_event);

		/// <summary>
		/// Called when an entry was accepted after an error, so the listener can clear its message.
		/// </summary>
		void OnAfterError();
	}
}
