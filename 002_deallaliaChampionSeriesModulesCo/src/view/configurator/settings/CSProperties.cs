using System.Collections.Generic;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings
{
	/// <summary>
	/// Verwaltet die Panels (IPropertyListener), die über Änderungen an meisterschaftsweiten
	/// Einstellungen informiert werden wollen.
	/// </summary>
	public static class CSProperties
	{
		/// <summary> Einstellungen, deren Änderung an die angemeldeten Panels gemeldet wird </summary>
		public enum Property
		{
			RESTORE_DISCIPLINE,
			TEAMS_NZQ_MANUAL,
			STARTER_DELETION_ACTION,
			RECORD_LIST_CHECK,
			DOPPELSTART_TIME,
			DOPPELSTART_AUTO_CHECK,
			AUTO_BACKUP_ENABLED,
			AUTO_BACKUP_COUNT
		}

		private static readonly List<IPropertyListener> listeners = new List<IPropertyListener>();

		/// <summary> Meldet ein Panel an; ein bereits angemeldetes Panel wird nicht doppelt geführt. </summary>
		public static void AddListener(IPropertyListener listener)
		{
			lock (listeners)
			{
				if (listener != null && !listeners.Contains(listener))
				{
					listeners.Add(listener);
				}
			}
		}

		public static void RemoveListener(IPropertyListener listener)
		{
			lock (listeners)
			{
				listeners.Remove(listener);
			}
		}

		/// <summary>
		/// Gibt die Änderung eines Properties an alle Panels weiter, die es in GetProperties nennen.
		/// </summary>
		public static void PropertyChanged(Property property, object value)
		{
			List<IPropertyListener> copy;
			lock (listeners)
			{
				copy = new List<IPropertyListener>(listeners);
			}
			foreach (IPropertyListener listener in copy)
			{
				List<Property> wanted = listener.GetProperties();
				if (wanted != null && wanted.Contains(property))
				{
					listener.PropertyChanged(property, value);
				}
			}
		}
	}
}
