using System.Runtime.CompilerServices;

// Der Urkunden-Designer platziert die Felder auf dem (internen) MousePanel.
[assembly: InternalsVisibleTo("de.allalia.ChampionSeries.Modules.Certification")]
