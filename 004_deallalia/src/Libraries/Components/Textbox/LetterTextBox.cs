/*
 * A text box limited to Digits characters that accepts letters, digits, spaces and hyphens.
 * OnKeyPress blocks other keystrokes, and OnTextChanged rolls any other change back to saved.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace de.allalia.Libraries.Components.Textbox
{
	public class LetterTextBox : ErrorTextBox
	{
		/// <summary>
		/// Restore point, taken after each accepted key press; it stays empty until the first one.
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



		public LetterTextBox()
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
						e.Handled = true;
						this.OnError( "Dieses Zeichen ist nicht erlaubt!", 1 );
						return;
					}
				}
			}
			// Control characters pass even at the limit, so Backspace still works on a full box.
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
			// There is no cleaning step here: oversize or invalid text is always replaced by
			// saved, which empties the box if no key has been accepted yet.
			if (Text.Length > _digits)
			{
				this.OnError("Es sind maximal " + _digits + " Zeichen erlaubt!", 1);
				Text = saved;
				return;
			}
			string s = Text;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (!char.IsLetterOrDigit(c) && !c.Equals(' ') && !c.Equals('-'))
				{
					this.OnError("Text beinhaltet unerlaubte Zeichen!", 1);
					Text = saved;
					return;
				}
			}
		}
	}
}
