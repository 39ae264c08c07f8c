/*
 * Draws header text that is shortened with a trailing ellipsis until it fits the item's actual
 * size. When it shortens the text, it passes the untrimmed text to its host; when it does not, it
 * passes an empty string. Trimming happens only if the host allows it.
 */
namespace C1.Win.C1SplitContainer
{
	using System;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using TableLayout.Framework;

	internal class HeaderTextRenderer : TextItem
	{
		private IHeaderTextHost host;

		internal HeaderTextRenderer(IHeaderTextHost host)
		{
			this.host = host;
		}

		public override void DrawItem(Graphics graphics, Rectangle bounds)
		{
			string text = this.GetText();
			ItemStyle style = this.GetEffectiveStyle();
			bool truncated = false;
			if (this.host.CanTrimText())
			{
				StringBuilder builder = new StringBuilder(text);
				int length = text.Length;
				bool fits = false;
				// Each pass drops one more character and turns the new last one into '…'. For
				// example, "Hello World" that is too wide becomes "Hello Wor…". The loop stops
				// when the text plus border and padding fits, or when only "…" is left; empty or
				// one-character text is never trimmed.
				while (length > 1 && !fits)
				{
					Rectangle needed = Rectangle.Empty;
					needed.Size = style.MeasureText(this, graphics, text, -1);
					needed = style.AddBorderAndPadding(needed);
					fits = true;
					if (needed.Width > this.GetActualWidth() || needed.Height > this.GetActualHeight())
					{
						if (!truncated)
						{
							// The full text is recorded once, before the first cut, so the host
							// gets the original string and not a partly trimmed one.
							this.host.SetFullText(text);
							truncated = true;
						}
						length--;
						// Counts the run of '&' just before the ellipsis position. An odd run
						// loses one more character, so a '&&' pair is never split.
						bool evenAmpersands = true;
						for (int index = length - 2; index >= 0; index--)
						{
							if (builder[index] != '&')
							{
								break;
							}
							evenAmpersands = !evenAmpersands;
						}
						if (!evenAmpersands)
						{
							length--;
						}
						while (length > 1 && char.IsWhiteSpace(builder[length - 2]))
						{
							length--;
						}
						builder.Length = length;
						builder[length - 1] = '…';
						text = builder.ToString();
						fits = false;
					}
				}
			}
			if (!truncated)
			{
				this.host.SetFullText(string.Empty);
			}
			style.DrawText(graphics, this, text, bounds);
		}
	}
}
