/*
 * Shared drag handling for splitter bars. A left mouse-down asks the subclass's CanDrag and then
 * calls BeginDrag. While the left button stays down, mouse moves call OnDrag. A left mouse-up, or
 * a move after the button is released, calls EndDrag. When the panel does not resize while
 * dragging, BeginDrag shows a SplitterOverlay at the bar's screen bounds. Subclasses move it with
 * SetPositionX or SetPositionY, and EndDrag disposes it.
 */
namespace C1.Win.C1SplitContainer
{
	using System.Drawing;
	using System.Windows.Forms;
	using TableLayout.Framework;

	internal abstract class SplitterHandleBase : DrawingItem
	{
		/// <summary>
		/// Screen-space bounds of the overlay; only meaningful while an overlay exists.
		/// </summary>
		private Rectangle overlayBounds = Rectangle.Empty;

		private C1SplitterPanel panel;

		private SplitterOverlay overlay;

		private bool dragging;

		internal abstract void ApplyStyle(StyleSheet styles);

		protected abstract void OnDrag(Point location);

		internal SplitterHandleBase(C1SplitterPanel panel)
		{
			this.panel = panel;
			this.SetInteractive(true);
		}

		internal C1SplitterPanel Panel()
		{
			return this.panel;
		}

		protected C1SplitContainer SplitContainer()
		{
			return this.panel.SplitContainer;
		}

		internal bool IsDragging()
		{
			return this.dragging;
		}

		internal int PositionX()
		{
			return this.overlayBounds.X;
		}

		internal void SetPositionX(int x)
		{
			// Moves the overlay only when one exists and the coordinate actually changed.
			if (this.overlay != null && this.overlayBounds.X != x)
			{
				this.overlayBounds.X = x;
				this.overlay.Bounds = this.overlayBounds;
			}
		}

		internal int PositionY()
		{
			return this.overlayBounds.Y;
		}

		internal void SetPositionY(int y)
		{
			if (this.overlay != null && this.overlayBounds.Y != y)
			{
				this.overlayBounds.Y = y;
				this.overlay.Bounds = this.overlayBounds;
			}
		}

		protected abstract bool CanDrag();

		public override void OnMouseDown(MouseEventArgs args)
		{
			base.OnMouseDown(args);
			if (args.Button == MouseButtons.Left && this.CanDrag())
			{
				this.BeginDrag(args.Location);
			}
		}

		public override void OnMouseMove(MouseEventArgs args)
		{
			base.OnMouseMove(args);
			if (this.dragging)
			{
				// A move without the left button ends the drag, so it does not stay active after
				// the button is up.
				if (args.Button != MouseButtons.Left)
				{
					this.EndDrag(args.Location);
					return;
				}
				this.OnDrag(args.Location);
			}
		}

		public override void OnMouseUp(MouseEventArgs args)
		{
			base.OnMouseUp(args);
			if (this.dragging && args.Button == MouseButtons.Left)
			{
				this.EndDrag(args.Location);
			}
		}

		/// <summary>
		/// Subclasses call this first. It sets the dragging flag and, without live resizing,
		/// creates the overlay from the item's bounds converted to screen coordinates.
		/// </summary>
		protected virtual void BeginDrag(Point location)
		{
			this.dragging = true;
			if (!this.panel.ResizeWhileDragging)
			{
				C1SplitContainer container = this.SplitContainer();
				this.overlayBounds = container.GetItemBounds(this);
				this.overlayBounds = container.RectangleToScreen(this.overlayBounds);
				this.overlay = new SplitterOverlay(container.SplitterMovingColor, container.SplitterMovingOpacity);
				this.overlay.Bounds = this.overlayBounds;
				this.overlay.Parent = container;
				this.overlay.Visible = true;
			}
		}

		protected virtual void EndDrag(Point location)
		{
			if (this.overlay != null)
			{
				this.overlay.Dispose();
				this.overlay = null;
			}
			this.dragging = false;
		}

		/// <summary>
		/// Draws the default item, then raises OnDrawSplitter clipped to the bar and restores the
		/// caller's clip. The event args say whether the panel is docked left or right.
		/// </summary>
		public override void DrawItem(Graphics graphics, Rectangle bounds)
		{
			base.DrawItem(graphics, bounds);
			Region clip = graphics.Clip;
			graphics.IntersectClip(bounds);
			this.panel.OnDrawSplitter(new DrawSplitterEventArgs(graphics, bounds, this.panel.LeftRightDocked));
			graphics.Clip = clip;
		}
	}
}
