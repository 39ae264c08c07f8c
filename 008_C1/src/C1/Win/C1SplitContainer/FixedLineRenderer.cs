/*
 * Draws the thin fixed separator line of a splitter panel. ApplyStyle works on a copy of the
 * sheet's fixed-line style, colors it with the container's FixedLineColor, and fixes the line's
 * thickness at FixedLineWidth: as a width when vertical, as a height otherwise.
 */
namespace C1.Win.C1SplitContainer
{
	using TableLayout.Framework;

	internal class FixedLineRenderer : DrawingItem
	{
		private C1SplitterPanel panel;
		private bool vertical;

		internal FixedLineRenderer(C1SplitterPanel panel, bool vertical) : base(null)
		{
			this.panel = panel;
			this.vertical = vertical;
		}

		internal C1SplitterPanel Panel()
		{
			return this.panel;
		}

		internal void ApplyStyle(StyleSheet styles)
		{
			C1SplitContainer container = this.panel.SplitContainer;
			ItemStyle style = styles.GetItemStyle(ScStyles.FixedLine).Copy();
			style.SetBackColor(container.FixedLineColor);
			if (this.vertical)
			{
				this.SetFixedWidth(container.FixedLineWidth);
			}
			else
			{
				this.SetFixedHeight(container.FixedLineWidth);
			}
			this.SetItemStyle(style);
		}
	}
}
