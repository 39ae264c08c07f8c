/*
 * A text box that only enforces a maximum length of Digits characters. Keystrokes past the limit
 * are refused, and any longer text set another way is replaced by the last text saved on a key
 * press.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace de.allalia.Libraries.Components.Textbox
{
	public class MaximumTextBox : ErrorTextBox
	{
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


		public MaximumTextBox()
		{
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Control characters still pass at the limit, so the text can be shortened.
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
			// Restoring saved raises OnTextChanged again.
			if (Text.Length > _digits)
			{
				this.OnError("Es sind maximal " + _digits + " Zeichen erlaubt!", 1);
				Text = saved;
			}
		}
	}
}
