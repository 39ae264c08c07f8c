using System.Windows.Forms;

namespace de.allalia.Framework.Modules
{
    /// <summary>
    /// Die Anwendung, in die Module geladen werden.
    /// </summary>
    public interface IModuleHost
    {
        /// <summary>
        /// Das Hauptfenster des Hosts.
        /// </summary>
        Form Form { get; }

        /// <summary>
        /// Die Statusleiste des Hosts.
        /// </summary>
        IModuleHostStatusBarWorker StatusBarWorker { get; }

        /// <summary>
        /// Der verwendete OleDb-Provider.
        /// </summary>
        string OleDBDrivername { get; }

        /// <summary>
        /// Nachricht eines Moduls an den Host.
        /// </summary>
        object SendMessage(MessageType messageType, params object[] messages);

        /// <summary>
        /// Zeigt das Fenster als MDI-Child des Hosts.
        /// </summary>
        void CreateMdiChild(Form form);
    }
}
