/*
 * Checks that a borderless dialog follows the pointer while its header is dragged, using real X
 * pointer input sent through XTEST. The test shows the dialog at (100,100) and presses button 1 at
 * screen point (110,110), which is 10,10 inside the dialog. A second thread then moves the pointer
 * in ten steps and releases the button. Meanwhile the test thread invokes the header's private
 * MouseMove handler with that same header-relative point. Afterwards the test pumps messages until
 * the dialog reaches (200,150) or the polling runs out, and then asserts that position. The one
 * display handle is shared by both threads and closed at the end.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using de.allalia.Libraries.IO.err;
using Xunit;

namespace ChampionSeries.Tests.Programs
{
    /// <summary>
    /// The borderless dialogs are dragged by their header through user32 ReleaseCapture and
    /// SendMessage(WM_NCLBUTTONDOWN, HTCAPTION); off Windows these reach the native stand-in
    /// (stubs/native) by the dllmaps beside the assemblies. The pointer is driven through XTEST.
    /// </summary>
    public class NativeCallsTests
    {
        /// <summary>
        /// Passing IntPtr.Zero to XOpenDisplay opens the display named by the DISPLAY environment
        /// variable. XSync flushes the queued requests and waits until the server has processed
        /// them.
        /// </summary>
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XSync(IntPtr display, bool discard);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        /// <summary>
        /// A screen of -1 means the pointer's current screen, and a delay of zero sends the event
        /// at once.
        /// </summary>
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        /// <summary>
        /// Button 1 is the left button, which matches MouseButtons.Left in the event arguments
        /// passed to the handler.
        /// </summary>
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);

        [Fact]
        public void DraggingTheHeaderMovesTheDialogWithThePointer()
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            using (var dialog = new ExitErrorDialog { ErrorObjects = new ErrorObjectCollection() })
            {
                dialog.Show();
                // The position is set after Show, so the press point (110,110) lands 10,10 inside
                // the dialog's header.
                dialog.Location = new Point(100, 100);
                // Pumps messages so the shown and moved dialog is laid out before the pointer is
                // pressed.
                Application.DoEvents();
                XTestFakeMotionEvent(display, -1, 110, 110, UIntPtr.Zero);
                XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
                // Syncs so that the press reaches the X server before the drag thread starts
                // moving the pointer.
                XSync(display, false);
                var hand = new Thread(() =>
                {
                    // Each step adds (10,5) at 30 ms intervals. After i = 10 the pointer is at
                    // (210,160), which is (100,50) beyond the press, so the dialog should end at
                    // (200,150).
                    for (int i = 1; i <= 10; i++) { Thread.Sleep(30); XTestFakeMotionEvent(display, -1, 110 + 10 * i, 110 + 5 * i, UIntPtr.Zero); XSync(display, false); }
                    // Pauses so the last motion is handled before the button is released.
                    Thread.Sleep(100);
                    XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
                    XSync(display, false);
                });
                hand.Start();
                // The handler is looked up on OptionDialog through reflection and invoked on this
                // dialog on the test thread, while the other thread drives the pointer.
                typeof(OptionDialog).GetMethod("Header_MouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
                // Waits until the button has been released.
                hand.Join();
                // Pumps messages up to 20 times, 20 ms apart, so the dialog has about 400 ms to
                // settle at the expected point.
                for (int i = 0; i < 20 && dialog.Location != new Point(200, 150); i++) { Thread.Sleep(20); Application.DoEvents(); }
                Assert.Equal(new Point(200, 150), dialog.Location);
            }
            XCloseDisplay(display);
        }
    }
}
