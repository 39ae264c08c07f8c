using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace de.allalia.Framework.Components.Textbox
{
    /// <summary>
    /// A text box whose Mask allows entries of several lengths: each '#' stands for one optional
    /// digit, every other mask character is a separator that may be typed once in its place.
    /// With "##,#" the entries "9", "10", "9,8" and "10,9" fit, "100" and "9,81" do not. Text
    /// holds the entry alone, without placeholders.
    /// </summary>
    public class MultiMaskedTextBox : TextBox
    {
        private string mask = "";
        private int flags = 0;

        [DefaultValue(typeof(string), "")]
        [Description("'#' is an optional digit, any other character a separator.")]
        [Category("Behavior")]
        public string Mask
        {
            get { return mask; }
            set { mask = value ?? ""; }
        }

        [DefaultValue(typeof(int), "0")]
        [Category("Behavior")]
        public int Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        public MultiMaskedTextBox()
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                string text = Text;
                int start = Math.Min(SelectionStart, text.Length);
                int length = Math.Min(SelectionLength, text.Length - start);
                string result = text.Substring(0, start) + e.KeyChar + text.Substring(start + length);
                if (!Fits(result))
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Checks the text against the mask part by part: the digits between two separators must
        /// not outnumber the '#' between the same separators of the mask.
        /// </summary>
        public bool Fits(string text)
        {
            if (mask.Length == 0)
                return true;
            string[] maskParts = SplitAtSeparators(mask);
            string[] separators = GetSeparators(mask);
            int part = 0;
            int digits = 0;
            foreach (char c in text)
            {
                if (char.IsDigit(c))
                {
                    digits++;
                    if (digits > maskParts[part].Length)
                        return false;
                }
                else
                {
                    // Only the next separator of the mask may follow.
                    if (part >= separators.Length || separators[part] != c.ToString())
                        return false;
                    part++;
                    digits = 0;
                }
            }
            return true;
        }

        private static string[] SplitAtSeparators(string m)
        {
            System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
            string current = "";
            foreach (char c in m)
            {
                if (c == '#')
                    current += c;
                else
                {
                    parts.Add(current);
                    current = "";
                }
            }
            parts.Add(current);
            return parts.ToArray();
        }

        private static string[] GetSeparators(string m)
        {
            System.Collections.Generic.List<string> separators = new System.Collections.Generic.List<string>();
            foreach (char c in m)
                if (c != '#')
                    separators.Add(c.ToString());
            return separators.ToArray();
        }
    }
}
