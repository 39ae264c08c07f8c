/*
 * Mapping editor built on the shared list dialog. It has two columns bound to ClassMapping, is
 * loaded from the database and allows rows to be added and removed.
 */
using System.ComponentModel;
using System.Linq;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
	/// <summary>
	/// Bearbeitet die Klassenzuordnungen (CS_CLASSMAPPING) der Weitermeldung.
	/// </summary>
	public class ClassMappingDialog : ForwardListDialog
	{
		private readonly BindingList<ClassMapping> mappings;

		public ClassMappingDialog()
			: base( "Klassenzuordnung", "Klassen, die unter einer anderen Klasse weitergemeldet werden." ) {
			AddColumn( "OriginalClass", "Klasse" );
			AddColumn( "MappedClass", "Weitermelden als" );
			mappings = new BindingList<ClassMapping>( ClassMapping.GetMappings() ) { AllowNew = true, AllowRemove = true };
			dgvList.DataSource = mappings;
		}

		protected override void Save() {
			// Rows with a blank original class, such as an added row left unfilled, are not saved.
			ClassMapping.SetMappings( mappings.Where( m => !string.IsNullOrWhiteSpace( m.OriginalClass ) ) );
		}
	}
}
