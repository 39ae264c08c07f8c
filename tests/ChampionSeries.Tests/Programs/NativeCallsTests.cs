using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.Libraries.IO.err;
using Xunit;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// The borderless dialogs are dragged by their header through user32 ReleaseCapture and
    /// SendMessage; off Windows these reach the native stand-in (stubs/native) by the dllmaps
    /// shipped beside the assemblies, so the drag neither throws nor closes the dialog.
    /// </summary>
    public class NativeCallsTests
    {
        [Fact]
        public void DraggingABorderlessDialogByItsHeaderReachesTheWindowsCalls()
        {
            using (var dialog = new ExitErrorDialog { ErrorObjects = new ErrorObjectCollection() })
            {
                dialog.Show();
                typeof(OptionDialog).GetMethod("Header_MouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.True(dialog.Visible);
            }
        }
    }
}
