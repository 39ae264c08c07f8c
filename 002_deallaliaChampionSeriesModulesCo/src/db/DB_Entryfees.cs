/*
 * Builds invoice collections of entry-fee bookings for one club or for a set of clubs, using
 * SQLite queries over starts, memberships, teams and contest fees for a chosen list of contests.
 * Each builder handles single starts first and then team entries. Where a contest has no fee of
 * its own, the builder falls back to the discipline's default fee. Problems are collected per
 * contest id in the collection's Errors. The class also holds static, lazily loaded entry-fee
 * tables for disciplines and classes, which Save writes back and Clear disposes.
 */
using de.allalia.ChampionSeries.Framework.Objects.accounting;
using DBObjects = de.allalia.Framework.Database.DBObjects;
using de.allalia.Framework.Licence;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static de.allalia.ChampionSeries.Modules.Configurator.db.DBAccess;
using de.allalia.ChampionSeries.Modules.Configurator.controls;
using de.allalia.ChampionSeries.Modules.Configurator.data;
using System.Data.SQLite;

namespace de.allalia.ChampionSeries.Modules.Configurator.db
{
	/// <summary>
	/// Static-only class whose two cached fee objects are shared by every caller; they stay alive
	/// until Clear runs.
	/// </summary>
	public class DB_Entryfees
    {
        /// <summary>
        /// Cache keyed by dis_id and filled on first request in GetClassesEntryfeesByDiscipline.
        /// The null check there treats an absent key as "not loaded yet".
        /// </summary>
        private static readonly de.allalia.Libraries.Components.Collections.NullableDictionary<int, entryfees.ClassesEntryfees> dictClasses = new();
        /// <summary>
        /// Holds the one discipline fee object currently handed out. GetDisiplinesEntryfees
        /// replaces it on each call.
        /// </summary>
        private static entryfees.DisciplinesEntryfees _disciplines_entrefees;

        /// <summary>
        /// Sums one club's single starts and team entries per contest into bookings. When
        /// iRenouncementsCalculation is above zero, renounced starts are added as extra rows and
        /// charged that percentage of the fee. Contests are matched by putting their CON_IDs
        /// straight into an IN list.
        /// </summary>
        public static de.allalia.ChampionSeries.Modules.Configurator.data.invoice.InvoiceCollection GetStartsForClub(int vid, List<Contest> alContests, bool bIncludeZeroSingle, bool bIncludeZeroTeam, bool bNoNzQCalculation, int iRenouncementsCalculation)
		{
			// Erstelle einen String mit den Konstkristeriern zum Filtern der Wettkämpfe
			string Kriterium = " c.CON_ID IN (" + string.Join(",", alContests.Select(c => c.CON_ID).ToList()) + ") ";

			// Berechnung des gesamten Betrages aller Startgebühren
			var coll = new data.invoice.InvoiceCollection();

			// Berechnung der Anzahl der gestarteten Wettkämpfe
			var strSQL = "SELECT Anzahl, Betrag, Bezeichnung, DIS_ID, conid FROM (SELECT " +
								  "Count(s.WKP) AS Anzahl, " +
								  "ef.sm_single as Betrag, " +
								  "c.label as Bezeichnung, " +
								  "c.DIS_ID as DIS_ID, " +
								  "c.CON_ID as conid " +
								  "FROM ((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) " +
								  "  INNER JOIN CS_ENTRYFEES ef ON s.CON_ID = ef.CON_ID) " +
								  "  INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
						"WHERE " + Kriterium;
						  // The nzq filter must be appended before GROUP BY because it filters
						  // rows, not groups.
						  if(bNoNzQCalculation) strSQL += "AND s.nzq = 0 ";
						  // Rows are grouped per club and contest, and HAVING then keeps only the
						  // requested club's groups.
						  strSQL += "GROUP BY m.VID, ef.sm_single, c.label, c.CON_ID, c.DIS_ID " +
								  "HAVING (((m.VID)= " + vid.ToString() + ")) ";
						// The UNION part counts only starts whose renounce value equals the
						// current licence type's number. Those rows get a " (Startverzicht)"
						// suffix on their label, which is checked again further down.
						if(iRenouncementsCalculation>0)
						{
							strSQL += "UNION SELECT " +
								  "Count(s.WKP) AS Anzahl, " +
								  "ef.sm_single as Betrag, " +
								  "c.label || ' (Startverzicht)' as Bezeichnung, " +
								  "c.DIS_ID as DIS_ID, " +
								  "c.CON_ID as conid " +
								  "FROM ((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) " +
								  "  INNER JOIN CS_ENTRYFEES ef ON s.CON_ID = ef.CON_ID) " +
								  "  INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
						"WHERE " + Kriterium;
							if (bNoNzQCalculation) strSQL += "AND s.nzq = 0 ";
							// The licence type enum is compared as its integer value.
							strSQL += "AND s.renounce = " + (int)LicenceHost.CurrentLicence.LicenceType + " ";
							strSQL += "GROUP BY m.VID, ef.sm_single, c.label, c.CON_ID, c.DIS_ID " +
								  "HAVING (((m.VID)= " + vid.ToString() + ")) ";
						}
						// Closes the derived table so that both parts are sorted together by
						// contest id. UNION also merges rows that are identical in every column.
						strSQL += ") ORDER BY conid;";

			DataTable tblEntryFee = Connection.GetDataTable(strSQL);
			foreach (DataRow row in tblEntryFee.Rows)
			{
				// Contests in forwarded disciplines are skipped completely: they produce neither a
				// booking nor an error.
				Contest c = ContestControl.Get(DBObjects.GetInt(row["conid"]));
				if (!DisciplineControl.IsForwarded(c.DIS_ID))
				{
					try
					{
						// If Anzahl fails to parse, the catch below records the contest with
						// SingleValue -1.
						var booking = new InvoiceBooking() { Label = row["Bezeichnung"].ToString(), Count = int.Parse(row["Anzahl"].ToString()) };
						// A NULL fee arrives as DBNull, whose ToString is empty, so the
						// discipline's default single fee is used instead. DataTable column lookup
						// ignores case, so "dis_id" reads the DIS_ID alias.
						if (row["Betrag"] == null || row["Betrag"].ToString().Length == 0)
						{
							strSQL = "SELECT entryfees_s FROM CS_DISCIPLINES where dis_id = '" + row["dis_id"].ToString() + "'";
							booking.Value = (decimal)DBObjects.GetDecimal(Connection.GetString(strSQL), (decimal)0.0);
						}
						else
						{
							// A fee text that decimal.Parse cannot read also ends in the catch.
							booking.Value = decimal.Parse(row["Betrag"].ToString());
						}

						// Only positive fees become normal bookings. A zero or negative fee is
						// recorded as an error, and it is added as a booking only when
						// bIncludeZeroSingle is set.
						if (booking.Value > 0)
						{
							// Identifies the renounced-start rows by the label suffix that the
							// UNION query adds.
							if(booking.Label.EndsWith("(Startverzicht)"))
							{
								// Scales the fee by the percentage: a fee of 12.50 with
								// iRenouncementsCalculation 50 gives 12.50 * 50 / 100 = 6.25.
								booking.Value = booking.Value * iRenouncementsCalculation / 100;
							}
							coll.Bookings.Add(booking);
						}
						else
						{
							var invError = new data.invoice.InvoiceValues();
							invError.CON_ID = c.CON_ID;
							invError.SingleValue = booking.Value;
							// Single-start errors set TeamValue to -2, while team errors set
							// SingleValue to -2, so the side that failed can be told apart.
							invError.TeamValue = (decimal)-2.0;
							// Errors are keyed by CON_ID, so only the first error for a contest
							// is kept (e.g. its withdrawn-start row adds no second entry).
							if (!coll.Errors.ContainsKey(invError.CON_ID)) coll.Errors.Add(invError.CON_ID, invError);

							// A fee of -1 is shown as 0 in the booking. The error entry above
							// still carries the original value.
							if (bIncludeZeroSingle)
							{
								// Korrektur des Kennwerts für die Anzeige
								if (booking.Value == -1)
								{
									booking.Value = 0;
								}

								coll.Bookings.Add(booking);
							}
						};
					}
					catch
					{
						// Any exception during parsing or the fallback lookup is reported as
						// SingleValue -1 for this contest, unless an error for it already exists.
						var invError = new data.invoice.InvoiceValues();
						invError.CON_ID = c.CON_ID;
						invError.SingleValue = -1;
						invError.TeamValue = (decimal)-2.0;
						if (!coll.Errors.ContainsKey(invError.CON_ID)) coll.Errors.Add(invError.CON_ID, invError);
					}
				}
			}
			tblEntryFee.Dispose();

			// Berechnung der Anzahl der gestarteten Mannschaftswettkämpfe
			strSQL = "SELECT Count(t.TID) AS Anzahl, " +
					  "ef.sm_team as Betrag, " +
					  "c.label AS Bezeichnung, " +
					  "c.DIS_ID AS DIS_ID, " +
					  "c.CON_ID as CON_ID, " +
					  "t.VID FROM " +
					  "V_CS_CONTESTS c INNER JOIN " +
					  "((CS_ENTRYFEES ef INNER JOIN " +
					  "CS_TEAMS t ON ef.CON_ID = t.CON_ID) INNER JOIN " +
					  "CS_CLUBS v ON t.VID = v.VID) ON c.CON_ID = t.CON_ID " +
					  "WHERE t.VID=" + vid.ToString() + " AND " + Kriterium +
					  "GROUP BY ef.sm_team, c.label, c.DIS_ID, c.CON_ID, t.VID ORDER BY c.CON_ID";

			// Counts the club's teams per contest. Unlike the single-start part, no nzq,
			// renunciation or forwarded-discipline filter is applied here.
			tblEntryFee = Connection.GetDataTable(strSQL);
			foreach (DataRow row in tblEntryFee.Rows)
			{
				try
				{
					var booking = new InvoiceBooking() { Count = int.Parse(row["Anzahl"].ToString()) };

					if (row["Betrag"] == null || row["Betrag"].ToString().Length == 0)
					{
						// The fallback uses the discipline's default team fee, entryfees_t.
						strSQL = "SELECT CS_DISCIPLINES.entryfees_t FROM CS_DISCIPLINES where dis_id = '" + row["dis_id"].ToString() + "'";
						booking.Value = (decimal)DBObjects.GetDecimal(Connection.GetString(strSQL), (decimal)0.0);

					}
					else
					{
						booking.Value = decimal.Parse(row["Betrag"].ToString());
					}
					// The label is set after the value, so a parse failure leaves the label unset;
					// the catch does not read it.
					booking.Label = "Mannschaft(en) " + row["Bezeichnung"].ToString();

					// Team fees of zero or less create no error entry. They are added as bookings
					// only if bIncludeZeroTeam is set, and -1 is not converted to 0 here.
					if (booking.Value > 0)
					{
						coll.Bookings.Add(booking);
					}
					else if (bIncludeZeroTeam)
					{
						coll.Bookings.Add(booking);
					}
				}
				catch
				{
					// A team-side failure is recorded with TeamValue -1 and SingleValue -2.
					var invError = new data.invoice.InvoiceValues();
					invError.CON_ID = int.Parse(row["CON_ID"].ToString());
					invError.TeamValue = -1;
					invError.SingleValue = (decimal)-2.0;
					coll.Errors.Add(invError.CON_ID, invError);
				}
				int i = int.Parse(row["CON_ID"].ToString());
			}
			tblEntryFee.Dispose();

			return coll;
		}

		/// <summary>
		/// Works like GetStartsForClub but for several clubs: each booking carries its VID. With
		/// bNoRenouncementsCalculation set, renounced starts are left out completely rather than
		/// charged a percentage.
		/// </summary>
		public static data.invoice.InvoiceCollection GetStartsForClubs(List<int> alVIDs, List<Contest> alContests, 
			bool bIncludeZeroSingle, bool bIncludeZeroTeam, bool bNoNzQCalculation, bool bNoRenouncementsCalculation)
		{
			// Temporäre Datenbanktabelle anlegen
			DBAccess.Connection.Execute("CREATE TEMP TABLE IF NOT EXISTS tempSelection (id INTEGER)");
			// A temp table lives as long as the connection, so rows from an earlier call must be
			// removed before the new ids are inserted.
			DBAccess.Connection.Execute("DELETE FROM tempSelection");

			// One prepared command is reused, and only the parameter value changes per club id.
			// Duplicate ids yield duplicate rows, but the IN subqueries are not affected by them.
			// An empty list yields an empty collection.
			using (var cmd = DBAccess.Connection.CreateCommand("INSERT INTO tempSelection (id) VALUES (@id)")
				as System.Data.SQLite.SQLiteCommand)
			{
				var param = cmd.Parameters.Add("@id", System.Data.DbType.Int32);
				foreach (int id in alVIDs)
				{
					param.Value = id; cmd.ExecuteNonQuery();
				}
			}

			// Erstelle einen String mit den Konstkristeriern zum Filtern der Wettkämpfe
			string strKriterium = " c.CON_ID IN (" + string.Join(",", alContests.Select(c => c.CON_ID).ToList()) + ") ";

			// Berechnung des gesamten Betrages aller Startgebühren
			var coll = new data.invoice.InvoiceCollection();

			// Berechnung der Anzahl der gestarteten Wettkämpfe
			var strSQL = "SELECT Count(s.WKP) AS Anzahl, " +
								  "ef.sm_single as Betrag, " +
								  "c.label as Bezeichnung, " +
								  "c.DIS_ID as DIS_ID, " +
								  "c.CON_ID, " +
								  "m.VID FROM " +
								  "((CS_STARTS s INNER JOIN CS_MEMBERSHIPS m ON s.WKP = m.WKP) " +
								  "  INNER JOIN CS_ENTRYFEES ef ON s.CON_ID = ef.CON_ID) " +
								  "  INNER JOIN V_CS_CONTESTS c ON s.CON_ID = c.CON_ID " +
						"WHERE " + strKriterium;
			if (bNoNzQCalculation) strSQL += "AND s.nzq = 0 ";
			// Excludes starts whose renounce value equals the current licence type's number.
			if (bNoRenouncementsCalculation) strSQL += "AND s.renounce != " + (int)LicenceHost.CurrentLicence.LicenceType + " ";
			// The club filter reads the ids from the temp table instead of building a literal
			// list.
			strSQL += "GROUP BY m.VID, ef.sm_single, c.label, c.CON_ID, c.DIS_ID HAVING m.VID IN (SELECT id FROM tempSelection) " +
						"ORDER BY c.CON_ID;";

			DataTable tblEntryFee = Connection.GetDataTable(strSQL);
			foreach (DataRow row in tblEntryFee.Rows)
			{
				Contest c = ContestControl.Get(DBObjects.GetInt(row["CON_ID"]));
				if (!DisciplineControl.IsForwarded(c.DIS_ID))
				{
					try
					{
						var booking = new InvoiceBooking() 
						{ Label = row["Bezeichnung"].ToString(), Count = DBObjects.GetInt(row["Anzahl"]), VID = DBObjects.GetInt(row["VID"])};
						if (row["Betrag"] == null || row["Betrag"].ToString().Length == 0)
						{
							strSQL = "SELECT entryfees_s FROM CS_DISCIPLINES where dis_id = '" + row["dis_id"]?.ToString() + "'";
							booking.Value = (decimal)DBObjects.GetDecimal(Connection.GetString(strSQL), (decimal)0.0);
						}
						else
						{
							booking.Value = decimal.Parse(row["Betrag"].ToString());
						}

						if (booking.Value > 0)
						{
							coll.Bookings.Add(booking);
						}
						else
						{
							// As in the single-club version, non-positive fees are recorded as
							// errors. Renounced-start scaling does not exist here.
							var invError = new data.invoice.InvoiceValues();
							invError.CON_ID = c.CON_ID;
							invError.SingleValue = booking.Value;
							invError.TeamValue = (decimal)-2.0;
							// Errors are keyed by CON_ID only, so when two clubs lack a fee for
							// the same contest, only the first error is kept.
							if (!coll.Errors.ContainsKey(invError.CON_ID)) coll.Errors.Add(invError.CON_ID, invError);

							if (bIncludeZeroSingle)
							{
								// Korrektur des Kennwerts für die Anzeige
								if (booking.Value == -1)
								{
									booking.Value = 0;
								}

								coll.Bookings.Add(booking);
							}
						};
					}
					catch
					{
						var invError = new data.invoice.InvoiceValues();
						invError.CON_ID = c.CON_ID;
						invError.SingleValue = -1;
						invError.TeamValue = (decimal)-2.0;
						if (!coll.Errors.ContainsKey(invError.CON_ID)) coll.Errors.Add(invError.CON_ID, invError);
					}
				}
			}
			tblEntryFee.Dispose();

			// Berechnung der Anzahl der gestarteten Mannschaftswettkämpfe
			strSQL = "SELECT Count(t.TID) AS Anzahl, " +
					  "ef.sm_team as Betrag, " +
					  "c.label AS Bezeichnung, " +
					  "c.DIS_ID AS DIS_ID, " +
					  "c.CON_ID as CON_ID, " +
					  "t.VID FROM " +
					  "V_CS_CONTESTS c INNER JOIN " +
					  "((CS_ENTRYFEES ef INNER JOIN " +
					  "CS_TEAMS t ON ef.CON_ID = t.CON_ID) INNER JOIN " +
					  "CS_CLUBS v ON t.VID = v.VID) ON c.CON_ID = t.CON_ID " +
					  "WHERE t.VID IN (SELECT id FROM tempSelection) AND " + strKriterium +
					  "GROUP BY ef.sm_team, c.label, c.DIS_ID, c.CON_ID, t.VID ORDER BY c.CON_ID";

			// Counts teams per contest and club for all selected clubs, using the same temp table.
			tblEntryFee = Connection.GetDataTable(strSQL);
			foreach (DataRow row in tblEntryFee.Rows)
			{
				try
				{
					var booking = new InvoiceBooking() { Count = DBObjects.GetInt(row["Anzahl"]), VID = DBObjects.GetInt(row["VID"])};

					if (row["Betrag"] == null || row["Betrag"].ToString().Length == 0)
					{
						strSQL = "SELECT CS_DISCIPLINES.entryfees_t FROM CS_DISCIPLINES WHERE dis_id = '" + row["dis_id"]?.ToString() + "'";
						booking.Value = (decimal)DBObjects.GetDecimal(Connection.GetString(strSQL), (decimal)0.0);
					}
					else
					{
						booking.Value = decimal.Parse(row["Betrag"].ToString());
					}
					booking.Label = "Mannschaft(en) " + row["Bezeichnung"].ToString();

					if (booking.Value > 0)
					{
						coll.Bookings.Add(booking);
					}
					else if (bIncludeZeroTeam)
					{
						coll.Bookings.Add(booking);
					}
				}
				catch
				{
					var invError = new data.invoice.InvoiceValues();
					invError.CON_ID = int.Parse(row["CON_ID"].ToString());
					invError.TeamValue = -1;
					invError.SingleValue = (decimal)-2.0;
					// Team failures use the same sentinel values as in GetStartsForClub: TeamValue
					// -1 and SingleValue -2.
					coll.Errors.Add(invError.CON_ID, invError);
				}
				int i = int.Parse(row["CON_ID"].ToString());
			}
			tblEntryFee.Dispose();

			return coll;
		}

		/// <summary>
		/// Returns only contests that have a row in CS_ENTRYFEES, because of the inner join, sorted
		/// by contest id. The caller owns the returned table.
		/// </summary>
		public static DataTable GetAllContestEntryfees()
        {
            string strSQL = "SELECT c.CON_ID, c.DIS_ID, sm_single, sm_team FROM CS_CONTESTS c INNER JOIN CS_ENTRYFEES ef ON c.CON_ID=ef.CON_ID ORDER BY c.CON_ID";
            return Connection.GetDataTable(strSQL);
        }

		/// <summary>
		/// Alle vorhandenen Diszuplinen und deren Nenngebühren
		/// </summary>
		/// <returns>alle vorhandenen Diszuplinen und deren Nenngebühren</returns>
        public static DataTable GetAllEntryfees()
        {
            // These are the per-discipline default fees that the invoice builders fall back to
            // when a contest has no fee of its own.
            string strSQL = "SELECT DIS_ID, entryfees_s, entryfees_t FROM CS_DISCIPLINES ORDER BY group_id, code";
            return Connection.GetDataTable(strSQL);
        }

        /// <summary>
        /// Loads a discipline's class fees once. Later calls return the same DataTable until Clear
        /// empties the cache, so edits stay in place until Save runs.
        /// </summary>
        public static DataTable GetClassesEntryfeesByDiscipline(int dis_id)
        {
            if (dictClasses[dis_id] == null) dictClasses[dis_id] = new entryfees.ClassesEntryfees(dis_id);
            return dictClasses[dis_id].DataTable;
        }

        public static DataTable GetDisiplinesEntryfees()
        {
            // The previous object is disposed before it is replaced, so each call reloads from the
            // database. A DataTable handed out earlier then belongs to a disposed object.
            _disciplines_entrefees?.Dispose();
            _disciplines_entrefees = new entryfees.DisciplinesEntryfees();
            return _disciplines_entrefees.DataTable;
        }

        public static void Save()
        {
            // Writes back the discipline table, if one is loaded, and then each cached class
            // table.
            _disciplines_entrefees?.DoSave();
            foreach (var o in dictClasses.Values) o.DoSave();
        }

        public static void Clear()
        {
            _disciplines_entrefees?.Dispose();
            _disciplines_entrefees = null;
            // Copies the values into a list before disposing them, and only then empties the
            // dictionary. The next request rebuilds the cache entries from the database.
            dictClasses.Values.ToList().ForEach(ce => { ce.Dispose(); });
            dictClasses.Clear();
        }

    }
}
