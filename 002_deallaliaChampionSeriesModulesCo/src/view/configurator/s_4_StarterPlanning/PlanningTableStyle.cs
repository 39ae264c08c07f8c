/*
 * Describes how a read-only planning grid bound to a "Planning" table is laid out and coloured.
 * The constructor builds the text columns and one pin icon column. Every column shares GetRowColor
 * for its background, and the icon column also uses GetIconIndex. SelectTeam stores the current
 * row's TID in the grid's SelectedTeamID and repaints, so GetRowColor then highlights every row of
 * that team. SetColumnWidth fits the columns to their content but keeps the notice column's width.
 */
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.Framework.Database;
using de.allalia.Libraries.Components.DataGrid;
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_4_StarterPlanning
{
    public class PlanningTableStyle : DataGridTableStyle
    {
		/// <summary>
		/// Passed to the pin icon column in the slot where each text column gets its own index
		/// argument.
		/// </summary>
		public const int COLUMN_INDEX_PINNED = 12;

		private readonly PlanningDataGrid dgPlanning;

        public PlanningTableStyle(PlanningDataGrid dgPlanning)
        {
            this.dgPlanning = dgPlanning;

			// All columns share these two delegates, so every cell in a row gets its colour from
			// the same row logic.
			delegateGetRowColor delGetColor = new delegateGetRowColor(GetRowColor);
			DelegateGetIconIndexForRow delGetIconIndex = new DelegateGetIconIndexForRow(GetIconIndex);

			MappingName = "Planning";
			// GetRowColor and GetIconIndex index DataTable.Rows by the grid's row number. That
			// only lines up while the displayed order is the table's own order, so sorting stays
			// off.
			AllowSorting = false;
			ReadOnly = true;

			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 0, 22, "Durchgang", "   ", "", HorizontalAlignment.Left));
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 1, -1, "Tag", "Tag", "", HorizontalAlignment.Left) );
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 1, 44, "Uhrzeit", "Uhrzeit", "", HorizontalAlignment.Left) );
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 2, 35, "Stand", "Stand", "", HorizontalAlignment.Left) );
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 3, 22, "StartNr", "StartNr", "", HorizontalAlignment.Left) );
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 4, -1, "Name", "Name", "", HorizontalAlignment.Left));
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 5, -1, "Verein", "Verein", null, HorizontalAlignment.Left) );
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 6, 35, "MNr", "MNr", "", HorizontalAlignment.Left) );
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 7, 30, "AK", "AK", "", HorizontalAlignment.Left) );
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 8, 45, "Vorergebnis", "Vorerg  .", "", HorizontalAlignment.Right) );
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 10, 25, "ContestStr", "RegelNr", "", HorizontalAlignment.Left));
			// The notice column is given an explicit width of 150, which SetColumnWidth later
			// restores after auto-sizing.
			GridColumnStyles.Add(new SuperClassTextColumn(delGetColor, 11, 25, "Notice", "Bemerkung", "", HorizontalAlignment.Left) { Width = 150 });

			SuperClassIconColumn colPinned = new SuperClassIconColumn(PinIcons.ImageList, delGetIconIndex, delGetColor, COLUMN_INDEX_PINNED)
			{
				MappingName = "pinned",
				HeaderText = "",
				Alignment = HorizontalAlignment.Center
			};

			GridColumnStyles.Add(colPinned);
		}

        public void SetColumnWidth()
        {
			// Saves the notice width first, because the resize below would otherwise shrink it to
			// its content.
			int wNotice = GridColumnStyles["notice"].Width;
            Utils.ResizeColumnsToMinWidth(dgPlanning, false);
			GridColumnStyles["notice"].Width = wNotice;
        }

        public void SelectTeam()
        {
            // CurrentRowIndex is -1 when no row is current. Out-of-range indexes leave the
            // selection and highlight unchanged.
            if (dgPlanning.CurrentRowIndex >= 0 && dgPlanning.CurrentRowIndex < dgPlanning.DataTable.Rows.Count)
            {
                DataRow row = dgPlanning.DataTable.Rows[dgPlanning.CurrentRowIndex];
                if (row["TID"] != DBNull.Value)
                {
                    dgPlanning.SelectedTeamID = DBObjects.GetInt(row["TID"]);
                }
                else
                {
                    // A row without a team clears the highlight, since GetRowColor only matches
                    // team IDs above -1.
                    dgPlanning.SelectedTeamID = -1;
                }
                // Repaints so every cell re-runs GetRowColor with the new team ID.
                dgPlanning.Refresh();
            }
        }

        /// <summary>
        /// Checks in priority order: explicitly selected rows, then rows of the selected team, then
        /// alternating shading by lane or round.
        /// </summary>
        private Color GetRowColor(int row, int column)
        {
            if (dgPlanning.SelectedRows.Contains(row))
            {
                return dgPlanning.BackSelectedRowsColor;
            }
            else
            {
                DataRow dr = dgPlanning.DataTable.Rows[row];
                if (dgPlanning.SelectedTeamID > -1 &&
                    dr["TID"] != DBNull.Value && DBObjects.GetInt(dr["TID"]) == dgPlanning.SelectedTeamID)
                {
                    return ModuleContext.Instance.ColorControl.TableTeamHighlight;
                }
                else
                {
                    SportType sportType = dgPlanning.Contest.Discipline.SportType;
                    // This relies on the numeric order of SportType, so every value declared
                    // between Archery_AD and Blowgun_AB shades by lane; the other sport types shade by
                    // round.
                    if (sportType >= SportType.Archery_AD && sportType <= SportType.Blowgun_AB)
                    {
                        object objStand = dr["Stand"];
                        if (objStand == DBNull.Value)
                        {
                            return Color.LightGray;
                        }

                        // Uses the leading digits of the lane text. For example, "12B" gives 12,
                        // which is even, so the row gets DesktopColor. A value like "A3" has no
                        // leading digits, so it gives -1. Since -1 % 2 is -1, that row gets
                        // BackColor.
                        Match m = Regex.Match(objStand.ToString(), @"^\d+");
                        int stand = m.Success ? int.Parse(m.Value) : -1;

                        if (stand % 2 == 0)
                        {
                            return ModuleContext.Instance.ColorControl.DesktopColor;
                        }
                        else
                        {
                            return ModuleContext.Instance.ColorControl.BackColor;
                        }
                    }
                    else
                    {
                        // Shades by round parity. For example, round 3 gets BackColor and round 4
                        // gets DesktopColor.
                        object durchgang = dr["Durchgang"];
                        if (durchgang == DBNull.Value) return Color.LightGray;
                        if (DBObjects.GetInt(durchgang) % 2 == 0)
                        {
                            return ModuleContext.Instance.ColorControl.DesktopColor;
                        }
                        return ModuleContext.Instance.ColorControl.BackColor;
                    }                    
                }
            }
        }

        public int GetIconIndex(int row)
        {
            // Returns 1 for pinned rows and 0 otherwise, as an index into PinIcons.ImageList. The
            // cast needs a real bool, so a DBNull pinned value throws InvalidCastException.
            return (bool)dgPlanning.DataTable.Rows[row]["pinned"] ? 1 : 0;
        }
    }
}
