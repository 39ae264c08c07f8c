/*
 * Divides the client area into panels held in a PanelCollection and laid out by a SplitterLayout
 * surface, which becomes the control's root Element. Appearance setters clamp or default their
 * value, send a RefreshKind to every panel through InvalidateForChange, then reapply styles with
 * RefreshSurface; layout setters call RebuildLayout instead. While _initializing is true
 * (construction, BeginInit to EndInit, Dispose) those refreshes are skipped, and EndInit performs
 * one DPI correction and a single layout pass. The visual style follows an ambient value inherited
 * from the parent until it is set explicitly. Collapse-handle images are built lazily from
 * recolored sprite sets and cached until a relevant color or size setting clears them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TableLayout.Framework;
using C1.Util.Licensing;
using C1.Util.Localization;
using C1.Win;
using C1.Win.C1SplitContainer;

namespace C1.Win.C1SplitContainer
{
	/// <summary>
	/// A container for dividing its client area into any number of panels along with splitters.
	/// </summary>
	[LocalizedDescription("C1SplitContainer", "Container for resizable docked panels."), System.Runtime.InteropServices.ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch), ToolboxItem(true), Designer("C1.Win.C1SplitContainer.Design.SplitContainerDesigner, C1.Win.C1SplitContainer.4.Design, Version=4.0.20123.40, Culture=neutral, PublicKeyToken=79882d576c6336da"), LicenseProvider(typeof(LicenseProvider)), ToolboxBitmap(typeof(C1SplitContainer), "C1SplitContainer.png")]
    public partial class C1SplitContainer : XView, ISupportInitialize
	{
        /// <summary>
        /// Runs once before the class is first used: it registers ObjectDescriptionProvider for
        /// Object, wrapping whatever provider Object had before. TypeDescriptor lookups for any
        /// type without a more specific provider then pass through this wrapper.
        /// </summary>
        static C1SplitContainer()
        {
            TypeDescriptor.AddProvider(new ObjectDescriptionProvider(TypeDescriptor.GetProvider(typeof(Object))), typeof(Object));
        }

        /// <summary>
        /// Raw flag for following the parent's style; the public getter also reports false whenever
        /// the current style is Custom. It is cleared by the VisualStyle setter and restored by
        /// ResetVisualStyle.
        /// </summary>
        private bool _UseParentVisualStyle = true;

		/// <summary>
		/// Gates InvalidateForChange: when false, style changes are not pushed to the panels at
		/// all.
		/// </summary>
		private bool _UpdateNestedContainers = true;

		/// <summary>
		/// Creates a new instance of the <see cref="C1SplitContainer"/> class.
		/// </summary>
        public C1SplitContainer()
        {
            // The license check runs before any state is touched, so a failure leaves nothing
            // half-built.
            C1.Util.Licensing.LicenseHelper.Validate(typeof(C1SplitContainer), this);
            // Raised before the setters below run because _pSurface is still null until the
            // SplitterLayout is created. RefreshSurface would dereference it if this flag were
            // clear.
            _initializing = true;

            // Performance
            SetStyle(ControlStyles.ContainerControl, true);
            // With Opaque set, the background is not erased before painting; OnBackColorChanged
            // clears this flag for translucent colors.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.Selectable, false);

            // Until an ancestor supplies a VisualStyle, the ambient value resolves to Custom,
            // which the style logic treats as "nothing to adopt".
            _visualStyleRuntime = new AmbientPropertyValue<VisualStyle>(
                this, "VisualStyle", VisualStyle.Custom);
            AutoSizeElement = TableLayout.Framework.AutoSizeElement.Disabled;

            #region Init my properties marked 'Browsable(false)'
            // Written through base because this class's overrides of these properties have empty
            // setters, so these base values stay fixed for the control's lifetime.
            base.BorderStyle = BorderStyle.None;
            base.Padding = Padding.Empty;
            base.ScrollBars = ScrollBars.None;
            base.TabStop = false;
            base.Text = string.Empty;

            #endregion

			// The panel collection must exist before the surface is created and before any
			// InvalidateForChange iterates Panels.
			_Panels = new PanelCollection(this);
			_collapsingAreaColor = DefaultColors.CollapsingAreaColor;
			_splitterColor = DefaultColors.SplitterColor;
			_splitterMovingColor = DefaultColors.SplitterMovingColor;
			_fixedLineColor = DefaultColors.FixedLineColor;
			_collapsedToolTip = DefaultTooltips.CollapsedToolTip;
			_collapsingToolTip = DefaultTooltips.CollapsingToolTip;
			ShowToolTips = true;
            ToolTip.Gradient = TableLayout.Framework.ToolTipGradient.None;
            ToolTip.ToolTipColor = Color.Gray;
            ToolTip.Font = Font;

            // Assigning the surface to Element makes it the layout root that OnResize and
            // RebuildLayout drive.
            _pSurface = new SplitterLayout(this);
            Element = _pSurface;

			_initializing = false;
		}

		#region Dispose pattern
		/// <summary>
		/// Releases the unmanaged resources used by the Control and its child controls 
		/// and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources;
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Set first so that panel removal and other teardown callbacks skip refresh,
			// propagation and painting work.
			_initializing = true;

			if(disposing)
			{
                // Panels are cleared only on explicit disposal; a finalizer-driven call goes
                // straight to base.
                _Panels.Clear(true);
			}
			
			base.Dispose(disposing);
		}
		#endregion

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			_initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			// _initFixed limits the DPI correction to the first EndInit, so a repeated
			// BeginInit/EndInit pair cannot scale sizes a second time.
			if (!_initFixed)
			{
				FixDpiScaling();
			}
			_initializing = false;

            // Properties stored silently during initialization are applied here in one layout
            // invalidation.
            _pSurface.InvalidateLayout();
		}
		#endregion

		private PanelCollection _Panels;

		/// <summary>
		/// Gets the collection of panels.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedCategory("Behavior"), LocalizedDescription("C1SplitContainer.Panels", "The collection of panels.")]
		public PanelCollection Panels
		{
			get { return _Panels; }
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializePanels() 
        {
            // Tells the designer serializer to emit the Panels content only when at least one
            // panel exists.
            return Panels.Count > 0;
        }

		#region Behavior

		/// <summary>
		/// Gets or sets a value indicating whether changes to the style properties affect the nested split containers as well.
		/// </summary>
		[LocalizedCategory("Behavior"), LocalizedDescription("C1SplitContainer.UpdateNestedContainers", "Indicates whether changes to the style properties affect the nested split containers as well."), DefaultValue(true), RefreshProperties(RefreshProperties.Repaint)]
		public bool UpdateNestedContainers
		{
			get { return _UpdateNestedContainers; }
			set
			{
				// Only a real change does anything, and panels are updated only outside
				// initialization. True resets each panel's nested style; false forces it to
				// custom.
				if (!(_UpdateNestedContainers == value))
				{
					_UpdateNestedContainers = value;
					if (!_initializing)
					{
                        foreach (C1SplitterPanel panel in Panels)
                        {
							if (value)
								panel.ResetNestedVisualStyle();
							else
								panel.SetNestedVisualStyleCustom();
						}
					}
				}
			}
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DefaultValue(true), RefreshProperties(RefreshProperties.Repaint)]
		public bool UseParentVisualStyle
		{
			// Even when the raw flag is true, a Custom inner style reports false. Such a control
			// is then serialized explicitly and ignores ambient changes.
			get { return _UseParentVisualStyle && InnerVisualStyle != VisualStyle.Custom; }
			set { _UseParentVisualStyle = value; }
		}

		/// <summary>
		/// Gets or sets the visual style for the <see cref="C1SplitContainer"/> control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), LocalizedCategory("Appearance"), LocalizedDescription("C1SplitContainer.VisualStyle", "Gets or sets the visual style for the C1SplitContainer control."), RefreshProperties(RefreshProperties.Repaint)]
		public new VisualStyle VisualStyle
		{
			get { return InnerVisualStyle; }
			set
			{
				// Assigning Custom stores nothing; it only stops following the parent. Any other
				// value is stored, and ResetChildren makes child controls re-read their ambient
				// VisualStyle from this control.
				if (value != VisualStyle.Custom)
				{
					InnerVisualStyle = value;
					AmbientPropertyValue<VisualStyle>.ResetChildren(this, "VisualStyle");
				}
				_UseParentVisualStyle = false;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeVisualStyle()
        {
            // The style is serialized only when it was set explicitly rather than inherited.
            return !UseParentVisualStyle;
        }

        /// <summary>
        /// Order matters: the VisualStyle setter clears the flag, so it is set back to true
        /// afterwards. If the ambient value is Custom, the stored style stays as it was and only
        /// the flag changes.
        /// </summary>
        public void ResetVisualStyle()
        {
            VisualStyle = _visualStyleRuntime.GetValue();
            _UseParentVisualStyle = true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void OnAmbientChangedVisualStyle()
        {
            // Adopts the ambient style only when following the parent, outside initialization,
            // with a non-Custom value, and when DesignerInitialized allows it.
            if (!_initializing && UseParentVisualStyle)
            {
                VisualStyle visualStyle = _visualStyleRuntime.GetValue();
                if (visualStyle != VisualStyle.Custom && DesignerInitialized)
                    InnerVisualStyle = visualStyle;
            }
        }

		/// <summary>
		/// Gets or sets a value indicating whether the sizing cursor should appear for splitters instead of the split cursor.
		/// </summary>
		[Localizable(true), DefaultValue(true), LocalizedDescription("C1SplitContainer.UseSizingCursor", "Indicates whether the sizing cursor should appear for splitters instead of the split cursor."), LocalizedCategory("Appearance")]
		public bool UseSizingCursor
		{
			get { return _useSizingCursor; }
			set
			{
				// A cursor change touches no geometry, so it only propagates and restyles; no
				// layout rebuild.
				if (_useSizingCursor != value)
				{
					_useSizingCursor = value;
                    InvalidateForChange(RefreshKind.UseSizingCursor);
                    RefreshSurface();
				}
			}
		}

	
		#endregion

		#region Appearance

		/// <summary>
		/// Specifies the border color of a <see cref="C1SplitContainer"/>.
		/// </summary>
		[LocalizedDescription("C1SplitContainer.BorderColor", "Specifies the border color of a C1SplitContainer."), Localizable(true), LocalizedCategory("Appearance")]
		public Color BorderColor
		{
			get { return _BorderColor; }
			set
			{
				// Empty is a legal value here, unlike the color properties that fall back to
				// defaults. ShouldSerializeBorderColor skips it.
				if (_BorderColor != value)
				{
					_BorderColor = value;
                    InvalidateForChange(RefreshKind.BorderColor);
                    RefreshSurface();
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeBorderColor() 
        {
            return !BorderColor.IsEmpty;
        }

        public void ResetBorderColor() 
        {
            BorderColor = Color.Empty;
        }

		/// <summary>
		/// The color of a fixed dividing line.
		/// </summary>
		[LocalizedDescription("C1SplitContainer.FixedLineColor", "The color of a fixed dividing line."), Localizable(true), LocalizedCategory("Appearance"), RefreshProperties(RefreshProperties.Repaint)]
		public Color FixedLineColor
		{
			get { return _fixedLineColor; }
			set
			{
                // Empty is replaced by the default, so assigning Color.Empty behaves the same as
                // ResetFixedLineColor.
                if (value.IsEmpty)
					value = DefaultColors.FixedLineColor;
				if (_fixedLineColor != value)
				{
					_fixedLineColor = value;
					// The collapse sprites are recolored using FixedLineColor, so the cached
					// handle images must be rebuilt.
					ClearImages();
                    InvalidateForChange(RefreshKind.FixedLineColor);
					RefreshSurface();
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFixedLineColor()
		{
			return FixedLineColor != DefaultColors.FixedLineColor;
		}

		public void ResetFixedLineColor()
		{
			FixedLineColor = DefaultColors.FixedLineColor;
		}

        [LocalizedDescription("C1SplitContainer.CollapsingAreaColor", "The color of the collapsing area."), RefreshProperties(RefreshProperties.Repaint), LocalizedCategory("Appearance"), Localizable(true)]
		public Color CollapsingAreaColor
		{
			get { return _collapsingAreaColor; }
			set
			{
                // Empty maps to the default, which keeps the value non-empty and ShouldSerialize
                // false after a reset.
                if (value.IsEmpty)
					value = DefaultColors.CollapsingAreaColor;
				if (_collapsingAreaColor != value)
				{
					_collapsingAreaColor = value;
                    InvalidateForChange(RefreshKind.CollapsingAreaColor);
					RefreshSurface();
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCollapsingAreaColor()
		{
			return CollapsingAreaColor != DefaultColors.CollapsingAreaColor;
		}

		public void ResetCollapsingAreaColor()
		{
			CollapsingAreaColor = DefaultColors.CollapsingAreaColor;
		}

        /// <summary>
        /// The color of a small triangle drawing on a collapsing handle
        /// </summary>
		[LocalizedCategory("Appearance"), LocalizedDescription("C1SplitContainer.CollapsingCueColor", "The color of a small triangle drawing on the collapsing handle."), Localizable(true), RefreshProperties(RefreshProperties.Repaint)]
		public Color CollapsingCueColor
		{
			get { return _collapsingCueColor; }
			set
			{
				// Empty is allowed and means "use FixedLineColor" when the handle sprites are
				// built.
				if (_collapsingCueColor != value)
				{
					_collapsingCueColor = value;
					ClearImages();
                    InvalidateForChange(RefreshKind.CollapsingCueColor);
					RefreshSurface();
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCollapsingCueColor()
		{
			return !_collapsingCueColor.IsEmpty;
		}

		public void ResetCollapsingCueColor()
		{
			CollapsingCueColor = Color.Empty;
		}

		/// <summary>
		/// Indicates whether the large image should appear as the collapsing handle.
		/// </summary>
		[LocalizedDescription("C1SplitContainer.EnlargeCollapsingHandle", "Indicates whether the large image should appear as the collapsing handle."), Localizable(true), LocalizedCategory("Appearance"), DefaultValue(false)]
		public bool EnlargeCollapsingHandle
		{
			get { return this._enlargeCollapsingHandle; }
			set
			{
				// Selects between the large and small sprite sets, so the cached images are
				// discarded.
				if (this._enlargeCollapsingHandle != value)
				{
					this._enlargeCollapsingHandle = value;
					ClearImages();
                    InvalidateForChange(RefreshKind.EnlargeCollapsingHandle);
					RefreshSurface();
				}
			}
		}

		/// <summary>
		/// Tooltip text for the expanding handle of a collapsed panel.
		/// </summary>
		[LocalizedDescription("C1SplitContainer.CollapsedToolTip", "Tooltip text for the expanding handle of a collapsed panel."), Localizable(true), LocalizedCategory("Behavior")]
		public string CollapsedToolTip
		{
			get { return _collapsedToolTip; }
			set
			{
				// Null becomes an empty string, keeping the field non-null for the comparison and
				// for ShouldSerializeCollapsedToolTip.
				if (value == null) value = string.Empty;

				if (_collapsedToolTip != value)
				{
					_collapsedToolTip = value;
                    // Tooltip text affects no drawing, so the change only goes to the panels and
                    // the surface is not restyled.
                    InvalidateForChange(RefreshKind.CollapsedToolTip);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCollapsedToolTip()
		{
			return CollapsedToolTip != DefaultTooltips.CollapsedToolTip;
		}

		public void ResetCollapsedToolTip()
		{
			CollapsedToolTip = DefaultTooltips.CollapsedToolTip;
		}

		/// <summary>
		/// Tooltip text for the collapsing handle of an expanded panel.
		/// </summary>
		[Localizable(true), LocalizedDescription("C1SplitContainer.CollapsingToolTip", "Tooltip text for the collapsing handle of an expanded panel."), LocalizedCategory("Behavior")]
		public string CollapsingToolTip
		{
			get { return _collapsingToolTip; }
			set
			{
				if (value == null) value = string.Empty;

				if (_collapsingToolTip != value)
				{
					_collapsingToolTip = value;
                    InvalidateForChange(RefreshKind.CollapsingToolTip);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCollapsingToolTip()
		{
			return CollapsingToolTip != DefaultTooltips.CollapsingToolTip;
		}

		public void ResetCollapsingToolTip()
		{
			CollapsingToolTip = DefaultTooltips.CollapsingToolTip;
		}

		/// <summary>
		/// The background color of a <see cref="C1SplitterPanel"/> header.
		/// </summary>
		[Localizable(true), LocalizedDescription("C1SplitContainer.HeaderBackColor", "The background color of a C1SplitterPanel header."), LocalizedCategory("Appearance")]
		public Color HeaderBackColor
		{
			get { return _HeaderBackColor; }
			set
			{
				// Empty is stored as is and is not serialized.
				if (_HeaderBackColor != value)
				{
					_HeaderBackColor = value;
                    InvalidateForChange(RefreshKind.HeaderBackColor);
					RefreshSurface();
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHeaderBackColor()
		{
			return !HeaderBackColor.IsEmpty;
		}

		public void ResetHeaderBackColor()
		{
			HeaderBackColor = Color.Empty;
		}

		/// <summary>
		/// The foreground color of a <see cref="C1SplitterPanel"/> header.
		/// </summary>
		[LocalizedDescription("C1SplitContainer.HeaderForeColor", "The foreground color of a C1SplitterPanel header."), Localizable(true), LocalizedCategory("Appearance")]
		public Color HeaderForeColor
		{
			get { return _HeaderForeColor; }
			set
			{
				if (_HeaderForeColor != value)
				{
					_HeaderForeColor = value;
                    InvalidateForChange(RefreshKind.HeaderForeColor);
					RefreshSurface();
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHeaderForeColor()
		{
			return !HeaderForeColor.IsEmpty;
		}

		public void ResetHeaderForeColor()
		{
			HeaderForeColor = Color.Empty;
		}

		/// <summary>
		/// The color of a splitter element.
		/// </summary>
		[LocalizedCategory("Appearance"), RefreshProperties(RefreshProperties.Repaint), LocalizedDescription("C1SplitContainer.SplitterColor", "The color of a splitter element."), Localizable(true)]
		public Color SplitterColor
		{
			get { return _splitterColor; }
			set
			{
                // Empty maps to the default splitter color, so this field is never empty after
                // construction.
                if (value.IsEmpty)
					value = DefaultColors.SplitterColor;
				if (_splitterColor != value)
				{
					_splitterColor = value;
                    InvalidateForChange(RefreshKind.SplitterColor);
					RefreshSurface();
				}
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSplitterColor()
		{
			return SplitterColor != DefaultColors.SplitterColor;
		}

		public void ResetSplitterColor()
		{
			SplitterColor = DefaultColors.SplitterColor;
		}

		/// <summary>
		/// The color of a splitter being moved by the user.
		/// </summary>
		[LocalizedCategory("Appearance"), LocalizedDescription("C1SplitContainer.SplitterMovingColor", "The color of a splitter being moved by the user."), Localizable(true)]
		public Color SplitterMovingColor
		{
			get { return _splitterMovingColor; }
			set
			{
				// Empty maps to the default. Like the tooltips, this only notifies panels and does
				// not restyle the surface.
				if (value.IsEmpty)
					value = DefaultColors.SplitterMovingColor;
				if (_splitterMovingColor != value)
				{
					_splitterMovingColor = value;
                    InvalidateForChange(RefreshKind.SplitterMovingColor);
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSplitterMovingColor()
        {
            return SplitterMovingColor != DefaultColors.SplitterMovingColor;
        }

        public void ResetSplitterMovingColor()
        {
            SplitterMovingColor = DefaultColors.SplitterMovingColor;
        }

		/// <summary>
		/// The opacity level of a splitter being moved by the user.
		/// </summary>
		[Localizable(true), TypeConverter(typeof(OpacityConverter)), LocalizedCategory("Appearance"), LocalizedDescription("C1SplitContainer.SplitterMovingOpacity", "The opacity level of a splitter being moved by the user."), DefaultValue(0.5)]
		public double SplitterMovingOpacity
		{
			get { return _splitterMovingOpacity; }
			set
			{
				// Clamped to the range 0 to 1, for example 1.5 becomes 1 and -0.2 becomes 0,
				// before the change check.
				if (value < 0)
					value = 0;
				if (value > 1)
					value = 1;
				if (_splitterMovingOpacity != value)
				{
					_splitterMovingOpacity = value;
                    InvalidateForChange(RefreshKind.SplitterMovingOpacity);
				}
			}
		}

		/// <summary>
		/// Specifies the border width of the <see cref="C1SplitContainer"/>.
		/// </summary>
		[LocalizedDescription("C1SplitContainer.BorderWidth", "Specifies the border width of the split container."), Localizable(true), LocalizedCategory("Layout"), DefaultValue(0)]
		public int BorderWidth
		{
			get { return _borderWidth; }
			set
			{
				// Clamped to 0 through 20. During initialization the value is only stored; the
				// layout pass in EndInit picks it up. No panel notification is sent for this
				// property.
				if (value < 0)
					value = 0;
				if (value > 20)
					value = 20;
				if (_borderWidth != value)
				{
					_borderWidth = value;
					if (!_initializing)
					{
						RebuildLayout();
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether the panel headers use a bold font.
		/// </summary>
		[LocalizedCategory("Appearance"), Localizable(true), LocalizedDescription("C1SplitContainer.BoldHeaderFont", "Indicates whether the panel headers use a bold font."), DefaultValue(true)]
		public bool BoldHeaderFont
		{
			get { return _boldHeaderFont; }
			set
			{
				if (_boldHeaderFont != value)
				{
					_boldHeaderFont = value;
                    InvalidateForChange(RefreshKind.BoldHeaderFont);
					RefreshSurface();
				}
			}
		}

		/// <summary>
		/// Indicates whether a horizontal line should appear below panel headers.
		/// </summary>
		[Localizable(true), LocalizedDescription("C1SplitContainer.LineBelowHeader", "Indicates whether a horizontal line should appear below panel headers."), DefaultValue(true), LocalizedCategory("Appearance")]
		public bool LineBelowHeader
		{
			get { return _lineBelowHeader; }
			set
			{
				if (_lineBelowHeader != value)
				{
					_lineBelowHeader = value;
                    InvalidateForChange(RefreshKind.LineBelowHeader);
					RefreshSurface();
				}
			}
		}

		/// <summary>
		/// Specifies the width of a horizontal line that appears below panel headers.
		/// </summary>
		[LocalizedDescription("C1SplitContainer.HeaderLineWidth", "Specifies the width of a horizontal line that appears below panel headers."), Localizable(true), LocalizedCategory("Layout"), DefaultValue(0)]
		public int HeaderLineWidth
		{
			get { return _headerLineWidth; }
			set
			{
				// Clamped to 0 through 20. The surface is restyled only when a line below headers
				// is actually drawn; panels are notified either way.
				if (value < 0)
					value = 0;
				if (value > 20)
					value = 20;
				if (_headerLineWidth != value)
				{
					_headerLineWidth = value;
                    InvalidateForChange(RefreshKind.HeaderLineWidth);
					if (_lineBelowHeader)
						RefreshSurface();
				}
			}
		}

		/// <summary>
		/// Specifies the width of a splitter element.
		/// </summary>
		[Localizable(true), LocalizedDescription("C1SplitContainer.SplitterWidth", "Specifies the width of a splitter element."), DefaultValue(4), LocalizedCategory("Layout")]
		public int SplitterWidth
		{
			get { return _splitterWidth; }
			set
			{
				// Clamped to 0 through 50. During initialization it is only stored; otherwise the
				// layout is rebuilt before the panels are notified.
				if (value < 0)
					value = 0;
				if (value > 50)
					value = 50;
				if (_splitterWidth != value)
				{
					_splitterWidth = value;
					if (!_initializing)
					{
						RebuildLayout();
                        InvalidateForChange(RefreshKind.SplitterWidth);
					}
				}
			}
		}

		/// <summary>
		/// Specifies the width of a fixed dividing line.
		/// </summary>
		[DefaultValue(1), LocalizedDescription("C1SplitContainer.FixedLineWidth", "Specifies the width of a fixed dividing line."), Localizable(true), LocalizedCategory("Layout")]
		public int FixedLineWidth
		{
			get { return _fixedLineWidth; }
			set
			{
				// Clamped to 0 through 50. This width is also the fallback line width
				// FixDpiScaling uses when HeaderLineWidth is 0.
				if (value < 0)
					value = 0;
				if (value > 50)
					value = 50;
				if (_fixedLineWidth != value)
				{
					_fixedLineWidth = value;
					if (!_initializing)
					{
						RebuildLayout();
                        InvalidateForChange(RefreshKind.FixedLineWidth);
					}
				}
			}
		}

		/// <summary>
		/// Specifies the height of the <see cref="C1SplitterPanel"/> header.
		/// </summary>
		[DefaultValue(21), LocalizedDescription("C1SplitContainer.HeaderHeight", "Specifies the height of the C1SplitterPanel header."), Localizable(true), LocalizedCategory("Layout")]
		public int HeaderHeight
		{
			get { return _headerHeight; }
			set
			{
				// Clamped to 0 through 100, so an oversized value such as 150 is stored as 100.
				if (value < 0)
					value = 0;
				if (value > 100)
					value = 100;
				if (_headerHeight != value)
				{
					_headerHeight = value;
					if (!_initializing)
					{
						RebuildLayout();
                        InvalidateForChange(RefreshKind.HeaderHeight);
					}
				}
			}
		}

		/// <summary>
		/// Specifies the offset value (in pixels) of the panel caption text.
		/// </summary>
		[Localizable(true), LocalizedCategory("Layout"), LocalizedDescription("C1SplitContainer.HeaderTextOffset", "Specifies the offset value (in pixels) of the panel caption text."), DefaultValue(6)]
		public int HeaderTextOffset
		{
			get { return _headerTextOffset; }
			set
			{
				// Clamped to 0 through 100. It changes text placement, so it rebuilds the layout
				// like the other Layout-category properties.
				if (value < 0)
					value = 0;
				if (value > 100)
					value = 100;
				if (_headerTextOffset != value)
				{
					_headerTextOffset = value;
					if (!_initializing)
					{
						RebuildLayout();
                        InvalidateForChange(RefreshKind.HeaderTextOffset);
					}
				}
			}
		}

		/// <summary>
		/// Specifies a background gradient for the tooltips.
		/// </summary>
		[DefaultValue(typeof(C1.Win.C1SplitContainer.ToolTipGradient), "None"), LocalizedDescription("C1SplitContainer.ToolTipGradient", "Specifies a background gradient for the tooltips."), RefreshProperties(RefreshProperties.Repaint), LocalizedCategory("Appearance")]
		public C1.Win.C1SplitContainer.ToolTipGradient ToolTipGradient
		{
			// The two ToolTipGradient enums are converted through their underlying values, so
			// their members must keep matching numbers.
			get { return (C1.Win.C1SplitContainer.ToolTipGradient)ToolTip.Gradient; }
			set
			{
				if (ToolTipGradient != value)
				{
					ToolTip.Gradient = (TableLayout.Framework.ToolTipGradient)value;
                    InvalidateForChange(RefreshKind.ToolTipGradient);
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new System.Drawing.Text.TextRenderingHint TextRenderingHint
        {
            // Re-declared only to hide the inherited property from the designer and serializer;
            // the value still lives in the base.
            get { return base.TextRenderingHint; }
            set { base.TextRenderingHint = value; }
        }

		#endregion //Appearance

		/// <summary>
		/// Returns the default size of the split container.
		/// </summary>
		protected override Size DefaultSize
		{
			// The default size when the control is dropped on a form: 300 by 200 pixels.
			get { return new Size(300, 200); }
		}

		#region VS docking emulation


		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ShowAboutBox()
		{
			C1.Util.Licensing.LicenseHelper.ShowAboutBox(this);
		}

		#region overriden properties - hidden

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public new Control.ControlCollection Controls
		{
			// Hidden from serialization because children are described through Panels rather than
			// the raw control collection.
			get { return base.Controls; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override bool AllowDrop
		{
			get { return base.AllowDrop; }
			// Like the other hidden overrides below, the setter discards the value, so the base
			// value stays whatever the constructor left.
			set { }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public override ImageLayout BackgroundImageLayout
		{
			get { return base.BackgroundImageLayout; }
			set { }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public override BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Localizable(false)]
		public new Padding Padding
		{
			get { return base.Padding; }
			set { }
		}

		[DefaultValue(false), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public bool TabStop
		{
			// Always reports false, matching base.TabStop set in the constructor.
			get { return false; }
			set { }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
        public override ScrollBars ScrollBars
        {
            get { return base.ScrollBars; }
            set { }
        }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Point ScrollPosition
		{
			get { return base.ScrollPosition; }
			set { }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Size ScrollSize
		{
            get { return base.ScrollSize; }
            // Forwarded to the base only once a window handle exists; earlier assignments are
            // dropped.
            set { if (IsHandleCreated) base.ScrollSize = value; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ScrollTrack
		{
			get { return base.ScrollTrack; }
			set { }
		}
		
		#endregion
		#endregion

		#region Events
		/// <summary>
		/// Lets collaborators such as panels and the layout know when refreshes are suppressed.
		/// </summary>
		internal bool Initializing
		{
			get { return _initializing; }
		}

		internal bool InDesignMode
		{
			get { return DesignMode; }
		}

		internal SplitterLayout Surface
		{
			get { return _pSurface; }
		}

        protected override void OnBackColorChanged(EventArgs e)
        {
            // A translucent color (alpha below 255) needs its background painted, so Opaque is
            // switched off. Nothing here switches it back on.
            if (BackColor.A < 255)
                SetStyle(ControlStyles.Opaque, false);
            base.OnBackColorChanged(e);
            // The base handler runs first so BackColor-change listeners fire before panels are
            // notified and the surface is restyled.
            InvalidateForChange(RefreshKind.BackColor);
            RefreshSurface();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            InvalidateForChange(RefreshKind.ForeColor);
            RefreshSurface();
        }

		protected override void OnEnabledChanged(EventArgs e)
		{
            // Keeps the layout surface's enabled state in step with the control.
            _pSurface.Enabled = Enabled;

			base.OnEnabledChanged(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// Layout is invalidated each time the control becomes visible, so size changes made
			// while hidden are applied.
			if (Visible)
				_pSurface.InvalidateLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Nothing is painted during initialization, because the surface may not be ready yet.
			if (_initializing) return;
			base.OnPaint(e);

            foreach (C1SplitterPanel panel in Panels)
			{
				// Hidden panels never block validation. The loop returns early, leaving the update
				// region alone, for the first visible panel with a translucent back color or a
				// tiled background image that has an alpha channel.
				if (panel.Visible == false) continue;
				if (panel.BackColor.A < 255) 
				{
					return;
				}
				Image backgrImage = panel.BackgroundImage;
				if (backgrImage != null && (backgrImage.Flags & (int)System.Drawing.Imaging.ImageFlags.HasAlpha) != 0 && panel.BackgroundImageLayout == ImageLayout.Tile)
				{
					return;
				}
			}

			// There is no painting for the split container itself.
			NativeMethods.ValidateRect(Handle, IntPtr.Zero);
		}

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // Tooltips always use the control's current font.
            ToolTip.Font = Font;
            InvalidateForChange(RefreshKind.Font);
            RefreshSurface();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            int width = Width;
            int height = Height;
            // A zero or negative dimension, such as a 0x0 size while minimized, is ignored, so
            // panels keep their last sizes instead of collapsing.
            if (width > 0 && height > 0)
            {
                _pSurface.GetRootItem().OnSizeChanged(width, height);

				// The root item always gets the new size, but the full rebuild and repaint wait
				// until initialization is over.
				if (_initializing == false)
					RebuildLayout();
            }
        }

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
            // Tooltip text direction follows the control; Rtl treats only RightToLeft.Yes as
            // reversed.
            ToolTip.ReversedText = Rtl;
            if (_initializing == false)
                RebuildLayout();
		}

		protected override void OnParentChanged(EventArgs e)
		{
            base.OnParentChanged(e);
			// When the control moves to a new parent while following the ambient style, it adopts
			// the new parent's style under the same conditions as OnAmbientChangedVisualStyle.
			if (_initializing == false && UseParentVisualStyle)
			{
				var visualStyle = _visualStyleRuntime.GetValue();
				if (visualStyle != VisualStyle.Custom && DesignerInitialized)
				{
					InnerVisualStyle = visualStyle;
				}
			}
		}

        /// <summary>
        /// Built on first use from the small or large vertical sprite set, passing FixedLineColor
        /// and the cue color (FixedLineColor again when the cue is empty) to Replace2Colors. The
        /// cached result lives until ClearImages.
        /// </summary>
        private Image VCollapseSet
        {
            get
            {
                if (_VCollapseSet == null)
                {
                    Color color = CollapsingCueColor;
                    if (color.IsEmpty)
                        color = FixedLineColor;
                    _VCollapseSet = ScUtil.Replace2Colors(_enlargeCollapsingHandle ?
                            DefaultColors.BigVCollapsedHandlesSet : DefaultColors.VCollapsedHandlesSet,
                        FixedLineColor, color);
                }
                return _VCollapseSet;

            }
        }

        /// <summary>
        /// Horizontal counterpart of VCollapseSet, built and cached the same way.
        /// </summary>
        private Image HCollapseSet
        {
            get
            {
                if (_HCollapseSet == null)
                {
                    Color color = CollapsingCueColor;
                    if (color.IsEmpty)
                        color = FixedLineColor;
                    _HCollapseSet = ScUtil.Replace2Colors(_enlargeCollapsingHandle ?
                            DefaultColors.BigHCollapsedHandlesSet : DefaultColors.HCollapsedHandlesSet,
                        FixedLineColor, color);
                }
                return _HCollapseSet;

            }
        }

        internal Image LeftCollapsed
        {
            get
            {
                if (_leftCollapsed == null)
                    _leftCollapsed = ScUtil.ExtractImageH(VCollapseSet, 0, 4);
                return _leftCollapsed;
            }
        }

        internal Image LeftExpanded
        {
            get
            {
                if (_leftExpanded == null)
                    _leftExpanded = ScUtil.ExtractImageH(VCollapseSet, 1, 4);
                return _leftExpanded;
            }
        }
        internal Image RightCollapsed
        {
            get
            {
                if (_rightCollapsed == null)
                    _rightCollapsed = ScUtil.ExtractImageH(VCollapseSet, 3, 4);
                return _rightCollapsed;
            }

        }
        internal Image RightExpanded
        {
            get
            {
                if (_rightExpanded == null)
                    _rightExpanded = ScUtil.ExtractImageH(VCollapseSet, 2, 4);
                return _rightExpanded;
            }

        }

        internal Image TopCollapsed
        {
            get
            {
                // The top and bottom images come from the horizontal set, cut vertically into four
                // cells with the same index pattern as left and right.
                if (_topCollapsed == null)
                    _topCollapsed = ScUtil.ExtractImageV(HCollapseSet, 0, 4);
                return _topCollapsed;
            }

        }
        internal Image TopExpanded
        {
            get
            {
                if (_topExpanded == null)
                    _topExpanded = ScUtil.ExtractImageV(HCollapseSet, 1, 4);
                return _topExpanded;
            }
        }

        internal Image BottomCollapsed
        {
            get
            {
                if (_bottomCollapsed == null)
                    _bottomCollapsed = ScUtil.ExtractImageV(HCollapseSet, 3, 4);
                return _bottomCollapsed;
            }

        }
        internal Image BottomExpanded
        {
            get
            {
                if (_bottomExpanded == null)
                    _bottomExpanded = ScUtil.ExtractImageV(HCollapseSet, 2, 4);
                return _bottomExpanded;
            }

        }

        /// <summary>
        /// Disposes and nulls all ten cached images. The next getter access rebuilds them from the
        /// current colors and handle size, so callers must not hold an earlier image after this
        /// runs.
        /// </summary>
        private void ClearImages()
        {
            if (_VCollapseSet != null)
            {
                _VCollapseSet.Dispose();
                _VCollapseSet = null;
            }
            if (_HCollapseSet != null)
            {
                _HCollapseSet.Dispose();
                _HCollapseSet = null;
            }
            if (_leftCollapsed != null)
            {
                _leftCollapsed.Dispose();
                _leftCollapsed = null;
            }
            if (_leftExpanded != null)
            {
                _leftExpanded.Dispose();
                _leftExpanded = null;
            }
            if (_rightCollapsed != null)
            {
                _rightCollapsed.Dispose();
                _rightCollapsed = null;
            }
            if (_rightExpanded != null)
            {
                _rightExpanded.Dispose();
                _rightExpanded = null;
            }
            if (_topCollapsed != null)
            {
                _topCollapsed.Dispose();
                _topCollapsed = null;
            }
            if (_topExpanded != null)
            {
                _topExpanded.Dispose();
                _topExpanded = null;
            }
            if (_bottomCollapsed != null)
            {
                _bottomCollapsed.Dispose();
                _bottomCollapsed = null;
            }
            if (_bottomExpanded != null)
            {
                _bottomExpanded.Dispose();
                _bottomExpanded = null;
            }
        }

		#endregion //Events

		#region	Internal
		internal bool Rtl
		{
			// Inherit counts as left-to-right here, even if the parent is right-to-left.
			get { return RightToLeft == RightToLeft.Yes; }
		}

        /// <summary>
        /// Invalidates the layout, feeds it the current client size, then paints the splitters at
        /// once on a Graphics created for the control. That Graphics uses the control's smoothing
        /// and text-rendering settings and is disposed right after painting.
        /// </summary>
        internal void RebuildLayout()
        {
            _pSurface.InvalidateLayout();
            _pSurface.OnSetSizeChanged(ClientSize);
            using (Graphics g = CreateGraphics())
            {
                g.SmoothingMode = SmoothingMode;
                g.TextRenderingHint = TextRenderingHint;
                _pSurface.PaintSplitter(g);
            }
        }

        internal void RefreshSurface()
        {
            // This early return is what keeps the style setters from touching the surface before
            // it exists or during teardown.
            if (_initializing)
                return;
            _pSurface.ApplyStyle();
        }


		private bool DesignerInitialized
		{
			// Returns false only at design time, when the designer for this control is a
			// ContainerDesigner and the component is not inherited. At run time, or without a
			// site, it is true, so ambient styles are adopted automatically.
			get
			{
				ISite site = Site;
				if (site != null && site.DesignMode)
				{
					IDesignerHost host = site.GetService(typeof(IDesignerHost)) as IDesignerHost;
					if (host != null)
					{
						ContainerDesigner scd = host.GetDesigner(this) as ContainerDesigner;
						if (scd != null && scd.IsInheritedComponent() == false)
						{
							return false;
						}
					}
				}
				return true;
			}
		}

		internal VisualStyle InnerVisualStyle
		{
			get { return VisualStyleStore.GetVisualStyle(this); }
			set
			{
				// Custom, an unchanged value and a disposed control are all ignored.
				// Initialization is forced on while the store is written, so callbacks triggered
				// by the write do not refresh.
				if (value != VisualStyle.Custom && value != InnerVisualStyle && !IsDisposed)
				{
					bool initializing = _initializing;
					_initializing = true;
					VisualStyleStore.SetVisualStyle(this, value);
					// If the caller was already initializing, the flag stays true and no refresh
					// happens. Otherwise the flag is cleared, and the panels and surface are
					// updated once.
					if (!initializing)
					{
						_initializing = false;
						InvalidateForChange(RefreshKind.VisualStyle);
						RefreshSurface();
					}
				}
			}
		}

		internal void InvalidateForChange(RefreshKind kind)
		{
			// Suppressed during initialization and when UpdateNestedContainers is false; otherwise
			// each panel receives the same RefreshKind.
			if (!_initializing && _UpdateNestedContainers)
			{
				foreach (C1SplitterPanel panel in Panels)
				{
					panel.InvalidateForChange(kind);
				}
			}
		}

		/// <summary>
		/// Marked done first, so EndInit will not call this again.
		/// </summary>
		private void FixDpiScaling()
		{
			_initFixed = true;

			// The reference stays equal to saved unless a DPI-scaled ancestor is found, in which
			// case no scaling happens.
			SizeF saved = ScUtil.DpiScaleDimensions;
			SizeF reference = saved;

			Control parent = this.Parent;
			// trace container hierarchy
			while (parent != null)
			{
				ContainerControl cc = parent as ContainerControl;
				// The parent pointer moves up before the check, so controls that are not
				// ContainerControls are passed over and the walk goes on above them.
				parent = parent.Parent; //control could be nested into non-containers!!!
				if (cc != null)
				{
					// The first ancestor in Dpi mode supplies the reference. The first one in any
					// mode other than Dpi or Inherit, such as Font or None, ends the search
					// without scaling.
					if (cc.AutoScaleMode == AutoScaleMode.Dpi)
					{
						reference = cc.AutoScaleDimensions;
						break;
					}
					else if (cc.AutoScaleMode != AutoScaleMode.Inherit)
					{
						break;
					}
				}
			}
			if (reference != saved)
			{
				// here: scale container components
				double sx = saved.Width / reference.Width;
				// The scale factor is the ratio of current to designed dimensions. For example,
				// current 144 by 144 against a form designed at 96 by 96 gives sx = sy = 1.5.
				double sy = saved.Height / reference.Height;
				foreach (C1SplitterPanel panel in this.Panels)
				{
					// Math.Round uses midpoint-to-even here, so 2.5 rounds to 2. With sx = 1.5, a
					// 200-pixel-wide panel becomes 300 and a minimum width of 25 becomes 38 (37.5
					// rounds to even).
					panel.Width = (int)Math.Round(panel.Width * sx);
					panel.Height = (int)Math.Round(panel.Height * sy);
					panel.MinWidth = (int)Math.Round(panel.MinWidth * sx);
					panel.MinHeight = (int)Math.Round(panel.MinHeight * sy);
				}
				{
					// The header line keeps its pixel width and only the rest of the header
					// scales. With HeaderHeight 21, a line below headers and HeaderLineWidth 0,
					// line falls back to FixedLineWidth 1: 20 × 1.5 = 30, plus 1, gives 31.
					int line = _headerLineWidth;
					if (line == 0) line = _fixedLineWidth;
					int height = _headerHeight;
					if (_lineBelowHeader) height -= line;
					height = (int)Math.Round(height * sy);
					if (_lineBelowHeader) height += line;
					// Initialization is still active at this point, so the setter only clamps and
					// stores; EndInit performs the layout afterwards.
					HeaderHeight = height;
				}
			}
		}	

		#endregion //Internal

    }
}
