/*
 * Sport variants for rules, each tagged with a German display text through a Description
 * attribute.
 */
using System.ComponentModel;

namespace de.allalia.ChampionSeries.Framework.Objects.Rules
{
	public enum SportType {
		[Description("Standard")]
		Default,
		[Description("Bogen A bis D")]
		Archery_AD,
		[Description("Bogen A bis F")]
		Archery_AF,
		[Description("Blasrohr A bis B")]
		Blowgun_AB
	}
}
