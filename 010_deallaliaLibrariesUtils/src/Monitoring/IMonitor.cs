using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Libraries.Monitoring
{
	/// <summary>
	/// Fortschrittsanzeige für länger laufende Arbeiten (Zip, Import, Weitermeldung).
	/// </summary>
	public interface IMonitor
	{
		void Show();

		void Refresh();

		/// <summary>
		/// Einen Schritt weiter.
		/// </summary>
		void PerformStep();

		/// <summary>
		/// Arbeit beendet, Anzeige schließen.
		/// </summary>
		void Finish();

		/// <summary>
		/// Fehlermeldung anzeigen; source nennt die Stelle, an der er auftrat.
		/// </summary>
		void Alert(string source, string message);

		/// <summary>
		/// Textzeile in die Ausgabe schreiben.
		/// </summary>
		void AddText(int level, string text, bool highlight);

		/// <summary>
		/// Fenster, dem Dialoge untergeordnet werden.
		/// </summary>
		IWin32Window GetOwner();
	}
}
