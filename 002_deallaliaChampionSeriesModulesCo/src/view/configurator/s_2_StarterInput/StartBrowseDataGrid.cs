/*
 * Formats the values of the Syncfusion data grid in the starter-input views. TeamFormatter formats
 * the TotalResult column of Team records, and StarterFormatter formats the SID, preresult and
 * result columns of DataRowView rows. Results are shown with no decimals for RINGE and with one
 * decimal for ZEHNTELRINGE or TEILER. StarterFormatter's two event handlers turn the stored
 * integer codes of the forwardTo and renounce columns into translated text for display. They also
 * turn text typed into a filter back into those integer codes, so the filter matches the stored
 * values.
 */
using System;
namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_2_StarterInput {
	using System.Data;

	using Framework.Objects.ShootingData;

	using de.allalia.Framework.Database;
	using Syncfusion.WinForms.DataGrid;
	using Syncfusion.WinForms.DataGrid.Events;
	using Framework.Objects.StaticData;
	using data;

	/// <summary>
	/// The valuation type comes from the bound Team object. Any column other than TotalResult, and
	/// any record that is not a Team, falls through to ToString.
	/// </summary>
	internal class TeamFormatter : IDataGridFormatProvider {
		public object Format(string format, GridColumnBase gridColumn, object record, object value)
		{
			if(value == null) {
				throw new ArgumentNullException(value == null ? nameof(format) : "args");
			}
			GridColumn gridcolumnbasev = gridColumn as GridColumn;
			Team t = record as Team;

			// For example, 95.26 is shown as "95" under RINGE and as "95.3" under ZEHNTELRINGE or
			// TEILER.
			if(gridcolumnbasev != null && gridcolumnbasev.MappingName == "TotalResult" && t != null) {
				if(t.ValuationType == ValuationTypes.RINGE) {
					return string.Format("{0:0}", value);
				}
				else if(t.ValuationType == ValuationTypes.ZEHNTELRINGE || t.ValuationType == ValuationTypes.TEILER) {
					return string.Format("{0:0.0}", value);
				}
			}
			return value.ToString();
		}

		//get the format object
		public object GetFormat(Type formatType)
		{
			// The grid asks for a format object and gets this same instance back, so the Format
			// overload above does the work.
			return this;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			throw new NotImplementedException();
		}
	}

	internal class StarterFormatter : IDataGridFormatProvider {
		public object Format(string format, GridColumnBase gridColumn, object record, object value) {

			if(value == null) {
				throw new ArgumentNullException(value == null ? nameof(format) : "args");
			}
			GridColumn gridcolumnbasev = gridColumn as GridColumn;
			if(gridcolumnbasev != null) {
				switch(gridcolumnbasev.MappingName) {
					// An SID that DBObjects.GetInt reads as 0 is shown as an empty cell; any other
					// SID is shown unchanged.
					case "SID":
						if(DBObjects.GetInt(value) != 0) {
							return value + "";
						}
						return "";
					case "preresult":
					case "result":
						// The valuation type is read from each row's valuation_type field, so rows
						// of different disciplines in one grid can use different precisions.
						DataRowView drv = record as DataRowView;
						if(drv != null) {
							switch((ValuationTypes)DBObjects.GetInt(drv["valuation_type"])) {
								case ValuationTypes.RINGE:
									return string.Format("{0:0}", value);
								case ValuationTypes.ZEHNTELRINGE:
								case ValuationTypes.TEILER:
									return string.Format("{0:0.0}", value);
							}
						}
						// Records that are not DataRowView, and valuation types not listed, leave
						// the switch and end at ToString.
						break;
				}
			}
			return value.ToString();
		}

		//get the format object
		public object GetFormat(Type formatType)
		{
			return this;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Display text that does not parse as an integer is left as it is. Only numeric codes are
		/// replaced by the translated level name.
		/// </summary>
		public void HandleQueryCellStyle(object sender, QueryCellStyleEventArgs e) {
			switch(e.Column.MappingName) {
				case "forwardTo":
					if(int.TryParse(e.DisplayText, out int level)) {
						ForwardLevel fl = (ForwardLevel)level;
						e.DisplayText = ForwardLevels.Translate(fl);
					}
					break;
				case "renounce":
					if(int.TryParse(e.DisplayText, out int renouncement_level)) {
						RenouncementLevel rl = (RenouncementLevel)renouncement_level;
						e.DisplayText = Renouncement.Translate(rl);
					}
					break;
			}
		}

		public void HandleFilterChanging(object sender, FilterChangingEventArgs e) {
			// Only the first filter predicate is rewritten.
			if(e.FilterPredicates != null && e.FilterPredicates.Count > 0) {
				object filterValue = e.FilterPredicates[0].FilterValue;

				switch(e.Column.MappingName) {
					case "forwardTo": {
						// Typed text is upper-cased and parsed as a level name, then stored as the
						// enum's integer string so it compares against the numeric cell values.
						if(filterValue != null && ForwardLevels.TryParse(filterValue.ToString().ToUpper(), out ForwardLevel l)) {
							e.FilterPredicates[0].FilterValue = ((int)l).ToString();
						}
						else {
							// Text that cannot be parsed becomes a literal that no integer code
							// equals.
							e.FilterPredicates[0].FilterValue = "invalid value";
						}
						break;
					}
					case "renounce": {
						if(filterValue != null && Renouncement.TryParse(filterValue.ToString().ToUpper(), out RenouncementLevel l)) {
							e.FilterPredicates[0].FilterValue = ((int)l).ToString();
						}
						else {
							e.FilterPredicates[0].FilterValue = "invalid value";
						}

						break;
					}
				}
			}
		}

	}

}
