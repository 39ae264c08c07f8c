namespace de.allalia.Libraries.Components.Screen
{
	/// <summary>
	/// Where the screen settings of the miniature view are kept: the screen's device name, the
	/// picture size (e.g. "800x600") and the refresh interval in seconds.
	/// </summary>
	public interface IScreenConfiguration
	{
		string GetScreenDeviceName();
		void SetScreenDeviceName(string val);
		string GetScreenPictureSize();
		void SetScreenPictureSize(string val);
		int GetScreenRefreshSeconds();
		void SetScreenRefreshSeconds(int val);
	}
}
