/*
 * Editor for the contests from which no teams are forwarded. It has one column bound to
 * TeamForwardRule.ForbiddenContest and is loaded and saved through DB_Forward.
 */
using System.ComponentModel;
using System.Linq;
using de.allalia.ChampionSeries.Framework.Objects.Rules;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
	/// <summary>
	/// Bearbeitet die Wettbewerbe, in die keine Mannschaften weitergemeldet werden
	/// (CS_TEAM_FORWARD_RULES).
	/// </summary>
	public class TeamForwardDialog : ForwardListDialog
	{
		private readonly BindingList<TeamForwardRule> rules;

		public TeamForwardDialog()
			: base( "Mannschaftsweitermeldung", "Wettbewerbe, für die keine Mannschaften weitergemeldet werden." ) {
			AddColumn( "ForbiddenContest", "Wettbewerb" );
			rules = new BindingList<TeamForwardRule>( DB_Forward.GetTeamForwardRules() ) { AllowNew = true, AllowRemove = true };
			dgvList.DataSource = rules;
		}

		protected override void Save() {
			// Only rules whose ForbiddenContest is null are dropped, such as a new row left empty.
			// The remaining rules are passed as a list.
			DB_Forward.SetTeamForwardRules( rules.Where( r => r.ForbiddenContest != null ).ToList() );
		}
	}
}
