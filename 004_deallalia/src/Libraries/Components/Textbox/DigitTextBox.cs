using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace de.allalia.Libraries.Components.Textbox
{
	/// <summary>
	/// Accepts digits only, up to MaxLength characters. Value (and its older name Digit) is the
	/// number shown; an empty box reads -1, and a negative value empties the box.
	/// </summary>
	public class DigitTextBox : ErrorTextBox
	{
		string saved="";

		[ 
			DefaultValue(typeof(int), "-1"), 
			Description( "Specifies the number shown in the textbox, -1 for none." ), 
			Category("Action")
		]
		public int Value
		{
			get
			{
				int value;
				if (Text.Length > 0 && int.TryParse(Text, out value))
					return value;
				return -1;
			}
			set
			{
				Text = value < 0 ? "" : value.ToString();
			}
		}

		/// <summary>
		/// The same number as Value.
		/// </summary>
		[ 
			Browsable(false),
			Description( "Specifies the number shown in the textbox, -1 for none." ), 
			Category("Action")
		]
		public int Digit
		{
			get { return Value; }
			set { Value = value; }
		}

		public DigitTextBox()
		{
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
				this.OnError( "Dieses Zeichen ist nicht erlaubt!", 1 );
				return;
			}
			// A selection is replaced by the keystroke, so it does not count against the limit.
			if (Text.Length - SelectionLength >= MaxLength && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
				this.OnError("Es sind maximal " + MaxLength + " Ziffern erlaubt!", 1);
				return;
			}
			base.OnKeyPress (e);
			saved = Text;
			this.OnAfterError();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// Assigned or pasted text must hold digits only and fit MaxLength, otherwise the text
			// from before goes back in.
			if (Text.Length > MaxLength)
			{
				this.OnError("Es sind maximal " + MaxLength + " Ziffern erlaubt!", 1);
				Text = saved;
				return;
			}
			foreach (char c in Text)
			{
				if (!char.IsDigit(c))
				{
					this.OnError("Text beinhaltet unerlaubte Zeichen!", 1);
					Text = saved;
					return;
				}
			}
			saved = Text;
		}
	}
}
