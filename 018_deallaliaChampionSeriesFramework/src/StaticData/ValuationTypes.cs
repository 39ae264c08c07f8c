/*
 * Scoring modes whose numeric codes 100, 200 and 300 match ValuationLabel's.
 */
namespace de.allalia.ChampionSeries.Framework.Objects.StaticData
{
	/// <summary>
	/// Wertungsmodi
	/// </summary>
	public enum ValuationTypes {
		RINGE = 100,
		ZEHNTELRINGE = 200,
		TEILER = 300
	}
}
