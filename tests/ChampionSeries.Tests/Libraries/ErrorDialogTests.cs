using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using de.allalia.Libraries.IO.err;
using Xunit;

namespace ChampionSeries.Tests.Libraries
{
    /// <summary>
    /// The dialogs the hosts (warning icon) and the Configurator (Exit) show: their error objects
    /// appear as labels, and the buttons give the answers the callers read.
    /// </summary>
    public class ErrorDialogTests
    {
        /// <summary>
        /// Two sources, the first with two messages, so the check can see each source followed by
        /// its own messages in order.
        /// </summary>
        private static ErrorObjectCollection Errors() => new ErrorObjectCollection
        {
            new ErrorObject { Source = "Startgelder", ErrorMessages = new List<string> { "Betrag fehlt", "Konto fehlt" } },
            new ErrorObject { Source = "Mannschaften", ErrorMessages = { "Mannschaft 3 ist leer" } }
        };

        /// <summary>
        /// Depth-first in Controls order. A visible label's text comes before the texts of its
        /// children, and hidden controls and non-labels add nothing.
        /// </summary>
        private static List<string> Texts(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c.Visible && c is Label ? c.Text : null }.Concat(Texts(c))).Where(t => t != null).ToList();

        /// <summary>
        /// Find searches nested controls by Name, and PerformClick lets the button set the form's
        /// DialogResult.
        /// </summary>
        private static DialogResult Click(Form dialog, string button)
        {
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
            return dialog.DialogResult;
        }

        [Fact]
        public void ErrorDialogListsSourcesWithTheirMessagesAndCloses()
        {
            using (var dialog = new ErrorDialog { ErrorObjects = Errors(), Message = "Speichern fehlgeschlagen" })
            {
                dialog.Show();
                // Empty labels are dropped. The expected order is the message first, then each
                // source with its messages.
                Assert.Equal(new[] { "Speichern fehlgeschlagen", "Startgelder", "Betrag fehlt", "Konto fehlt", "Mannschaften", "Mannschaft 3 ist leer" },
                             Texts(dialog).Where(t => t != "").ToArray());
                Assert.Equal(DialogResult.OK, Click(dialog, "btClose"));
            }
        }

        [Theory]
        [InlineData("bDoExit", DialogResult.Yes)]
        [InlineData("bDoNotExit", DialogResult.No)]
        public void ExitErrorDialogShowsErrorsAndAnswersWhetherToExit(string button, DialogResult answer)
        {
            // Shown without a using block, and disposed at the end after the click.
            var dialog = new ExitErrorDialog { ErrorObjects = Errors() };
            dialog.Show();
            List<string> texts = Texts(dialog);
            Assert.Contains("Mannschaften", texts);
            Assert.Contains("Konto fehlt", texts);
            Assert.Equal(answer, Click(dialog, button));
            dialog.Dispose();
        }
    }
}
