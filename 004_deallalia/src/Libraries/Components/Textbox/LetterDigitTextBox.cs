/*
 * A text box that accepts letters, digits, spaces, hyphens and any character listed in
 * AllowedCharacters, up to Digits characters. OnKeyPress rejects a bad keystroke before it reaches
 * the text and reports it through OnError. OnTextChanged checks text that arrives by other routes,
 * such as a paste or an assignment, and either cleans it or restores saved. saved is only updated
 * after a keystroke is accepted, so it serves as the last known good text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace de.allalia.Libraries.Components.Textbox
{
	public class LetterDigitTextBox : ErrorTextBox
	{
		/// <summary>
		/// Restore point for OnTextChanged, taken when a key press is accepted.
		/// </summary>
		string saved="";

		int _digits = 50;
		[ 
			DefaultValue(typeof(int), "50"), 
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



		public LetterDigitTextBox()
		{
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsLetterOrDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				if (!e.KeyChar.Equals(' '))
				{
					if (!e.KeyChar.Equals('-'))
					{
						if (!_allowedCharacters.Contains(e.KeyChar.ToString()))
						{
							e.Handled = true;
							this.OnError( "Dieses Zeichen ist nicht erlaubt!", 1 );
							return;
						}
					}
				}
			}
			// Control characters such as Backspace pass even at the limit. Example: with Digits 50
			// and 50 characters present, a letter is refused but Backspace still works.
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
			
			// Before any accepted keystroke, bad text is cleaned rather than reverted. Example:
			// Digits 5 and "ab#cdefg" become "abcdefg" and then "abcde". Setting Text re-enters
			// this method, and that second pass finds nothing left to change.
			if(string.IsNullOrEmpty(saved))
			{
				textString = Text;
				foreach(char c in textString)
				{
					if(!(char.IsLetterOrDigit(c)) && !(c.Equals(' ')) && !(c.Equals('-')) && !_allowedCharacters.Contains(c.ToString()))
					{
						// Replace removes every occurrence of c at once, not just the current one.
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
			
			// Any remaining oversize or invalid text is rolled back to saved; that assignment
			// raises OnTextChanged once more.
			if (Text.Length > _digits)
			{
				this.OnError("Es sind maximal " + _digits + " Zeichen erlaubt!", 1);
				Text = saved;
				return;
			}
			foreach (char c in Text)
			{
				if (!char.IsLetterOrDigit(c) && !c.Equals(' ') && !c.Equals('-') && !_allowedCharacters.Contains(c.ToString()))
				{
					this.OnError("Text beinhaltet unerlaubte Zeichen!", 1);
					Text = saved;
					return;
				}
			}
		}
	}
}
