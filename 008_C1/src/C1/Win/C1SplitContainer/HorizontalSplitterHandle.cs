/*
 * Lets the user drag a horizontal splitter bar to change a panel's height. On mouse-down, CanDrag
 * runs first: it records the starting height and the heights of the later panels, and works out
 * the largest height allowed. BeginDrag, OnDrag and EndDrag then turn vertical mouse movement into
 * a clamped height through ComputeSize. ApplySize writes the height or size ratio to the panel and
 * gives the opposite change to the first later resizable panel with the same dock. It also
 * refreshes the ratios of the other later panels. With ResizeWhileDragging off, only the overlay
 * moves until the drag ends.
 */
namespace C1.Win.C1SplitContainer
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using TableLayout.Framework;

	internal class HorizontalSplitterHandle : SplitterHandleBase
	{
		/// <summary>
		/// Largest height the drag may set, computed by CanDrag.
		/// </summary>
		private int maxSize;

		/// <summary>
		/// Mouse Y in screen coordinates when the drag began.
		/// </summary>
		private int dragStartY;

		/// <summary>
		/// Panel height when CanDrag ran; every computed size is measured from it.
		/// </summary>
		private int startSize;

		/// <summary>
		/// Heights of the panels after this one, up to but not including the last visible one.
		/// CanDrag captures them and EndDrag clears them; ApplySize reads them at index minus
		/// first.
		/// </summary>
		private int[] followingSizes;

		/// <summary>
		/// Offset between the overlay's screen Y and the start height, so the overlay can be placed
		/// from a computed size.
		/// </summary>
		private int overlayOffset;

		internal HorizontalSplitterHandle(C1SplitterPanel panel) : base(panel)
		{
		}

		internal override void ApplyStyle(StyleSheet styles)
		{
			C1SplitContainer container = this.SplitContainer();
			ItemStyle style = styles.GetItemStyle(ScStyles.Splitter).Copy();
			if (container.UseSizingCursor)
			{
				style.SetCursor(Cursors.SizeNS);
			}
			else
			{
				style.SetCursor(Cursors.HSplit);
			}
			style.SetBackColor(container.SplitterColor);
			this.SetFixedHeight(container.SplitterWidth);
			this.SetItemStyle(style);
		}

		/// <summary>
		/// Returns false when the container has no measured size, or when the panel could not grow
		/// past its MinHeight.
		/// </summary>
		protected override bool CanDrag()
		{
			int available = this.Panel().LastFullSize;
			if (available <= 0)
			{
				return false;
			}
			this.startSize = this.Panel().PanelHost.GetActualHeight();
			C1SplitContainer container = this.SplitContainer();
			int splitterWidth = container.SplitterWidth;
			int fixedLineWidth = container.FixedLineWidth;
			// Space still used by a hidden collapsible panel that is not docked left or right.
			int collapsedSize = container.EnlargeCollapsingHandle ? 11 : 7;
			collapsedSize += fixedLineWidth;
			PanelCollection panels = container.Panels;
			int lastVisible = panels.Count - 1;
			while (lastVisible >= 0 && !panels[lastVisible].Visible)
			{
				lastVisible--;
			}
			int limit = available;
			PanelDockStyle dock = this.Panel().Dock;
			bool limited = false;
			int first = panels.IndexOf(this.Panel()) + 1;
			// Walks the panels after this one to find how much room the drag may take from them.
			for (int index = first; index <= lastVisible; index++)
			{
				C1SplitterPanel other = panels[index];
				if (!other.Visible)
				{
					if (other.Collapsible)
					{
						if (other.LeftRightDocked)
						{
							limit = Math.Min(limit, available - other.MinHeight);
							limited = true;
						}
						else
						{
							available -= collapsedSize;
						}
					}
				}
				else if (index == lastVisible || other.LeftRightDocked)
				{
					limit = Math.Min(limit, available - other.MinHeight);
					limited = true;
				}
				else if (limited)
				{
					available -= other.MinHeight;
					available -= (other.Resizable ? splitterWidth : fixedLineWidth);
				}
				else if (other.Dock != dock || !other.Resizable)
				{
					available -= other.PanelHost.GetActualHeight();
					available -= (other.Resizable ? splitterWidth : fixedLineWidth);
				}
				else
				{
					limit = Math.Min(limit, this.startSize + other.PanelHost.GetActualHeight() - other.MinHeight);
					break;
				}
			}
			this.maxSize = limit;
			if (limit <= this.Panel().MinHeight)
			{
				return false;
			}
			// The last visible panel is left out of the snapshot, because ApplySize never changes
			// it.
			if (first < lastVisible)
			{
				this.followingSizes = new int[lastVisible - first];
				for (int index = first; index < lastVisible; index++)
				{
					this.followingSizes[index - first] = panels[index].Height;
				}
			}
			return true;
		}

		/// <summary>
		/// The overlay offset is the overlay's Y minus the start height for Top, or plus it
		/// otherwise. OnDrag can then place the overlay at size + offset or offset - size. For
		/// example, an overlay at 300 with start 100 docked Top gives 200, and a size of 120 puts
		/// the overlay at 320.
		/// </summary>
		protected override void BeginDrag(Point location)
		{
			base.BeginDrag(location);
			this.dragStartY = this.SplitContainer().PointToScreen(location).Y;
			if (!this.Panel().ResizeWhileDragging)
			{
				if (this.Panel().Dock == PanelDockStyle.Top)
				{
					this.overlayOffset = this.PositionY() - this.startSize;
					return;
				}
				this.overlayOffset = this.PositionY() + this.startSize;
			}
		}

		protected override void OnDrag(Point location)
		{
			// Resizes live when ResizeWhileDragging is set; otherwise only the overlay bar moves.
			int size = this.ComputeSize(location);
			if (this.Panel().ResizeWhileDragging)
			{
				this.ApplySize(size);
				return;
			}
			if (this.Panel().Dock == PanelDockStyle.Top)
			{
				this.SetPositionY(size + this.overlayOffset);
				return;
			}
			this.SetPositionY(this.overlayOffset - size);
		}

		protected override void EndDrag(Point location)
		{
			// base.EndDrag removes the overlay and clears the dragging flag first. Without live
			// resizing, the final size is applied only here.
			base.EndDrag(location);
			if (!this.Panel().ResizeWhileDragging)
			{
				int size = this.ComputeSize(location);
				this.ApplySize(size);
			}
			this.followingSizes = null;
		}

		/// <summary>
		/// Both points are in screen coordinates. A Top panel grows as the mouse moves down; any
		/// other dock shrinks. The result is clamped to maxSize and then to MinHeight, so MinHeight
		/// wins if the two conflict.
		/// </summary>
		private int ComputeSize(Point location)
		{
			location = this.SplitContainer().PointToScreen(location);
			int size = this.startSize;
			int offset = location.Y - this.dragStartY;
			if (this.Panel().Dock == PanelDockStyle.Top)
			{
				size += offset;
			}
			else
			{
				size -= offset;
			}
			if (size > this.maxSize)
			{
				size = this.maxSize;
			}
			if (size < this.Panel().MinHeight)
			{
				size = this.Panel().MinHeight;
			}
			return size;
		}

		/// <summary>
		/// Stores the new height, then walks the later panels so the space this panel gained or
		/// lost comes from its first same-dock resizable neighbor.
		/// </summary>
		private void ApplySize(int size)
		{
			C1SplitContainer container = this.SplitContainer();
			PropertyDescriptor sizeRatioProperty = null;
			PropertyDescriptor heightProperty = null;
			// In design mode the values are set through property descriptors, not plain
			// assignment.
			if (container.InDesignMode)
			{
				sizeRatioProperty = TypeDescriptor.GetProperties(this.Panel())["SizeRatio"];
				heightProperty = TypeDescriptor.GetProperties(this.Panel())["Height"];
			}
			if (this.Panel().KeepRelativeSize)
			{
				// The ratio is a percentage of LastFullSize: 150 of 600 gives 25.0.
				double ratio = (double)size * 100.0 / (double)this.Panel().LastFullSize;
				if (sizeRatioProperty != null)
				{
					sizeRatioProperty.SetValue(this.Panel(), ratio);
				}
				else
				{
					this.Panel().SizeRatio = ratio;
				}
			}
			else if (heightProperty != null)
			{
				heightProperty.SetValue(this.Panel(), size);
			}
			else
			{
				this.Panel().Height = size;
			}
			// remaining is the space left after this panel, reduced by each later panel and
			// separator in turn.
			int delta = size - this.startSize;
			int remaining = this.Panel().LastFullSize - size;
			int splitterWidth = container.SplitterWidth;
			int fixedLineWidth = container.FixedLineWidth;
			int collapsedSize = container.EnlargeCollapsingHandle ? 11 : 7;
			collapsedSize += fixedLineWidth;
			PanelCollection panels = container.Panels;
			int lastVisible = panels.Count - 1;
			while (lastVisible >= 0 && !panels[lastVisible].Visible)
			{
				lastVisible--;
			}
			PanelDockStyle dock = this.Panel().Dock;
			bool adjusted = false;
			int first = panels.IndexOf(this.Panel()) + 1;
			// Stops at the first panel docked left or right, whether visible or hidden and
			// collapsible. The last visible panel is never changed.
			for (int index = first; index < lastVisible; index++)
			{
				C1SplitterPanel other = panels[index];
				if (!other.Visible)
				{
					if (other.Collapsible)
					{
						if (other.LeftRightDocked)
						{
							return;
						}
						remaining -= collapsedSize;
					}
				}
				else
				{
					if (other.LeftRightDocked)
					{
						return;
					}
					// Panels after the adjusted neighbor, and panels with another dock or that are
					// not resizable, keep their captured height. If they keep a relative size,
					// their ratio is recomputed against the space remaining.
					if (adjusted || other.Dock != dock || !other.Resizable)
					{
						int otherSize = this.followingSizes[index - first];
						remaining -= (other.Resizable ? splitterWidth : fixedLineWidth);
						if (other.KeepRelativeSize && remaining > 0)
						{
							double otherRatio = (double)otherSize * 100.0 / (double)remaining;
							if (sizeRatioProperty != null)
							{
								sizeRatioProperty.SetValue(other, otherRatio);
							}
							else
							{
								other.SizeRatio = otherRatio;
							}
						}
						remaining -= otherSize;
					}
					else
					{
						// This neighbor absorbs the change. With LastFullSize 600, a new size of
						// 150 and a start of 100, remaining is 450. A neighbor captured at 200
						// becomes 150, and after a 5-pixel splitter its ratio is 150*100/445,
						// about 33.7.
						int otherSize = this.followingSizes[index - first] - delta;
						remaining -= splitterWidth;
						if (other.KeepRelativeSize)
						{
							// With no space left the ratio is not touched; this also avoids
							// dividing by zero or by a negative number.
							if (remaining > 0)
							{
								double otherRatio = (double)otherSize * 100.0 / (double)remaining;
								if (sizeRatioProperty != null)
								{
									sizeRatioProperty.SetValue(other, otherRatio);
								}
								else
								{
									other.SizeRatio = otherRatio;
								}
							}
						}
						else if (heightProperty != null)
						{
							heightProperty.SetValue(other, otherSize);
						}
						else
						{
							other.Height = otherSize;
						}
						remaining -= otherSize;
						adjusted = true;
					}
				}
			}
		}
	}
}
