using System.Collections.Generic;
using static de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings.CSProperties;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.settings
{
	/// <summary> Das Interface muss von allen panels implementiert werden, in denen 
	/// Änderungen Einfluss auf den ganzen Wetttkampf haben können </summary>
	public interface IPropertyListener
	{
		/// <summary> Der PropertiesManager informiert alle angemeldeten Panels über die Änderung eines Properties
		/// in Form einer property - value Paarung </summary>
		void PropertyChanged(Property property, object value);
		/// <summary> Das PanelDescriptor Object holt von allen Panels die Liste der Property Objekts ab, für die
		/// das Panel Änderungen empfangen will </summary>
		List<Property> GetProperties();
	}
}
