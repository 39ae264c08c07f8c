using System;
using IO=de.allalia.Libraries.IO;

using de.allalia.Framework.Components.Forms;

namespace de.allalia.ChampionSeries.Modules.Configurator.InterOp
{
    /// <summary>
    /// Process status informations for the status bar of the module host
    /// </summary>
    [CLSCompliant(false)]
    public class StatusBarWorker : de.allalia.Framework.Modules.IModuleHostStatusBarWorker
    {
        /// <summary>
        /// Reset messages and controls at the status bar (hide all normale controls)
        /// </summary>
        public void ResetStatusBar()
        {
            // Each call is forwarded to the host's status bar worker and is silently skipped while
            // the host has none.
            ModuleContext.Instance.Host.StatusBarWorker?.ResetStatusBar();
        }

        /// <summary>
        /// Sets the message, maximum and step of the progress bar of the status bar
        /// </summary>
        /// <param name="text">Text message for description of the process</param>
        /// <param name="maximum">Maximum value of the progress bar</param>
        /// <param name="step">Equivalent value for each step of progress</param>
        public void InitProgressBar(string text, int maximum, int step)
        {
            // Maximum and step are passed through unchanged; their range is not checked on this
            // side.
            ModuleContext.Instance.Host.StatusBarWorker?.InitProgressBar(text, maximum, step);
        }

        /// <summary>
        /// Step forward the progress bar in the status bar
        /// </summary>
        public void ForwardProgressBar()
        {
            ModuleContext.Instance.Host.StatusBarWorker?.ForwardProgressBar();
        }

        /// <summary>
        /// Hide and reset all relations with the progress bar in the status bar
        /// </summary>
        public void ResetProgressBar()
        {
            ModuleContext.Instance.Host.StatusBarWorker?.ResetProgressBar();
        }

        /// <summary>
        /// Enable the status bar part with controls for this procedure/process
        /// </summary>
        /// <param name="moduleId">Identifier path to the selected procedure</param>
        /// <param name="state">State of this procedure</param>
        public void EnableAdvancedOptions(string moduleId, string statusBarPart, ControlState state)
        {
            // statusBarPart selects which area of the status bar the state applies to, e.g.
            // "MACHINE".
            ModuleContext.Instance.Host.StatusBarWorker?.EnableAdvancedOptions(moduleId, statusBarPart, state);
        }
    }
}
