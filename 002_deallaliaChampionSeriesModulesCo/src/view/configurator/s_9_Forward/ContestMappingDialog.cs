using System.Linq;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
	/// <summary>
	/// Bearbeitet die Wettbewerbszuordnungen (CS_CONTESTMAPPING): ein Wettbewerb wird unter einem
	/// anderen Wettbewerbskürzel weitergemeldet.
	/// </summary>
	public class ContestMappingDialog : ForwardListDialog
	{
		private readonly ContestMappingList mappings;

		public ContestMappingDialog()
			: base( "Wettbewerbszuordnung", "Wettbewerbe, die unter einem anderen Wettbewerb weitergemeldet werden." ) {
			AddColumn( "OriginalCode", "Wettbewerb" );
			AddColumn( "MappedCode", "Weitermelden als" );
			mappings = DB_Contest.GetMappingBindingList();
			dgvList.DataSource = mappings;
		}

		protected override void Save() {
			// Rows without a contest are dropped; the rest replaces the stored mappings.
			foreach( ContestMapping m in mappings.Where( m => string.IsNullOrWhiteSpace( m.OriginalCode ) ).ToList() ) {
				mappings.Remove( m );
			}
			DB_Contest.SetMappings( mappings );
		}
	}
}
