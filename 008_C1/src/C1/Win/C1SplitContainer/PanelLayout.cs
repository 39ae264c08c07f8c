/*
 * Lays out one splitter panel's host area. A collapse bar, if present, docks on the edge opposite
 * the panel's dock side. A visible panel also gets a content area that fills the rest, optionally
 * bordered, with its caption header docked at the top. ApplyLayout clears and rebuilds every child
 * each time, so repeated calls do not duplicate items.
 */
namespace C1.Win.C1SplitContainer
{
	using System.Windows.Forms;
	using TableLayout.Framework;

	internal class PanelLayout : DockPanel
	{
		private C1SplitterPanel panel;

		private DockPanel content;

		private SplitterBar splitter;

		private PanelHeader header;

		internal PanelLayout(C1SplitterPanel panel)
		{
			this.panel = panel;
			this.content = new DockPanel();
			this.splitter = new SplitterBar(panel);
			this.header = new PanelHeader(panel);
		}

		internal C1SplitterPanel Panel()
		{
			return this.panel;
		}

		internal void ApplyLayout(StyleSheet styles)
		{
			this.Children.Clear();
			this.content.Children.Clear();
			this.SetItemStyle(styles.GetItemStyle(ScStyles.PanelHost));
			if (this.panel.HasCollapseBar())
			{
				this.splitter.ApplyStyle(styles);
				switch (this.panel.EffectiveDock)
				{
				case PanelDockStyle.Left:
					this.AddDocked(this.splitter, DockStyle.Right);
					break;
				case PanelDockStyle.Right:
					this.AddDocked(this.splitter, DockStyle.Left);
					break;
				case PanelDockStyle.Top:
					this.AddDocked(this.splitter, DockStyle.Bottom);
					break;
				case PanelDockStyle.Bottom:
					this.AddDocked(this.splitter, DockStyle.Top);
					break;
				}
			}
			// A hidden panel keeps only its collapse bar, if it has one.
			if (this.panel.Visible)
			{
				ItemStyle style = styles.GetItemStyle(ScStyles.OuterPanel);
				// The shared OuterPanel style is copied only when a border has to be added,
				// leaving the sheet's entry unchanged.
				if (this.panel.BorderWidth > 0)
				{
					style = style.Copy();
					style.SetBorderThickness(new StyleThickness(this.panel.BorderWidth));
					style.SetBorderColor(this.panel.GetBorderColor());
				}
				this.content.SetItemStyle(style);
				this.AddDocked(this.content, DockStyle.Fill);
				if (this.panel.HasCaption)
				{
					this.header.ApplyHeaderStyle(styles);
					this.content.AddDocked(this.header, DockStyle.Top);
				}
			}
		}
	}
}
