using System.Drawing;
using System.Windows.Forms;

namespace de.allalia.Framework.Modules
{
    /// <summary>
    /// Ein Modul, das in einen Host (IModuleHost) geladen wird.
    /// </summary>
    public interface IModule
    {
        /// <summary>
        /// Der Host, in den das Modul geladen ist.
        /// </summary>
        IModuleHost Host { get; set; }

        /// <summary>
        /// Kennung des Moduls, z.B. "MOD_XXX#Y.Z".
        /// </summary>
        string ID { get; }

        string Version { get; }

        string Name { get; }

        /// <summary>
        /// Im Host angezeigter Titel.
        /// </summary>
        string DisplayTitle { get; }

        string TooltipText { get; }

        Image Image { get; }

        /// <summary>
        /// Gruppe, in der das Modul im Navigator erscheint.
        /// </summary>
        Group.ID Group { get; }

        /// <summary>
        /// Nachricht des Hosts an das Modul; die Antwort legt das Modul fest.
        /// </summary>
        object SendMsg(ModuleMsgType msgType, object msg);

        /// <summary>
        /// Die Links des Moduls.
        /// </summary>
        NavLinkItemList GetNavLinks();

        /// <summary>
        /// Die Ansicht des Moduls.
        /// </summary>
        Form GetView();

        /// <summary>
        /// Ein Link des Moduls wurde angeklickt.
        /// </summary>
        object LinkClicked(NavLinkItem item);

        /// <summary>
        /// Das Modul wurde doppelt angeklickt.
        /// </summary>
        object DoubleClicked();
    }
}
