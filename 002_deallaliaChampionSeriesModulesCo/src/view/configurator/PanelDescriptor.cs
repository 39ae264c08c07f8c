/*
 * Contract for a configurator panel: preload status and loading, setup, saving with a ref flag
 * that can cancel exit, a help link, and hooks for focus and refresh.
 */
using System.Collections;
using de.allalia.Libraries.IO.err;

namespace de.allalia.ChampionSeries.Modules.Configurator.view.configurator
{
    public interface PanelDescriptor
    {
        bool IsPreloaded();

        void Preload();

        void Init();

        ErrorObject DoSave(PublicConstants.ExitType exit_type, ref bool _cancel_exit);

        string GetHelpURL();

        void DiszChanged(ArrayList visitedWK);

        void SetFocus();

        void PlanRefresh();
    }
}
