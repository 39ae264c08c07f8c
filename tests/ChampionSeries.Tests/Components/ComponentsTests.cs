/*
 * Tests the shared WinForms input controls and dialogs, one rule per test. The text boxes report
 * refused input to an IErrorListener. Here that listener is a Listener that records each report
 * and counts the calls that follow an accepted key. Keys reach a box through Type, which raises
 * its protected key handler directly. The grid and dialog tests show their form first. They then
 * drive it through controls found by name and a click on the commit button, and read the value it
 * hands back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using de.allalia.Framework.Components.Forms;
using de.allalia.Libraries.Components.Collections;
using de.allalia.Libraries.Components.DataGridView;
using de.allalia.Libraries.Components.Screen;
using de.allalia.Libraries.Components.Textbox;
using Xunit;

namespace ChampionSeries.Tests.Components
{
    /// <summary>
    /// The shared controls of part 004: each control's own rule.
    /// </summary>
    public class ComponentsTests
    {
        /// <summary>
        /// Keeps every error report in the order it came, and counts OnAfterError calls separately
        /// so a test can check both.
        /// </summary>
        private class Listener : IErrorListener
        {
            public readonly List<ErrorEvent> Errors = new List<ErrorEvent>();
            public int AfterErrors;
            public void OnError(ErrorEvent e) => Errors.Add(e);
            public void OnAfterError() => AfterErrors++;
        }

        // Types a key the way the form's message loop would hand it to the box.
        private static bool Type(TextBox box, char c)
        {
            // OnKeyPress is protected, so it is invoked by reflection; virtual dispatch still
            // reaches the box's own override.
            var e = new KeyPressEventArgs(c);
            typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { e });
            // A handler that refuses a key sets Handled, so true here means the box let the key
            // through.
            return !e.Handled;
        }

        [Fact]
        public void ResultTextBox_ReportsRejectedKeyToListener_AndClearsAfterAcceptedOne()
        {
            var listener = new Listener();
            var box = new ResultTextBox { ErrorListener = listener };

            // 'x' is refused, giving exactly one report whose sender is the box itself, with code
            // 1 and the box's message text.
            Assert.False(Type(box, 'x'));
            var error = Assert.Single(listener.Errors);
            Assert.Same(box, error.Sender);
            Assert.Equal(1, error.ErrorCode);
            Assert.Equal("Dieses Zeichen ist nicht erlaubt!", error.ErrorMessage);

            // An accepted key after a refusal makes the box call OnAfterError once.
            Assert.True(Type(box, '5'));
            Assert.Equal(1, listener.AfterErrors);
        }

        [Fact]
        public void LetterTextBox_AssignedBadText_IsReportedAndReverted()
        {
            var listener = new Listener();
            var box = new LetterTextBox { ErrorListener = listener };
            // Assigning text with a character the box does not allow reports once and leaves the
            // box empty, which was its text before the assignment.
            box.Text = "Mü!ler";
            Assert.Equal("", box.Text);
            Assert.Equal("Text beinhaltet unerlaubte Zeichen!", Assert.Single(listener.Errors).ErrorMessage);
        }

        [Fact]
        public void DigitTextBox_KeepsDigitsWithinMaxLength()
        {
            var listener = new Listener();
            // Trace with MaxLength 3: at "12" the letter 'a' is refused (report 1) and '3' passes.
            // At "123" the box is full, so '4' is refused (report 2). Assigning "12345" ends as
            // "123" with Value 123, and the count of three expects this assignment to be reported
            // as well.
            var box = new DigitTextBox { MaxLength = 3, ErrorListener = listener };
            box.Text = "12";
            Assert.False(Type(box, 'a'));
            Assert.True(Type(box, '3'));
            box.Text = "123";
            Assert.False(Type(box, '4'));
            box.Text = "12345";
            Assert.Equal("123", box.Text);
            Assert.Equal(123, box.Value);
            Assert.Equal(3, listener.Errors.Count);
            // An empty box gives Value -1, not 0.
            box.Text = "";
            Assert.Equal(-1, box.Value);
        }

        [Fact]
        public void NullableDictionary_AnswersDefaultForMissingKey()
        {
            // Reading key 2, which is missing, answers null, the default for string, instead of
            // throwing. Setting it then adds the key, and Values lists "E" before "M".
            var dict = new NullableDictionary<int, string> { { 1, "E" } };
            Assert.Null(dict[2]);
            dict[2] = "M";
            Assert.Equal(new[] { "E", "M" }, dict.Values.ToArray());
        }

        [Fact]
        public void SortingDataGridView_MovesRowsAndKeepsMovedRowSelected()
        {
            // The grid lives on a shown form, without a new-row line and with one full row
            // selectable, and is then filled with A, B, C.
            using (var form = new Form())
            {
                var grid = new SortingDataGridView { AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
                grid.Columns.Add("cName", "Name");
                form.Controls.Add(grid);
                form.Show();
                foreach (var name in new[] { "A", "B", "C" })
                    grid.Rows.Add(name);

                // MoveRow(0, 2) takes A from index 0 to index 2, giving B, C, A, and the moved row
                // A is the one left selected.
                grid.MoveRow(0, 2);
                Assert.Equal(new[] { "B", "C", "A" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.Equal("A", (string)grid.SelectedRows[0].Cells[0].Value);

                // MoveRowUp on A at index 2 swaps it with C, giving B, A, C. MoveRowDown on B at
                // index 0 then swaps it with A, giving A, B, C again.
                grid.MoveRowUp(grid.SelectedRows[0]);
                Assert.Equal(new[] { "B", "A", "C" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                grid.MoveRowDown(grid.Rows[0]);
                Assert.Equal(new[] { "A", "B", "C" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            }
        }

        [Fact]
        public void DigitInputForm_ReturnsTypedNumber()
        {
            // The dialog starts at 60. The text typed into its digit box, 99915, is what Value
            // returns after commit closes it with OK.
            using (var form = new DigitInputForm { HeaderText = "Zeit der Pause in Minuten:", Value = 60 })
            {
                form.Show();
                form.Controls.Find("dtbValue", true)[0].Text = "99915";
                ((Button)form.Controls.Find("btCommit", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(99915, form.Value);
            }
        }

        [Fact]
        public void StringInputForm_ReturnsTypedText_WhenCheckAccepts()
        {
            string checkedText = null;
            // At commit the check delegate receives the typed text; returning null lets the commit
            // pass with OK.
            using (var form = new StringInputForm { Value = "[Statistik]", CheckStringDelegate = s => { checkedText = s; return null; } })
            {
                form.Show();
                form.Controls.Find("tbValue", true)[0].Text = "Kreismeisterschaft";
                ((Button)form.Controls.Find("btCommit", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Kreismeisterschaft", checkedText);
                Assert.Equal("Kreismeisterschaft", form.Value);
            }
        }

        [Fact]
        public void ComboBoxForm_ReturnsChosenValue_WhenCheckAccepts()
        {
            // The check returns null for every value, so committing keeps the item set through
            // Value.
            using (var form = new ComboBoxForm { Values = new object[] { "A", "B" }, CheckValueDelegate = v => null })
            {
                form.Show();
                form.Value = "B";
                ((Button)form.Controls.Find("btCommit", true)[0]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("B", form.Value);
            }
        }

        [Fact]
        public void ScreenChooser_OpensWithItsResources()
        {
            // The chooser is only constructed, never shown; its icon and picture image must
            // already be there.
            using (var chooser = new ScreenChooser())
            {
                Assert.NotNull(chooser.Icon);
                Assert.NotNull(((PictureBox)chooser.Controls.Find("pictureBox1", true)[0]).Image);
            }
        }
    }
}
