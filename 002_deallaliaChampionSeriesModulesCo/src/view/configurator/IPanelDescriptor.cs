using System;
using System.Collections.Generic;
using System.Windows.Forms;

using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;

using de.allalia.Libraries.IO.err;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator
{
	/// <summary> Typinformation für PanelBeschreiber </summary>
	public interface IPanelDescriptor
	{
     

		/// <summary>Vorladen von Informationen</summary>
		bool IsPreloaded();

		/// <summary>Vorladen von Informationen.</summary>
		void Preload();

		/// <summary> Daten initialisieren Parameter für die Anzeige vorbereiten. </summary>
		void Init();

		/// <summary> Abspeichern der Daten vor dem Panelwechsel. </summary>
		ErrorObject DoSave(PublicConstants.ExitType exit_type, ref Boolean _cancel_exit);

		/// <summary> Hilfeseitenbeschreiber liefen. </summary>
		String GetHelpURL();

		/// <summary> 
		/// Sobald im Modul Wettbewerbe & Konkurrenzen (s_2_Competition) eine Disziplin
		/// geändert wurde, müssen alle abhängigen Panels die Änderung ebenfalls durch-
		/// führen.
		/// </summary>
	  void DiszChanged(List<int> visitedDisc);

		/// <summary> 
		/// Aufgerufen wird diese Methode, wenn das Panel im CS-Configurator geladen wird.
		/// Hier können u.A. EventHandler für den Fokus gesetzt werden, siehe hierzu das
		/// Panel s_1_Disciplines (der dort schon für eine modulspezifisch andere Funktion)
		/// genutzt wird. Dort soll mit einer KeyPress-Event die alarmierenden GroupBoxen
		/// deaktiviert werden.
		/// </summary>
		void SetFocus();

		/// <summary>
		/// Reloads or redraws the plan shown in the panel.
		/// </summary>
		void PlanRefresh();


	}

}
