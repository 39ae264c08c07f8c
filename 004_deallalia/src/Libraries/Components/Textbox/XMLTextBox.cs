/*
 * A text box whose Text property exposes the displayed text in XmlConvert.EncodeName form and
 * decodes values assigned to it. All length checks and the saved copy therefore work on the
 * encoded form, while the user sees decoded text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;

namespace de.allalia.Libraries.Components.Textbox
{
	public class XMLTextBox : ErrorTextBox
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

		public XMLTextBox()
		{
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Text here is encoded, so characters that need escaping count as more than one.
			// Example: "a b" reads as "a_x0020_b", which is 9 characters, not 3.
			if (Text.Length >= _digits && !char.IsControl(e.KeyChar))
			{
				e.Handled = true;
				this.OnError("Es sind maximal " + Digits + " Zeichen erlaubt!", 1);
				return;
			}
			base.OnKeyPress (e);
			// saved stores encoded text; assigning it back through Text decodes it again.
			saved = Text;
			this.OnAfterError();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (Text.Length > _digits)
			{
				this.OnError("Es sind maximal " + _digits + " Zeichen erlaubt!", 1);
				Text = saved;
				return;
			}
		}
		
		/// <summary>
		/// Encodes on read and decodes on write, so a value assigned to Text reads back in its
		/// encoded form.
		/// </summary>
		public override string Text 
		{
			get
			{
				return XmlConvert.EncodeName(base.Text);
			}
			set
			{
				base.Text = XmlConvert.DecodeName(value);
			}
		}

	}
}
