/*
 * Rename editor built on the shared list dialog. Its grid is bound to a list of the stored
 * renames, and rows can be added and removed.
 */
using System.ComponentModel;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
	/// <summary>
	/// Bearbeitet die Disziplinumbenennungen (CS_DISCIPLINE_RENAME) der Weitermeldung.
	/// </summary>
	public class DisciplineRenameDialog : ForwardListDialog
	{
		private readonly BindingList<DisciplineRename> renames;

		public DisciplineRenameDialog()
			: base( "Disziplinumbenennung", "Disziplinen, die unter einem anderen Kürzel weitergemeldet werden." ) {
			AddColumn( "OriginalDiscipline", "Disziplin" );
			AddColumn( "ChangedDiscipline", "Weitermelden als" );
			renames = new BindingList<DisciplineRename>( DisciplineRename.GetMappings() ) { AllowNew = true, AllowRemove = true };
			dgvList.DataSource = renames;
		}

		protected override void Save() {
			// Rows whose original discipline is empty or whitespace are skipped. The changed name
			// may be left empty.
			DisciplineRename.SetMappings( renames.Where( r => !string.IsNullOrWhiteSpace( r.OriginalDiscipline ) ) );
		}
	}
}
