/*
 * Shows the modal demo notice while demo mode is on and reports whether it is. Each IsEnabled
 * overload builds a DemoWindow with the shared application, blocks on ShowDialog, then disposes
 * it.
 */
using de.allalia.ChampionSeries.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Framework.Licence.Demo
{
	/// <summary>
	/// Zusammenfassung für DemoHandler.
	/// </summary>
	public class DemoHandler
	{
		#region Membervariablen

		private bool _enabled;
		private LicensedApplication _application;

		#endregion

		#region Eigenschaften

		public bool Enabled
		{
			set 
			{
				_enabled = value;
			}
			get 
			{
				return _enabled;
			}
		}

		#endregion

		#region Konstruktoren / Destruktoren

		public DemoHandler(LicensedApplication _application)
		{
			this._application = _application;
			// Demo mode starts on, so a caller has to set Enabled to false to skip the notice.
			_enabled = true;
		}

		#endregion

		#region Methodendeklaration

		public bool IsEnabled()
		{
			if (Enabled)
			{
				DemoWindow window = new DemoWindow(_application);
				window.ShowDialog();
				window.Dispose();
			}
			// The same flag is returned whether or not a window was shown, so false means no
			// dialog appeared.
			return Enabled;
		}

		public bool IsEnabled(string _message)
		{
			if (Enabled)
			{
				DemoWindow window = new DemoWindow(_application, _message);
				window.ShowDialog();
				window.Dispose();
			}
			return Enabled;
		}

		public bool IsEnabled(int _seconds)
		{
			if (Enabled)
			{
                DemoWindow window = new DemoWindow(_application, _seconds);
                window.ShowDialog();
                window.Dispose();
			}
			return Enabled;
		}

		#endregion
	}
}
