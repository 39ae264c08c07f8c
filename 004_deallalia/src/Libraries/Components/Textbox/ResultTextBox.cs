/*
 * A text box that takes keystrokes of digits, plus any character in AllowedCharacters, up to
 * Digits characters (6 by default). OnTextChanged uses a wider rule for text arriving by other
 * routes: letters, digits, spaces, hyphens and the allowed characters all pass. Before any
 * keystroke has been accepted, such text is cleaned; after that, invalid text is replaced by
 * saved.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace de.allalia.Libraries.Components.Textbox
{
	public class ResultTextBox : ErrorTextBox
	{
		string saved = "";

		int _digits = 6;
		[ 
			DefaultValue(typeof(int), "6"), 
			Description( "Specifies the number of digts allowed in the textbox." ), 
			Category("Action")
		]
		public int Digits
		{
			get { return _digits;}
			set { _digits = value; }
		}

		string _allowedCharacters = "";
		[ 
			DefaultValue(typeof(string), ""), 
			Description( "Specifies the additional characters which are allowed in this textbox." ), 
			Category("Action")
		]
		public string AllowedCharacters
		{
			get { return _allowedCharacters;}
			set { _allowedCharacters = value; }
		}

		public ResultTextBox()
		{
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Space and hyphen are refused here unless they appear in AllowedCharacters.
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				if (!_allowedCharacters.Contains(e.KeyChar.ToString()))
				{
					e.Handled = true;
					this.OnError( "Dieses Zeichen ist nicht erlaubt!", 1 );
					return;
				}
			}
			// Example: with Digits 6 and "123456" present, the next digit is refused while
			// Backspace passes.
			if (Text.Length >= _digits && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
				this.OnError("Es sind maximal " + Digits + " Zeichen erlaubt!", 1);
				return;
			}
			base.OnKeyPress (e);
			saved = Text;
			this.OnAfterError();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			bool changed = false;
			string textString;
			// While saved is empty, disallowed characters are stripped and the text is cut to
			// Digits. Example: Digits 6 and "12#3456789" become "123456789" and then "123456".
			if(string.IsNullOrEmpty(saved))
			{
				textString = Text;
				foreach(char c in textString)
				{
					if(!(char.IsLetterOrDigit(c)) && !(c.Equals(' ')) && !(c.Equals('-')) && !_allowedCharacters.Contains(c.ToString()))
					{
						textString = textString.Replace(c.ToString(), "");
						changed = true;
					}
				}
				if(textString.Length > _digits)
				{
					textString = textString.Substring(0, _digits);
					changed = true;
				}
				if(changed)
					Text = textString;
			}
			// Once saved holds a value, oversize or invalid text is rolled back to it instead.
			if (Text.Length > _digits)
			{
				this.OnError("Es sind maximal " + _digits + " Zeichen erlaubt!", 1);
				Text = saved;
				return;
			}
			foreach (char c in Text)
			{
				if (!char.IsLetterOrDigit(c) && !c.Equals(' ') && !c.Equals('-')&& !_allowedCharacters.Contains(c.ToString()))
				{
					this.OnError("Text beinhaltet unerlaubte Zeichen!", 1);
					Text = saved;
					return;
				}
			}
		}
	}
}
