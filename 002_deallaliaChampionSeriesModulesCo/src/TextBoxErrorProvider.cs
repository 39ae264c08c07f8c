/*
 * Forwards error events from text boxes: code 1 shows the message in the host's status bar, code 0
 * writes it to the error log, and other codes are dropped. OnAfterError resets the status bar.
 */
using System.ComponentModel;
using System.Windows.Forms;
using de.allalia.Libraries.Components.Textbox;
using de.allalia.Framework.Modules;
using static de.allalia.Libraries.IO.Log;

namespace de.allalia.ChampionSeries.Modules.Configurator
{
    public class TextBoxErrorProvider : Component, IErrorListener
    {
        public TextBoxErrorProvider()
        { }

        public void OnError(ErrorEvent _error_event)
        {
            if (_error_event.ErrorCode == 1)
            {
                // ModuleContext.Instance and its Host must already be set before any code-1 error
                // arrives.
                ModuleContext.Instance.Host.SendMessage(MessageType.STATUSBAR_ERROR, _error_event.ErrorMessage);
            }
            else if (_error_event.ErrorCode == 0)
            {
                Err.WriteLine(_error_event.Sender, _error_event.ErrorMessage);
            }
           
        }

        public void OnAfterError()
        {
            ModuleContext.Instance.StatusBarWorker.ResetStatusBar();
        }
    }
}
