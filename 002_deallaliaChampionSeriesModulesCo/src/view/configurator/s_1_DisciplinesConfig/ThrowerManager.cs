/*
 * Declares a parameterless discipline-change callback and node kinds, where EVENT_NODE equals
 * ROOT_NODE's value 0.
 */
using System.Windows.Forms;

using de.allalia.Libraries.IO.err;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_1_DisciplinesConfig {
  public delegate void OnDisciplineChangedHandler();

  public enum NodeType {
    ROOT_NODE,
    GROUP_NODE,
    EVENT_NODE = ROOT_NODE
  }

}
