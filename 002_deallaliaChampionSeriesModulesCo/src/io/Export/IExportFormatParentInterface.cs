/*
 * A single callback through which an export format is chosen by integer id.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.io.Export
{
	internal interface IExportFormatParentInterface
	{
		void SetExportFormat(int formatID);
	}
}
