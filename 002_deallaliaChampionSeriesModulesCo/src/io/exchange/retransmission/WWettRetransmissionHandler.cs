using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using de.allalia.Libraries.Utils;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using de.allalia.ChampionSeries.Modules.Configurator.db;
using de.allalia.ChampionSeries.Modules.Configurator.data.retransm;
using de.allalia.ChampionSeries.Modules.Configurator.view.monitoring;
using de.allalia.Framework.Licence;
using de.allalia.Framework.Licence.Data;

namespace de.allalia.ChampionSeries.Modules.Configurator.io.exchange.retransmission
{
	/// <summary>
	/// Writes the team and single retransmission files as tab-separated fields, each padded or cut
	/// to a fixed width that depends on WWettType.
	/// </summary>
	public class WWettRetransmissionHandler
	{
		private Monitor _monitor = null;
		public Monitor Waiter { get { return _monitor; } }

		private string export_path = "";
		/// <summary>
		/// Pfad, an dem die Weitermeldungsdateien geschrieben werden sollen
		/// </summary>
		public string ExportPath { get { return export_path; } set { export_path = value; } }

		private string filename_single = "";
		/// <summary>
		/// Dateiname für Einzelstarts
		/// </summary>
		public string FilenameSinlge { get { return filename_single; } set { filename_single = value; } }

		private string filename_team = "";
		/// <summary>
		/// Dateiname für Mannschaftsstarts
		/// </summary>
		public string FilenameTeam { get { return filename_team; } set { filename_team = value; } }

		private string filename_resultbook = "";
		/// <summary>
		/// Dateiname Ergebnisheft
		/// </summary>
		public string FilenameResultbook { get { return filename_resultbook; } set { filename_resultbook = value; } }

		private string filename_forwardlist = "";
		/// <summary>
		/// Dateiname Weitermeldungsliste
		/// </summary>
		public string FilenameForwardlist { get { return filename_forwardlist; } set { filename_forwardlist = value; } }

		private WWETT_TYPE wWettType;
		/// <summary>
		/// Typ der Weitermeldung
		/// </summary>
		public WWETT_TYPE WWettType { get { return wWettType; } set { wWettType = value; } }


		/// <summary>
		/// Ctor
		/// </summary>
		public WWettRetransmissionHandler()
		{
			// WM_LVM is the default layout until a caller sets WWettType.
			wWettType = WWETT_TYPE.WM_LVM;
		}


		/// <summary>
		/// Exportiert die Weitermeldungsdateien
		/// </summary>
		/// <param name="contests">Ausgewählte Wettkämpfe</param>
		public void Export(System.Windows.Forms.Form owner, List<data.Contest> contests)
		{
			// ---------------------------------------------------------------------------------
			// Export-Model auslesen
			// ---------------------------------------------------------------------------------
			if (_monitor != null && !_monitor.Disposing) _monitor.Dispose();
			_monitor = new Monitor();
			_monitor.Init("Daten werden vorbereitet...", 2, owner);
			_monitor.Show();
			_monitor.Refresh();

			Cursor.Current = Cursors.WaitCursor;

			// The IN filter is built from the contest ids; an empty contest list gives "in ()",
			// which the query will not accept.
			string sconids = string.Format("{0} in ({1})", DB_Teams.TeamColumn.CON_ID,
				string.Join<int>(",", contests.Select((c) => c.CON_ID).ToList()));

			List<RetransmStarter> list = DB_Starter.GetStarts4WWett(string.Format("c.CON_ID in ({0})", string.Join<int>(",", contests.Select((c) => c.CON_ID))));
			_monitor.PerformStep();

			List<RetransmTeam> team_list = DB_Teams.GetTeams4Rtransm(DB_Teams.RetransmissionTarget.Wwett, sconids, false);
			_monitor.PerformStep();


			List<int> team_complete = new List<int>();
			List<int> team_missed = new List<int>();
			_monitor.Dispose();

			// -----------------------------------------------
			// Mannschaften
			// -----------------------------------------------
			_monitor = new Monitor();
			// One step per single start and per team, plus one for opening each of the two files,
			// so the bar reaches its end exactly once.
			int n_steps = list.Count + team_list.Count + 2;
			_monitor.Init("Weitermeldung wird erstellt...", n_steps, owner);
			_monitor.Show();
			_monitor.Refresh();
			

			// Code page 1252 keeps umlauts as single bytes, so each fixed-width field keeps its
			// byte width; the file is overwritten, not appended.
			StreamWriter mw = new StreamWriter(filename_team, false, System.Text.Encoding.GetEncoding(1252));
			_monitor.PerformStep();

			// Jeden Mannschaftsstart durchgehen
			foreach (data.retransm.RetransmTeam t in team_list)
			{
				string complete;		// Ergebnis der Mannschaft
				string teamcode = "";		// Code der Mannschaft

				// The result is cut to an integer before writing, so 412.7 is written as 412.
				complete = ((int)t.Result).ToString();
				teamcode = StringUtil.GetRoman(t.Number);

				// In welchem Format
				switch (WWettType)
				{
					case WWETT_TYPE.WM_LVM:
						t.Club = ToLength(t.Club, 36);

						complete = ToLength(complete, 4);

						// Jeden Einzelstart der Mannschaft durchgehen
						foreach (RetransmStarter s in t.Starter)
						{
							s.Name = ToLength(s.Name, 20);
							s.Firstname = ToLength(s.Firstname, 20);
						}
						break;

					case WWETT_TYPE.WM_2012_K065:
						t.Contest = ToLength(t.Contest, 10);
						// Club numbers are left-padded with zeros to six digits.
						t.ClubNr = ToLength(t.ClubNr, 6, true, "0");
						t.Club = ToLength(t.Club, 36);

						complete = ToLength(complete, 6, true);
						// The team code comes last on the line and carries its own tab, unlike in
						// the WM_LVM layout.
						teamcode = ToLength(teamcode, 4) + "\t";

						if (LicenceHost.CurrentLicence.LicenceType == LicenceType.HESSEN)
						{
							t.Bezirk = " H";
						}

						// Jeden Einzelstart der Mannschaft durchgehen
						foreach (RetransmStarter s in t.Starter)
						{
							s.Name = ToLength(s.Name, 20);
							s.Firstname = ToLength(s.Firstname, 18);
							s.Contest.Code = ToLength(s.Contest.Code, 10);
						}
						break;
				}

				StringBuilder sb = new StringBuilder("");
				sb.Append(t.Contest + "\t");
				sb.Append(t.Club + "\t");
				sb.Append(t.Bezirk + "\t");
				sb.Append(t.ClubNr + "\t");
				sb.Append(complete + "\t");
				// Start 1
				int start = 1;
				// Starts true and stays true only if every starter is marked not to be forwarded;
				// a team with no starters keeps it true and is left out.
				bool bIsAllMissing = true;
				foreach (RetransmStarter s in t.Starter)
				{
					string result = ((int)s.Result).ToString();
					string missing = s.Forward ? "" : "N";
					bIsAllMissing &= missing.Equals("N");

					missing = ToLength(missing, 1);

					// Sonderbehandlung WWett/gesamt
					if (WWettType == WWETT_TYPE.WM_2012_K065)
					{
						result = ToLength(result, 6, true);
					}

					sb.Append(start++ + "\t");

					// Einzelstart
					sb.Append(s.Name + "\t");
					sb.Append(s.Firstname + "\t");
					sb.Append(s.Birth + "\t");
					sb.Append(result + "\t");
					sb.Append(s.Contest.Code + "\t");
					sb.Append(s.WKPNr + "\t");
					sb.Append(missing + "\t");

					// Ende Einzelstart
				}

				sb.Append(teamcode);

				// Mindestens ein Starter wird weitergemeldet: Mannschaft schreiben
				if (!bIsAllMissing)
				{
					// A team with at least one forwarded starter is written; its id goes into
					// team_missed, which nothing else reads here.
					team_missed.Add(t.TID);

					mw.Write(sb.ToString());
					mw.Write(mw.NewLine);
				}
				// Wenn alle Starter nicht weitergemeldet werden, entfällt die gesamte Mannschaft
				else
				{
					foreach (RetransmStarter s in t.Starter)
					{
						// Starters of a fully dropped team are remembered by SID, so the
						// single-start loop can skip them instead of writing them again.
						team_complete.Add(s.SID);
					}
				}

				_monitor.PerformStep();
			}

			// Dateien mw schließen
			mw.Flush();
			mw.Close();

			// -----------------------------------------------
			// Einzelstarter
			// -----------------------------------------------

			StreamWriter sw = new StreamWriter(filename_single, false, System.Text.Encoding.GetEncoding(1252));
			_monitor.PerformStep();

			// Jeden Extra Einzelstart durchgehen
			foreach (RetransmStarter s in list)
			{
				// A non-forwarded single start is written only if it belongs to a team and was not
				// already counted with a fully dropped team; every skip still advances the
				// monitor.
				if (!s.Forward)
				{
					// bereits bei Mannschaft mit aufgenommen?
					if (team_complete.Contains(s.SID))
					{
						_monitor.PerformStep();
						continue;
					}

					// Gibt es zum jetzigen Einzelstart(SID) eine Mannschaft?
					int iTeamId = DB_Teams.GetTeamIDFromStarter(s.SID);

					if (iTeamId <= 0)
					{
						_monitor.PerformStep();
						continue;
					}
				}

				string fill = "";
				string club = "";
				string result = "";
				string forward = s.Forward ? "" : "N";
				string information = "";

				// Only the first matching reason is used: not forwarded wins over disqualified,
				// then a zero result, then z.Q.
				if (!s.Forward)
				{
					information = "kein Start bei der LVM";
				}
				else if (s.Disqualified)
				{
					information = "Disqualifiziert";
				}
				else if (s.Result == 0.0m)
				{
					information = "nicht angetreten";
				}
				else if (s.NzQ)
				{
					if (WWettType == WWETT_TYPE.WM_2012_K065) fill = "z.Q.";
					if (string.IsNullOrEmpty(s.NzQ_Reason))
					{
						information = "zur Qualifikation (ohne Grund)";
					}
					else
					{
						information = s.NzQ_Reason;
					}
				}

				result = ((int)s.Result).ToString();

				// In welchem Format schreibe im s.
				switch (WWettType)
				{

					case WWETT_TYPE.WM_LVM:
						s.Name = ToLength(s.Name, 20);
						s.Firstname = ToLength(s.Firstname, 20);
						s.Club = ToLength(s.Club, 36);
						fill = ToLength(fill, 1);
						club = ToLength(club, 1);
						forward = ToLength(forward, 1);
						information = ToLength(information, 36);

						result = ToLength(result, 4);
						break;

					case WWETT_TYPE.WM_2012_K065:
						s.Contest.Code = ToLength(s.Contest.Code, 10);
						s.Name = ToLength(s.Name, 20);
						s.Firstname = ToLength(s.Firstname, 18);
						if (LicenceHost.CurrentLicence.LicenceType == LicenceType.HESSEN)
						{
							s.BezirkCode = " H";
						}
						// Overlong club numbers keep their last six characters, e.g. "1234567"
						// becomes "234567", before any zero padding.
						if (s.ClubNr.Length > 6)
							s.ClubNr = s.ClubNr.Substring(s.ClubNr.Length - 6, 6);
						s.ClubNr = ToLength(s.ClubNr, 6, true, "0");
						s.Club = ToLength(s.Club, 36);
						fill = ToLength(fill, 4);
						club = ToLength(club, 6);
						forward = ToLength(forward, 1);
						// In this layout the information field ends with a tab, so it carries a
						// trailing separator.
						information = ToLength(information, 90) + "\t";

						result = ToLength(result, 6, true);
						break;
				}

				sw.Write(s.Contest.Code + "\t");
				sw.Write(s.Name + "\t");
				sw.Write(s.Firstname + "\t");
				sw.Write(s.BezirkCode + "\t");
				sw.Write(s.ClubNr + "\t");
				sw.Write(s.Club + "\t");
				sw.Write(result + "\t");
				sw.Write(s.Birth + "\t");
				sw.Write(s.WKPNr + "\t");
				sw.Write(forward + "\t");
				sw.Write(fill + "\t");
				sw.Write(club + "\t");
				sw.Write(information);

				sw.Write(sw.NewLine);

				_monitor.PerformStep();
			}

			sw.Flush();
			sw.Close();

			Cursor.Current = Cursors.Default;
			_monitor.Finish();
		}

		/// <summary>
		/// Überpuft, ob die Dateien, in die exportiert werden soll, bereits existieren.
		/// Bei existierenden fragt es den Nutzer und löscht ggf
		/// </summary>
		public bool FilesExist(string fwd_number)
		{
			// Region id used as the file name prefix: " H" for HESSEN licences, otherwise the
			// short name looked up from the region number.
			string sRNid;
			// Falls Hessen
			if (LicenceHost.CurrentLicence.LicenceType == LicenceType.HESSEN)
			{
				// Jedoch H Bezirk
				sRNid = " H";
			}
			else
			{
				string sRegionNumber = LicenceHost.CurrentLicence.Numbers[0];
				// Einstellige Nummern werden mit einer führenden 0 aufgefüllt
				if (sRegionNumber.Length == 1)
				{
					// Region numbers are compared as two characters, e.g. "7" is looked up as
					// "07".
					sRegionNumber = "0" + sRegionNumber;
				}

				string sql;
				// Datenbankzugriff ausfuehren
				sql = "SELECT REG_SHN FROM CS_REGIONS WHERE REG_NUM = '" + sRegionNumber.Replace("'", "''") + "';";

				sRNid = ModuleContext.Instance.Settings.GetStringFromQuery(sql, null);

				// Falls kein String gefunden wurde nochmal die Region heranziehn
				if (sRNid == null)
				{
					// If no short name is found, the padded region number becomes the prefix.
					sRNid = sRegionNumber;
				}
			}

			// Sets every output name as a side effect, so Export needs this method called first.
			filename_single = export_path + "\\" + sRNid + "_E_" + fwd_number + ".txt";
			filename_team = export_path + "\\" + sRNid + "_M_" + fwd_number + ".txt";
			filename_resultbook = export_path + "\\" + sRNid + "-" + fwd_number + "-Ergebnisheft.pdf";
			filename_forwardlist = export_path + "\\" + sRNid + "-" + fwd_number + "-Weitermeldungsliste.pdf";

			// Ueberprüfe, ob bereits vorhanden ist
			if (File.Exists(filename_single) || File.Exists(filename_team))
			{
				// Only the two text files are checked and deleted; existing PDF files with the
				// same prefix are left alone.
				if (ModuleContext.Instance.MessageBoxes.ShowQuestion("In dem angegebenen Verzeichnis existiert bereits\n" +
					"eine Weitermeldung mit den gleichen Namen (" + filename_single + ", "
					+ filename_team + ").\nSoll diese überschrieben werden?") ==
					System.Windows.Forms.DialogResult.Yes)
				{
					DeleteFile(filename_single);
					DeleteFile(filename_team);

					// Returns false when the export may go ahead, and true only when the user
					// refuses to overwrite.
					return false;
				}
				else
				{
					return true;
				}
			}
			else { return false; }
		}

		/// <summary>
		/// Löscht eine vorhandene Datei
		/// </summary>
		/// <param name="_path">Pfad der zu löschenden Datei</param>
		private void DeleteFile(string _path)
		{
			if (File.Exists(_path))
			{
				// Clears read-only and other attributes so that File.Delete does not fail on a
				// read-only file.
				File.SetAttributes(_path, FileAttributes.Normal);
				File.Delete(_path);
			}
		}

		/// <summary>
		/// Passt einen Wert auf die entsprechende Länge an, in der die
		/// Weitermeldungsdatei vorbereitet ist. leere Felder werden mit spaces aufgefüllt
		/// </summary>
		/// <param name="value">anzupassender Wert</param>
		/// <param name="length">Länge, auf die der Wert angepasst werden soll</param>
		/// <returns>angepasster Wert</returns>
		private string ToLength(string value, int length)
		{
			return ToLength(value, length, false);
		}

		/// <summary>
		/// Passt einen Wert auf die entsprechende Länge an, in der die
		/// Weitermeldungsdatei vorbereitet ist. leere Felder werden rechtsbündig aufgerückt
		/// </summary>
		/// <param name="value">anzupassender Wert</param>
		/// <param name="length">Länge, auf die der Wert angepasst werden soll</param>
		/// <param name="appendLeft">passt das Feld rechtsbündig aufgerückt an (leere Felder)</param>
		/// <returns>angepasster Wert</returns>
		private string ToLength(string value, int length, bool appendLeft)
		{
			return ToLength(value, length, appendLeft, " ");
		}

		/// <summary>
		/// Passt einen Wert auf die entsprechende Länge an, in der die
		/// Weitermeldungsdatei vorbereitet ist. leere Felder werden rechtsbündig aufgerückt
		/// </summary>
		/// <param name="value">anzupassender Wert</param>
		/// <param name="length">Länge, auf die der Wert angepasst werden soll</param>
		/// <param name="appendLeft">passt das Feld rechtsbündig aufgerückt an (leere Felder)</param>
		/// <param name="character">Zeichen, mit denen ergänzt werden soll</param>
		/// <returns>angepasster Wert</returns>
		private string ToLength(string value, int length, bool appendLeft, string character)
		{
			// ToLength never trims or checks null, so a null value throws; an overlong value keeps
			// its first characters and loses the rest, e.g. a 40-character club name becomes its
			// first 36 characters.
			string s = value;

			if (s.Length > length)
			{
				s = s.Substring(0, length);
			}
			else
			{
				// Läuft solange bis er die angegebenen Länge erreicht hat
				if (!appendLeft)
					while (s.Length < length)
					{
						s += character;
					}
				else
					while (s.Length < length)
					{
						s = character + s;
					}
			}

			return s;
		}
	}
}
