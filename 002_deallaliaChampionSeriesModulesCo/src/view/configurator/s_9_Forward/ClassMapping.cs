/*
 * Reads and replaces the class mappings stored in CS_CLASSMAPPING. The mapping dialog loads them
 * with GetMappings and writes the edited list back with SetMappings. AddParameter is also used for
 * the discipline renames.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using de.allalia.ChampionSeries.Modules.Configurator.db;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
	/// <summary>
	/// Eine Zeile aus CS_CLASSMAPPING: die Klasse OriginalClass wird als MappedClass
	/// weitergemeldet.
	/// </summary>
	public class ClassMapping
	{
		public string OriginalClass { get; set; }
		public string MappedClass { get; set; }

		/// <summary> Liest alle Klassenzuordnungen der geöffneten Meisterschaft. </summary>
		public static List<ClassMapping> GetMappings() {
			List<ClassMapping> list = new List<ClassMapping>();
			// Ordered by original_class, so the editor lists the rows in that order.
			DataTable dt = DBAccess.Connection.GetDataTable( "SELECT original_class, mapped_class FROM CS_CLASSMAPPING ORDER BY original_class" );
			foreach( DataRow row in dt.Rows ) {
				list.Add( new ClassMapping {
					OriginalClass = row["original_class"].ToString(),
					MappedClass = row["mapped_class"].ToString()
				} );
			}
			dt.Dispose();
			return list;
		}

		/// <summary> Ersetzt alle Klassenzuordnungen durch mappings. </summary>
		public static void SetMappings( IEnumerable<ClassMapping> mappings ) {
			// This replaces the stored mappings rather than merging them: all rows are deleted,
			// then each mapping is inserted with its own command.
			DBAccess.Connection.Execute( "DELETE FROM CS_CLASSMAPPING" );
			foreach( ClassMapping m in mappings ) {
				using( DbCommand cmd = DBAccess.Connection.CreateCommand( "INSERT INTO CS_CLASSMAPPING(original_class, mapped_class) VALUES (@original, @mapped)" ) ) {
					// A null property, such as one from a new grid row left empty, is stored as an
					// empty string.
					AddParameter( cmd, "@original", m.OriginalClass ?? "" );
					AddParameter( cmd, "@mapped", m.MappedClass ?? "" );
					cmd.ExecuteNonQuery();
				}
			}
		}

		internal static void AddParameter( DbCommand cmd, string name, object value ) {
			// The parameter is created through the command itself, so it matches the command's
			// database provider.
			DbParameter p = cmd.CreateParameter();
			p.ParameterName = name;
			p.Value = value;
			cmd.Parameters.Add( p );
		}
	}
}
