/*
 * Editable binding list of contest mappings. The constructor copies the given list, so adding or
 * removing grid rows leaves the caller's list unchanged.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator.s_9_Forward
{
    /// <summary> Bindbare Liste der Wettbewerbszuordnungen für den Editor. </summary>
    public class ContestMappingList : BindingList<ContestMapping>
    {
        public ContestMappingList(IList<ContestMapping> mappings) : base(new List<ContestMapping>(mappings))
        {
            this.AllowNew = true;
            this.AllowRemove = true;
        }
    }
}
