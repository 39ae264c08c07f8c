/*
 * Arranges a split container's panels, in collection order, as a chain of docked items. Each panel
 * takes a slice from the edge it docks to and is followed by a separator, either a resizable
 * handle or a fixed line; the last visible panel fills what is left. RebuildItems builds the
 * panel/separator sequence. CalculateSizes assigns every InnerSize, borrowing space from earlier
 * panels to meet minimum sizes. LayoutPanels then turns those sizes into bounds. The remaining
 * sizes and the donor lists are working state for a single CalculateSizes pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1SplitContainer
{
	internal class SplitterLayout : TableLayout.Framework.LayoutBase
	{
		private C1SplitContainer splitContainer;
		/// <summary>
		/// Space along the horizontal axis not yet given to a panel during CalculateSizes;
		/// ShrinkWidths recomputes it after donors give up space.
		/// </summary>
		private int remainingWidth;
		private int remainingHeight;
		private int clientWidth;
		private int clientHeight;
		/// <summary>
		/// Thickness of the strip left by a collapsed panel: 11 pixels with the enlarged collapsing
		/// handle, otherwise 7.
		/// </summary>
		private int collapsedSize;
		private int splitterWidth;
		private int fixedLineWidth;
		/// <summary>
		/// Top/bottom-docked panels that have height above their MinHeight, kept sorted by
		/// FreeSpace, largest first.
		/// </summary>
		private List<C1SplitterPanel> heightDonors = new List<C1SplitterPanel>();
		private List<C1SplitterPanel> widthDonors = new List<C1SplitterPanel>();

		internal SplitterLayout(C1SplitContainer container)
		: base()
		{
			splitContainer = container;
		}

		internal C1SplitContainer GetSplitContainer()
		{
			return splitContainer;
		}

		public override void PaintSplitter(Graphics graphics)
		{
			// Items are rebuilt and painted only outside initialization and only when a layout is
			// pending.
			if (!splitContainer.Initializing && NeedsLayout)
			{
				this.RebuildItems();
				base.PaintSplitter(graphics);
			}
		}

		/// <summary>
		/// Trailing invisible panels are dropped. Every earlier panel that is visible or
		/// collapsible is followed by a separator, and invisible non-collapsible ones are skipped.
		/// Example: A visible, B hidden and not collapsible, C visible, D hidden gives the items A,
		/// separator, C.
		/// </summary>
		internal void RebuildItems()
		{
			this.GetItems().Clear();
			PanelCollection panels = splitContainer.Panels;
			int last = panels.Count - 1;
			while (last >= 0 && !panels[last].Visible)
			{
				last--;
			}
			for (int index = 0; index < last; index++)
			{
				C1SplitterPanel panel = panels[index];
				bool collapsed = false;
				if (!panel.Visible)
				{
					if (!panel.Collapsible)
					{
						continue;
					}
					collapsed = true;
				}
				this.GetItems().Add(panel.PanelHost);
				TableLayout.Framework.LayoutItem separator = null;
				switch (panel.Dock)
				{
					case PanelDockStyle.Top:
					case PanelDockStyle.Bottom:
						{
							// A collapsed or non-resizable panel gets a fixed line instead of a
							// draggable handle; the bool argument selects the vertical
							// orientation.
							if (!collapsed && panel.Resizable)
							{
								separator = new HorizontalSplitterHandle(panel);
							}
							else
							{
								separator = new FixedLineRenderer(panel, false);
							}
							break;
						}
					case PanelDockStyle.Left:
					case PanelDockStyle.Right:
						{
							if (!collapsed && panel.Resizable)
							{
								separator = new VerticalSplitterHandle(panel);
							}
							else
							{
								separator = new FixedLineRenderer(panel, true);
							}
							break;
						}
				}
				this.GetItems().Add(separator);
			}
			if (last >= 0)
			{
				this.GetItems().Add(panels[last].PanelHost);
			}
			splitContainer.RefreshSurface();
		}

		internal void ApplyStyle()
		{
			StyleSheet styles = StyleSheet.Current;
			C1SplitContainer container = splitContainer;
			TableLayout.Framework.LayoutStyle style = styles.GetStyle(ScStyles.ViewPanel).Clone();
			style.SetFont(container.Font);
			style.SetBackColor(container.BackColor);
			Color borderColor = container.BorderColor;
			// An unset border colour falls back to the fixed-line colour.
			if (borderColor.IsEmpty)
			{
				borderColor = container.FixedLineColor;
			}
			style.SetBorderColor(borderColor);
			style.SetBorderThickness(new TableLayout.Framework.Thickness(container.BorderWidth));
			this.SetStyle(style);
			// Each item is restyled only if its panel belongs to this container.
			foreach (TableLayout.Framework.LayoutItem item in this.GetItems())
			{
				PanelLayout panelLayout = item as PanelLayout;
				if (panelLayout != null && panelLayout.Panel().SplitContainer == container)
				{
					panelLayout.ApplyLayout(styles);
					continue;
				}
				SplitterHandleBase handle = item as SplitterHandleBase;
				if (handle != null && handle.Panel().SplitContainer == container)
				{
					handle.ApplyStyle(styles);
					continue;
				}
				FixedLineRenderer line = item as FixedLineRenderer;
				if (line != null && line.Panel().SplitContainer == container)
				{
					line.ApplyStyle(styles);
				}
			}
		}

		/// <summary>
		/// Every item cuts its slice from the current free rectangle (left, top, width, height).
		/// Top and Left slices move the origin; Bottom and Right slices take from the far edge. A
		/// separator uses the dock and separatorSize of the panel just before it. Example: height
		/// 400, a Top panel with InnerSize 100 and splitter width 5 gives the panel 100, the handle
		/// 5, and leaves 295 for the last panel.
		/// </summary>
		protected override void LayoutPanels(Graphics graphics)
		{
			C1SplitContainer container = splitContainer;
			this.splitterWidth = container.SplitterWidth;
			this.fixedLineWidth = container.FixedLineWidth;
			this.collapsedSize = container.EnlargeCollapsingHandle ? 11 : 7;
			int headerHeight = container.HeaderHeight;
			int borderWidth = container.BorderWidth;
			this.clientWidth = container.Width - (borderWidth * 2);
			this.clientHeight = container.Height - (borderWidth * 2);
			this.CalculateSizes();
			int left = borderWidth;
			int top = borderWidth;
			int width = this.clientWidth;
			int height = this.clientHeight;
			TableLayout.Framework.LayoutItemCollection items = this.GetItems();
			int lastIndex = items.Count - 1;
			C1SplitterPanel panel = null;
			int separatorSize = 0;
			for (int index = 0; index <= lastIndex; index++)
			{
				TableLayout.Framework.LayoutItem item = items.GetAt(index);
				Rectangle bounds = new Rectangle(left, top, 0, 0);
				if (item is PanelLayout)
				{
					panel = ((PanelLayout)item).Panel();
					if (!panel.Visible)
					{
						// A collapsed panel records no full size, and its following separator is
						// always a fixed line.
						panel.LastFullSize = 0;
						separatorSize = this.fixedLineWidth;
						switch (panel.EffectiveDock)
						{
							case PanelDockStyle.Top:
								{
									bounds.Height = Math.Min(this.collapsedSize, height);
									bounds.Width = width;
									height -= bounds.Height;
									top += bounds.Height;
									break;
								}
							case PanelDockStyle.Bottom:
								{
									bounds.Height = Math.Min(this.collapsedSize, height);
									bounds.Y = top + (height - bounds.Height);
									bounds.Width = width;
									height -= bounds.Height;
									break;
								}
							case PanelDockStyle.Left:
								{
									bounds.Width = Math.Min(this.collapsedSize, width);
									bounds.Height = height;
									width -= bounds.Width;
									left += bounds.Width;
									break;
								}
							case PanelDockStyle.Right:
								{
									bounds.Width = Math.Min(this.collapsedSize, width);
									bounds.X = left + (width - bounds.Width);
									bounds.Height = height;
									width -= bounds.Width;
									break;
								}
						}
					}
					else
					{
						int fullSize = 0;
						int leftInset = 0;
						int rightInset = 0;
						int topInset = 0;
						int bottomInset = 0;
						// The last item takes the whole remaining rectangle, and its LastFullSize
						// stays 0.
						if (index == lastIndex)
						{
							bounds.Width = width;
							bounds.Height = height;
						}
						else
						{
							separatorSize = panel.Resizable ? this.splitterWidth : this.fixedLineWidth;
							switch (panel.EffectiveDock)
							{
								case PanelDockStyle.Top:
									{
										// fullSize is the size the panel could reach if it took
										// all the remaining space minus its separator.
										fullSize = Math.Max(height - separatorSize, 0);
										bounds.Height = panel.InnerSize;
										bounds.Width = width;
										height -= bounds.Height;
										top += bounds.Height;
										// A collapsible panel's content is inset by the
										// collapsed-strip size on the side facing the following
										// items.
										if (panel.Collapsible)
										{
											bottomInset = this.collapsedSize;
										}
										break;
									}
								case PanelDockStyle.Bottom:
									{
										fullSize = Math.Max(height - separatorSize, 0);
										bounds.Height = panel.InnerSize;
										bounds.Y = top + (height - bounds.Height);
										bounds.Width = width;
										height -= bounds.Height;
										if (panel.Collapsible)
										{
											topInset = this.collapsedSize;
										}
										break;
									}
								case PanelDockStyle.Left:
									{
										fullSize = Math.Max(width - separatorSize, 0);
										bounds.Width = panel.InnerSize;
										bounds.Height = height;
										width -= bounds.Width;
										left += bounds.Width;
										if (panel.Collapsible)
										{
											rightInset = this.collapsedSize;
										}
										break;
									}
								case PanelDockStyle.Right:
									{
										fullSize = Math.Max(width - separatorSize, 0);
										bounds.Width = panel.InnerSize;
										bounds.X = left + (width - bounds.Width);
										bounds.Height = height;
										width -= bounds.Width;
										if (panel.Collapsible)
										{
											leftInset = this.collapsedSize;
										}
										break;
									}
							}
						}
						panel.LastFullSize = fullSize;
						Rectangle innerBounds = bounds;
						innerBounds.X += leftInset;
						innerBounds.Width -= leftInset + rightInset;
						innerBounds.Y += topInset;
						innerBounds.Height -= topInset + bottomInset;
						if (panel.BorderWidth > 0)
						{
							// Each border is capped at half the dimension so the size cannot go
							// negative. Example: width 6 with BorderWidth 5 gives borderX 3 and
							// width 0.
							int borderX = Math.Min(panel.BorderWidth, innerBounds.Width >> 1);
							innerBounds.X += borderX;
							innerBounds.Width -= borderX + borderX;
							int borderY = Math.Min(panel.BorderWidth, innerBounds.Height >> 1);
							innerBounds.Y += borderY;
							innerBounds.Height -= borderY + borderY;
						}
						if (panel.HasCaption)
						{
							int captionHeight = Math.Min(headerHeight, innerBounds.Height);
							innerBounds.Y += captionHeight;
							innerBounds.Height -= captionHeight;
						}
						// The panel gets the inner rectangle, while the item is arranged with the
						// full slice.
						panel.Bounds = innerBounds;
					}
				}
				else if (panel != null)
				{
					switch (panel.EffectiveDock)
					{
						case PanelDockStyle.Top:
							{
								bounds.Height = Math.Min(separatorSize, height);
								bounds.Width = width;
								height -= bounds.Height;
								top += bounds.Height;
								break;
							}
						case PanelDockStyle.Bottom:
							{
								bounds.Height = Math.Min(separatorSize, height);
								bounds.Y = top + (height - bounds.Height);
								bounds.Width = width;
								height -= bounds.Height;
								break;
							}
						case PanelDockStyle.Left:
							{
								bounds.Width = Math.Min(separatorSize, width);
								bounds.Height = height;
								width -= bounds.Width;
								left += bounds.Width;
								break;
							}
						case PanelDockStyle.Right:
							{
								bounds.Width = Math.Min(separatorSize, width);
								bounds.X = left + (width - bounds.Width);
								bounds.Height = height;
								width -= bounds.Width;
								break;
							}
					}
				}
				item.Arrange(graphics, bounds);
			}
		}

		/// <summary>
		/// Assigns each panel's InnerSize along its dock axis from the space still remaining.
		/// Trailing invisible panels and the last visible one get 0, since the last one fills the
		/// leftover in LayoutPanels. A KeepRelativeSize panel takes SizeRatio percent of the
		/// remaining space minus its separator. Any other panel keeps its current size when that
		/// fits. If it does not fit, half of the overflow is requested from earlier donors.
		/// Example: remaining height 205, separator 5 and Height 300 give size 200 and request 50,
		/// so size can grow to 250.
		/// </summary>
		private void CalculateSizes()
		{
			PanelCollection panels = splitContainer.Panels;
			int last = panels.Count - 1;
			while (last >= 0)
			{
				C1SplitterPanel candidate = panels[last];
				candidate.InnerSize = 0;
				if (candidate.Visible)
				{
					break;
				}
				last--;
			}
			remainingWidth = this.clientWidth;
			this.remainingHeight = this.clientHeight;
			widthDonors.Clear();
			heightDonors.Clear();
			for (int index = 0; index < last; index++)
			{
				C1SplitterPanel panel = panels[index];
				if (!panel.Visible)
				{
					panel.InnerSize = 0;
					if (panel.Collapsible)
					{
						if (panel.TopBottomDocked)
						{
							if (remainingWidth < panel.MinWidth)
							{
								this.ShrinkWidths(index, remainingWidth - panel.MinWidth);
							}
							// A collapsed collapsible panel uses only its strip plus a fixed line
							// along its axis.
							this.remainingHeight -= this.collapsedSize + this.fixedLineWidth;
						}
						else
						{
							if (this.remainingHeight < panel.MinHeight)
							{
								this.ShrinkHeights(index, this.remainingHeight - panel.MinHeight);
							}
							remainingWidth -= this.collapsedSize + this.fixedLineWidth;
						}
					}
				}
				else
				{
					// SizeDelta is cleared so a stale delta cannot be applied by a later shrink.
					panel.SizeDelta = 0;
					int separator = panel.Resizable ? this.splitterWidth : this.fixedLineWidth;
					if (panel.TopBottomDocked)
					{
						// A top/bottom panel spans the remaining width, so its MinWidth is met by
						// shrinking earlier left/right panels.
						if (remainingWidth < panel.MinWidth)
						{
							this.ShrinkWidths(index, remainingWidth - panel.MinWidth);
						}
						int size = this.remainingHeight - separator;
						int shortfall = 0;
						if (size > 0)
						{
							if (panel.KeepRelativeSize)
							{
								size = (int)Math.Round(panel.SizeRatio * 0.01 * size);
							}
							else if (size < panel.Height)
							{
								shortfall = (size - panel.Height) / 2;
							}
							else
							{
								size = panel.Height;
							}
						}
						if (shortfall < 0)
						{
							size += this.ShrinkHeights(index, shortfall);
						}
						// A panel above its minimum becomes a donor; one below its minimum borrows
						// the deficit, and its size never goes below 0.
						shortfall = size - panel.MinHeight;
						if (shortfall > 0)
						{
							panel.FreeSpace = shortfall;
							SplitterLayout.InsertByFreeSpace(heightDonors, panel);
						}
						else if (shortfall < 0)
						{
							shortfall = this.ShrinkHeights(index, shortfall);
							size = Math.Max(size + shortfall, 0);
						}
						panel.InnerSize = size;
						this.remainingHeight -= size + separator;
					}
					else
					{
						if (this.remainingHeight < panel.MinHeight)
						{
							this.ShrinkHeights(index, this.remainingHeight - panel.MinHeight);
						}
						int size = remainingWidth - separator;
						int shortfall = 0;
						if (size > 0)
						{
							if (panel.KeepRelativeSize)
							{
								size = (int)Math.Round(panel.SizeRatio * 0.01 * size);
							}
							else if (size < panel.Width)
							{
								shortfall = (size - panel.Width) / 2;
							}
							else
							{
								size = panel.Width;
							}
						}
						if (shortfall < 0)
						{
							size += this.ShrinkWidths(index, shortfall);
						}
						shortfall = size - panel.MinWidth;
						if (shortfall > 0)
						{
							panel.FreeSpace = shortfall;
							SplitterLayout.InsertByFreeSpace(widthDonors, panel);
						}
						else if (shortfall < 0)
						{
							shortfall = this.ShrinkWidths(index, shortfall);
							size = Math.Max(size + shortfall, 0);
						}
						panel.InnerSize = size;
						remainingWidth -= size + separator;
					}
				}
			}
			// The filling panel's minimum sizes are checked on both axes against whatever space
			// remains.
			if (last >= 0)
			{
				C1SplitterPanel lastPanel = panels[last];
				if (this.remainingHeight < lastPanel.MinHeight)
				{
					this.ShrinkHeights(last, this.remainingHeight - lastPanel.MinHeight);
				}
				if (remainingWidth < lastPanel.MinWidth)
				{
					this.ShrinkWidths(last, remainingWidth - lastPanel.MinWidth);
				}
			}
		}

		/// <summary>
		/// Binary insertion that keeps the largest free space first and puts ties after equal
		/// entries. Example: [30, 20, 20, 5] with 20 inserted lands at index 3.
		/// </summary>
		private static void InsertByFreeSpace(List<C1SplitterPanel> donors, C1SplitterPanel panel)
		{
			int low = 0;
			int high = donors.Count;
			int freeSpace = panel.FreeSpace;
			while (low < high)
			{
				int middle = (low + high) >> 1;
				if (donors[middle].FreeSpace >= freeSpace)
				{
					low = middle + 1;
				}
				else
				{
					high = middle;
				}
			}
			donors.Insert(low, panel);
		}

		/// <summary>
		/// Spreads the request evenly, starting from the donor with the least free space at the
		/// end. A donor whose free space is no more than its share gives all of it and is removed,
		/// and the share is then recomputed. Otherwise every remaining donor gives the share, and
		/// the remainder is taken one pixel each from the last donors. Example: free [50, 10] with
		/// amount 30 takes 10, then 20, for 30 in total. Returns the total taken, which never
		/// exceeds the request.
		/// </summary>
		private static int TakeSpace(List<C1SplitterPanel> donors, int amount)
		{
			int taken = 0;
			int count = donors.Count;
			while (count > 0 && amount > 0)
			{
				C1SplitterPanel panel = donors[count - 1];
				int free = panel.FreeSpace;
				int share = amount / count;
				if (free <= share)
				{
					count--;
					panel.SizeDelta = free;
					panel.FreeSpace = 0;
					taken += free;
					amount -= free;
					donors.RemoveAt(count);
					continue;
				}
				taken += amount;
				if (share > 0)
				{
					for (int i = 0; i < count; i++)
					{
						panel = donors[i];
						panel.SizeDelta = share;
						panel.FreeSpace -= share;
					}
					amount -= share * count;
				}
				for (int k = 1; k <= amount; k++)
				{
					panel = donors[count - k];
					panel.SizeDelta += 1;
					if ((panel.FreeSpace = panel.FreeSpace - 1) == 0)
					{
						donors.RemoveAt(count - k);
					}
				}
				break;
			}
			return taken;
		}

		/// <summary>
		/// amount is a negative deficit. When donors give space, their SizeDelta is subtracted from
		/// InnerSize for earlier top/bottom panels, and remainingHeight is rebuilt from scratch
		/// over panels before index. The positive amount taken is returned for callers to add to
		/// the current size.
		/// </summary>
		private int ShrinkHeights(int index, int amount)
		{
			int taken = SplitterLayout.TakeSpace(heightDonors, -amount);
			if (taken > 0)
			{
				this.remainingHeight = this.clientHeight;
				PanelCollection panels = splitContainer.Panels;
				for (int i = 0; i < index; i++)
				{
					C1SplitterPanel panel = panels[i];
					if (panel.LeftRightDocked)
					{
						continue;
					}
					if (!panel.Visible)
					{
						if (panel.Collapsible)
						{
							this.remainingHeight -= this.collapsedSize + this.fixedLineWidth;
						}
					}
					else
					{
						int size = panel.InnerSize;
						if (panel.SizeDelta > 0)
						{
							size -= panel.SizeDelta;
							// Clearing SizeDelta ensures each taken amount is subtracted only
							// once.
							panel.SizeDelta = 0;
							panel.InnerSize = size;
						}
						this.remainingHeight -= size + (panel.Resizable ? this.splitterWidth : this.fixedLineWidth);
					}
				}
			}
			return taken;
		}

		private int ShrinkWidths(int index, int amount)
		{
			// Mirror of ShrinkHeights for left/right panels and remainingWidth.
			int taken = SplitterLayout.TakeSpace(widthDonors, -amount);
			if (taken > 0)
			{
				remainingWidth = this.clientWidth;
				PanelCollection panels = splitContainer.Panels;
				for (int i = 0; i < index; i++)
				{
					C1SplitterPanel panel = panels[i];
					if (panel.TopBottomDocked)
					{
						continue;
					}
					if (!panel.Visible)
					{
						if (panel.Collapsible)
						{
							remainingWidth -= this.collapsedSize + this.fixedLineWidth;
						}
					}
					else
					{
						int size = panel.InnerSize;
						if (panel.SizeDelta > 0)
						{
							size -= panel.SizeDelta;
							panel.SizeDelta = 0;
							panel.InnerSize = size;
						}
						remainingWidth -= size + (panel.Resizable ? this.splitterWidth : this.fixedLineWidth);
					}
				}
			}
			return taken;
		}
	}
}
