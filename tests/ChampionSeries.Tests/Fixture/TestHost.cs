using System.Windows.Forms;
using de.allalia.Framework.Components.Forms;
using de.allalia.Framework.Modules;

namespace ChampionSeries.Tests.Fixture
{
    /// <summary>The main window a module is loaded into; status bar calls are dropped.</summary>
    internal sealed class TestHost : IModuleHost, IModuleHostStatusBarWorker
    {
        public Form Form { get; } = new Form();
        /// <summary>
        /// Returning itself as the status bar worker gives modules the empty methods below instead
        /// of null.
        /// </summary>
        public IModuleHostStatusBarWorker StatusBarWorker => this;
        public string OleDBDrivername => "";
        /// <summary>
        /// Every message gets null back, so a module that reads a reply sees none.
        /// </summary>
        public object SendMessage(MessageType messageType, params object[] messages) => null;
        public void CreateMdiChild(Form form) { }
        public void ResetStatusBar() { }
        public void InitProgressBar(string text, int maximum, int step) { }
        public void ForwardProgressBar() { }
        public void ResetProgressBar() { }
        public void EnableAdvancedOptions(string moduleId, string statusBarPart, ControlState state) { }
    }
}
