/*
 * Lets the user drag a vertical splitter bar to change a panel's width. On mouse-down, CanDrag
 * records the starting width and the widths of the later panels, and works out the widest size
 * allowed. ComputeSize turns horizontal mouse movement into a width clamped between MinWidth and
 * that limit. ApplySize writes the width or size ratio to the panel and gives the opposite change
 * to the first later resizable panel with the same dock. It also recomputes the ratios of the
 * other later panels. Without ResizeWhileDragging, the drag only moves the overlay and the width
 * is applied on release.
 */
namespace C1.Win.C1SplitContainer
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using TableLayout.Framework;

	internal class VerticalSplitterHandle : SplitterHandleBase
	{
		/// <summary>
		/// Widest size the drag may set, computed by CanDrag.
		/// </summary>
		private int maxSize;

		/// <summary>
		/// Mouse X in screen coordinates when the drag began.
		/// </summary>
		private int dragStartX;

		/// <summary>
		/// Panel width when CanDrag ran; every computed size is measured from it.
		/// </summary>
		private int startSize;

		/// <summary>
		/// Widths of the later panels, excluding the last visible one, captured by CanDrag and
		/// cleared by EndDrag.
		/// </summary>
		private int[] followingSizes;

		private int overlayOffset;

		internal VerticalSplitterHandle(C1SplitterPanel panel) : base(panel)
		{
		}

		internal override void ApplyStyle(StyleSheet styles)
		{
			C1SplitContainer container = this.SplitContainer();
			ItemStyle style = styles.GetItemStyle(ScStyles.Splitter).Copy();
			if (container.UseSizingCursor)
			{
				style.SetCursor(Cursors.SizeWE);
			}
			else
			{
				style.SetCursor(Cursors.VSplit);
			}
			style.SetBackColor(container.SplitterColor);
			this.SetFixedWidth(container.SplitterWidth);
			this.SetItemStyle(style);
		}

		/// <summary>
		/// Returns false when the container has no measured size, or when the limit would not
		/// exceed MinWidth.
		/// </summary>
		protected override bool CanDrag()
		{
			int available = this.Panel().LastFullSize;
			if (available <= 0)
			{
				return false;
			}
			this.startSize = this.Panel().PanelHost.GetActualWidth();
			C1SplitContainer container = this.SplitContainer();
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
			int limit = available;
			PanelDockStyle dock = this.Panel().Dock;
			bool limited = false;
			int first = panels.IndexOf(this.Panel()) + 1;
			// Walks the later panels. A panel docked top or bottom, or the last visible one, caps
			// the width at the available space minus its MinWidth. Panels with another dock, or
			// that are not resizable, subtract their width and separator.
			for (int index = first; index <= lastVisible; index++)
			{
				C1SplitterPanel other = panels[index];
				if (!other.Visible)
				{
					if (other.Collapsible)
					{
						if (other.TopBottomDocked)
						{
							limit = Math.Min(limit, available - other.MinWidth);
							limited = true;
						}
						else
						{
							available -= collapsedSize;
						}
					}
				}
				else if (index == lastVisible || other.TopBottomDocked)
				{
					limit = Math.Min(limit, available - other.MinWidth);
					limited = true;
				}
				else if (limited)
				{
					available -= other.MinWidth;
					available -= (other.Resizable ? splitterWidth : fixedLineWidth);
				}
				else if (other.Dock != dock || !other.Resizable)
				{
					available -= other.PanelHost.GetActualWidth();
					available -= (other.Resizable ? splitterWidth : fixedLineWidth);
				}
				else
				{
					limit = Math.Min(limit, this.startSize + other.PanelHost.GetActualWidth() - other.MinWidth);
					break;
				}
			}
			this.maxSize = limit;
			if (limit <= this.Panel().MinWidth)
			{
				return false;
			}
			// The last visible panel is never captured, because ApplySize never changes it.
			if (first < lastVisible)
			{
				this.followingSizes = new int[lastVisible - first];
				for (int index = first; index < lastVisible; index++)
				{
					this.followingSizes[index - first] = panels[index].Width;
				}
			}
			return true;
		}

		/// <summary>
		/// For a Left panel the offset is the overlay's X minus the start width; otherwise it is X
		/// plus the start width. For example, an overlay at 400 with start 200 docked Left gives
		/// 200, and a width of 250 moves it to 450.
		/// </summary>
		protected override void BeginDrag(Point location)
		{
			base.BeginDrag(location);
			this.dragStartX = this.SplitContainer().PointToScreen(location).X;
			if (!this.Panel().ResizeWhileDragging)
			{
				if (this.Panel().EffectiveDock == PanelDockStyle.Left)
				{
					this.overlayOffset = this.PositionX() - this.startSize;
					return;
				}
				this.overlayOffset = this.PositionX() + this.startSize;
			}
		}

		protected override void OnDrag(Point location)
		{
			int size = this.ComputeSize(location);
			if (this.Panel().ResizeWhileDragging)
			{
				this.ApplySize(size);
				return;
			}
			if (this.Panel().EffectiveDock == PanelDockStyle.Left)
			{
				this.SetPositionX(this.ComputeSize(location) + this.overlayOffset);
				return;
			}
			this.SetPositionX(this.overlayOffset - this.ComputeSize(location));
		}

		protected override void EndDrag(Point location)
		{
			// base.EndDrag removes the overlay first. Without live resizing, the final width is
			// applied only here.
			base.EndDrag(location);
			if (!this.Panel().ResizeWhileDragging)
			{
				int size = this.ComputeSize(location);
				this.ApplySize(size);
			}
			this.followingSizes = null;
		}

		/// <summary>
		/// A Left panel grows as the mouse moves right; any other dock shrinks. The width is
		/// clamped to maxSize and then to MinWidth.
		/// </summary>
		private int ComputeSize(Point location)
		{
			location = this.SplitContainer().PointToScreen(location);
			int size = this.startSize;
			int offset = location.X - this.dragStartX;
			if (this.Panel().EffectiveDock == PanelDockStyle.Left)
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
			if (size < this.Panel().MinWidth)
			{
				size = this.Panel().MinWidth;
			}
			return size;
		}

		private void ApplySize(int size)
		{
			C1SplitContainer container = this.SplitContainer();
			PropertyDescriptor sizeRatioProperty = null;
			PropertyDescriptor widthProperty = null;
			// In design mode the values are set through property descriptors, not plain
			// assignment.
			if (container.InDesignMode)
			{
				sizeRatioProperty = TypeDescriptor.GetProperties(this.Panel())["SizeRatio"];
				widthProperty = TypeDescriptor.GetProperties(this.Panel())["Width"];
			}
			if (this.Panel().KeepRelativeSize)
			{
				// The ratio is a percentage of LastFullSize: 250 of 800 gives 31.25.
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
			else if (widthProperty != null)
			{
				widthProperty.SetValue(this.Panel(), size);
			}
			else
			{
				this.Panel().Width = size;
			}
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
			// Stops at the first panel docked top or bottom, whether visible or hidden and
			// collapsible. The last visible panel is left alone.
			for (int index = first; index < lastVisible; index++)
			{
				C1SplitterPanel other = panels[index];
				if (!other.Visible)
				{
					if (other.Collapsible)
					{
						if (other.TopBottomDocked)
						{
							return;
						}
						remaining -= collapsedSize;
					}
				}
				else
				{
					if (other.TopBottomDocked)
					{
						return;
					}
					// Panels after the adjusted neighbor, and panels with another dock or that are
					// not resizable, keep their captured width. Only their ratio is refreshed,
					// against the space remaining.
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
						// This neighbor absorbs the change. With LastFullSize 800, a new width of
						// 250 and a start of 200, remaining is 550. A neighbor captured at 300
						// becomes 250, and after a 4-pixel splitter its ratio is 250*100/546,
						// about 45.8.
						int otherSize = this.followingSizes[index - first] - delta;
						remaining -= splitterWidth;
						// When KeepRelativeSize is set but no space remains, execution falls
						// through to setting Width directly.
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
						else if (widthProperty != null)
						{
							widthProperty.SetValue(other, otherSize);
						}
						else
						{
							other.Width = otherSize;
						}
						remaining -= otherSize;
						adjusted = true;
					}
				}
			}
		}
	}
}
