/*
 * Builds a panel's caption bar as a vertical stack: a custom-draw cell holding the trimmable
 * header text, with a fixed line below when one is wanted. ApplyHeaderStyle takes text, alignment,
 * colors, font, padding and heights from the panel and its container. It must run before the
 * header is shown. The text renderer reports its untrimmed text back through IHeaderTextHost, and
 * the tooltip returns that same string, so the tooltip text is non-empty only when the caption was
 * shortened. At run time clicks raise the panel's header events; in the designer a click selects
 * the panel.
 */
namespace C1.Win.C1SplitContainer
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;
	using TableLayout.Framework;

	internal class PanelHeader : StackPanel, IHeaderTextHost, IToolTipSource
	{
		private C1SplitterPanel panel;

		private HeaderTextRenderer textRenderer;

		private DrawingItem drawer;

		private FixedLineRenderer fixedLine;

		/// <summary>
		/// Untrimmed caption while the drawn text is shortened; empty otherwise.
		/// </summary>
		private string fullText = string.Empty;

		internal PanelHeader(C1SplitterPanel panel)
		{
			this.panel = panel;
			this.SetHorizontalStack(false);
			this.SetInteractive(true);
			this.drawer = new PanelHeader.HeaderCustomDrawer(panel);
			this.textRenderer = new HeaderTextRenderer(this);
			this.fixedLine = new FixedLineRenderer(panel, false);
			this.drawer.Children.Add(this.textRenderer);
			this.Children.Add(this.drawer);
			this.Children.Add(this.fixedLine);
		}

		bool IHeaderTextHost.CanTrimText()
		{
			// Always allows trimming, so long captions get an ellipsis.
			return true;
		}

		void IHeaderTextHost.SetFullText(string text)
		{
			this.fullText = text;
		}

		string IToolTipSource.GetToolTipText()
		{
			return this.fullText;
		}

		public C1SplitterPanel SplitterPanel()
		{
			return this.panel;
		}

		internal void ApplyHeaderStyle(StyleSheet styles)
		{
			this.textRenderer.SetText(this.panel.Text);
			this.SetItemStyle(styles.GetItemStyle(ScStyles.PanelHeader));
			ItemStyle style = this.textRenderer.GetItemStyle();
			// Disposes the font of the previously applied text style and clears it from the style
			// and its font slot before a new style replaces it. When BoldHeaderFont is set, a new
			// bold font is created further down on every call.
			if (style != null && style.GetFont() != null)
			{
				style.GetFont().Dispose();
				style.SetFont(null);
				if (style.GetFontSlot() != null)
				{
					style.GetFontSlot().SetFont(null);
				}
			}
			PanelTextAlign align = this.panel.HeaderTextAlign;
			style = styles.GetItemStyle(ScStyles.PanelHeaderText).Copy();
			// In right-to-left layout, Left and Right swap and Center stays as it is. The padding
			// below then uses the swapped value.
			if (this.panel.Rtl)
			{
				style.SetRightToLeft(true);
				switch (align)
				{
				case PanelTextAlign.Left:
					align = PanelTextAlign.Right;
					break;
				case PanelTextAlign.Right:
					align = PanelTextAlign.Left;
					break;
				}
			}
			switch (align)
			{
			case PanelTextAlign.Left:
				style.SetAlignment(TextAlignment.Left);
				break;
			case PanelTextAlign.Right:
				style.SetAlignment(TextAlignment.Right);
				break;
			case PanelTextAlign.Center:
				style.SetAlignment(TextAlignment.Center);
				break;
			}
			C1SplitContainer container = this.panel.SplitContainer;
			// An empty header fore color falls back to the container's ForeColor.
			Color color = this.panel.GetHeaderForeColor();
			if (color.IsEmpty)
			{
				color = container.ForeColor;
			}
			style.SetForeColor(color);
			if (container.BoldHeaderFont)
			{
				style.SetFont(new Font(container.Font, container.Font.Style | FontStyle.Bold));
				// The bold font also goes into the style's font slot.
				style.GetFontSlot().SetFont(style.GetFont());
			}
			this.textRenderer.SetItemStyle(style);
			style = styles.GetItemStyle(ScStyles.PanelTextCell).Copy();
			// HeaderTextOffset pads the side the text is aligned to, with 3 on the other side;
			// centered text gets 3 on both sides.
			switch (align)
			{
			case PanelTextAlign.Left:
				style.SetPadding(new StyleThickness(container.HeaderTextOffset, 0, 3, 0));
				break;
			case PanelTextAlign.Right:
				style.SetPadding(new StyleThickness(3, 0, container.HeaderTextOffset, 0));
				break;
			case PanelTextAlign.Center:
				style.SetPadding(new StyleThickness(3, 0, 3, 0));
				break;
			}
			// With no header back color set, the text cell is transparent.
			color = this.panel.GetHeaderBackColor();
			if (color.IsEmpty)
			{
				color = Color.Transparent;
			}
			style.SetBackColor(color);
			this.drawer.SetItemStyle(style);
			if (container.LineBelowHeader)
			{
				// A HeaderLineWidth of 0 means FixedLineWidth is used. The text cell gives up the
				// line's height so cell and line together fill HeaderHeight. For example, 25 with
				// a 1-pixel line leaves 24, and the value never drops below 0.
				int lineWidth = container.HeaderLineWidth;
				if (lineWidth == 0)
				{
					lineWidth = container.FixedLineWidth;
				}
				this.drawer.SetFixedHeight(Math.Max(0, container.HeaderHeight - lineWidth));
				style = styles.GetItemStyle(ScStyles.FixedLine).Copy();
				style.SetBackColor(this.panel.GetHeaderLineColor());
				this.fixedLine.SetFixedHeight(lineWidth);
				this.fixedLine.SetItemStyle(style);
				// The line is added back only if an earlier call removed it.
				if (this.fixedLine.Parent == null)
				{
					this.Children.Add(this.fixedLine);
					return;
				}
			}
			else
			{
				// Without a line, the text cell takes the whole HeaderHeight.
				this.drawer.SetFixedHeight(container.HeaderHeight);
				if (this.fixedLine.Parent != null)
				{
					this.Children.Remove(this.fixedLine);
				}
			}
		}

		public override void OnClick(EventArgs args)
		{
			base.OnClick(args);
			// At run time a click raises the panel's header click. In the designer it selects the
			// panel instead, but only when the panel is sited and a selection service is
			// available.
			if (!this.panel.InDesignMode)
			{
				this.panel.OnHeaderClick();
				return;
			}
			if (this.panel.Site != null)
			{
				ISelectionService selectionService = (ISelectionService)this.panel.Site.GetService(typeof(ISelectionService));
				if (selectionService != null)
				{
					selectionService.SetSelectedComponents(new IComponent[]
					{
						this.panel
					}, SelectionTypes.Auto);
				}
			}
		}

		public override void OnDoubleClick(EventArgs args)
		{
			base.OnDoubleClick(args);
			if (!this.panel.InDesignMode)
			{
				this.panel.OnHeaderDoubleClick();
			}
		}

		/// <summary>
		/// Paints the cell background, then lets OnDrawHeader draw over it within the cell bounds.
		/// If the handler sets Finished, the header text children are skipped.
		/// </summary>
		private class HeaderCustomDrawer : DrawingItem
		{
			private C1SplitterPanel panel;

			private bool finished;

			internal HeaderCustomDrawer(C1SplitterPanel panel)
			{
				this.panel = panel;
			}

			public override void DrawItem(Graphics graphics, Rectangle bounds)
			{
				base.DrawItem(graphics, bounds);
				// The caller's clip is saved and put back, so the handler's drawing stays inside
				// the cell and later items draw with the original clip.
				Region clip = graphics.Clip;
				graphics.IntersectClip(bounds);
				DrawHeaderEventArgs drawHeaderEventArgs = new DrawHeaderEventArgs(graphics, bounds);
				this.panel.OnDrawHeader(drawHeaderEventArgs);
				this.finished = drawHeaderEventArgs.Finished;
				graphics.Clip = clip;
			}

			public override void DrawChildren(Graphics graphics, Rectangle bounds)
			{
				// Uses the Finished flag stored by the most recent DrawItem call.
				if (!this.finished)
				{
					base.DrawChildren(graphics, bounds);
				}
			}
		}
	}
}
