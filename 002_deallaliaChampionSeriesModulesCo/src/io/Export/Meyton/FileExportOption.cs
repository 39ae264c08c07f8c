/*
 * Choices for how exported start plan data is split into files.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.io.export.Meyton
{
	public enum FileExportOption
	{
		OneFilePerStartplan,
		OneFilePerStartplanAndRun,
		OneFileForAll,
	}

}
