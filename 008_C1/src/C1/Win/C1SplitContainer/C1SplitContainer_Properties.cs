/*
 * Holds the control's backing fields and the designer-hidden events. Initial field values match
 * the DefaultValue attributes on the corresponding properties, and the colors and tooltips without
 * initializers are filled from DefaultColors and DefaultTooltips in the constructor. Each event
 * keeps its handlers in a private delegate field through explicit add and remove accessors.
 * Because these events redeclare names that exist on the base Control, subscriptions made through
 * a C1SplitContainer reference go to these fields rather than to the base events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Util.Localization;
using TableLayout.Framework;

namespace C1.Win.C1SplitContainer 
{
    partial class C1SplitContainer
    {
        #region Fields (11) 

        /// <summary>
        /// Resolves VisualStyle from the parent chain, with Custom as the fallback. It is read by
        /// ResetVisualStyle, OnParentChanged and OnAmbientChangedVisualStyle.
        /// </summary>
        private AmbientPropertyValue<VisualStyle> _visualStyleRuntime;
        /// <summary>
        /// While true, setters store values without refreshing, OnPaint returns at once and panels
        /// are not notified.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Created once in the constructor; RefreshSurface and RebuildLayout both rely on it.
        /// </summary>
        private SplitterLayout _pSurface;
        private bool _boldHeaderFont = true;

        private bool _lineBelowHeader = true;
        private bool _useSizingCursor = true;

        /// <summary>
        /// This and the following widths and offsets start at their declared default values, so
        /// untouched properties are not serialized.
        /// </summary>
        private int _splitterWidth = 4;
        private int _fixedLineWidth = 1;
        private int _headerHeight = 21;
        
        private int _headerTextOffset = 6;

        private Color _HeaderBackColor = Color.Empty;
        private Color _HeaderForeColor = Color.Empty;
        private Color _BorderColor = Color.Empty;
        /// <summary>
        /// Assigned in the constructor from DefaultColors and kept non-empty by their setters.
        /// </summary>
        private Color _collapsingAreaColor;
        /// <summary>
        /// Empty means the collapse cue falls back to FixedLineColor.
        /// </summary>
        private Color _collapsingCueColor = Color.Empty;
        private Color _splitterColor;
        private Color _fixedLineColor;
        private Color _splitterMovingColor;

        /// <summary>
        /// Recolored sprite sets for the vertical and horizontal handles, built lazily and freed by
        /// ClearImages.
        /// </summary>
        private Image _VCollapseSet;
        private Image _HCollapseSet;

        /// <summary>
        /// Set in the constructor from DefaultTooltips; the setters map null to an empty string.
        /// </summary>
        private string _collapsedToolTip;
        private string _collapsingToolTip;
        private int _borderWidth = 0;
        private int _headerLineWidth = 0;
        /// <summary>
        /// Kept within 0 to 1 by its setter.
        /// </summary>
        private double _splitterMovingOpacity = 0.5;

        /// <summary>
        /// Per-direction handle images cut from the sprite sets. Each is cached on first access and
        /// disposed by ClearImages.
        /// </summary>
        private Image _leftCollapsed;
        private Image _leftExpanded;
        private Image _rightCollapsed;
        private Image _rightExpanded;
        private Image _topCollapsed;
        private Image _topExpanded;
        private Image _bottomCollapsed;
        private Image _bottomExpanded;

        private bool _enlargeCollapsingHandle = false;
        /// <summary>
        /// Records that the DPI correction has run, so only the first EndInit applies it.
        /// </summary>
        private bool _initFixed = false;

        #endregion Fields 

        #region Events (6)

        #region TabStop

        /// <summary>
        /// Backing delegate for TabStopChanged; it is null until the first handler is added.
        /// </summary>
        EventHandler TabStopChangedEventHandler;
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler TabStopChanged
        {
            add
            {
                // Delegate.Combine treats a null field as empty. Delegate.Remove returns null once
                // the last handler is gone, so the field returns to null.
                TabStopChangedEventHandler = (EventHandler)System.Delegate.Combine(TabStopChangedEventHandler, value);
            }
            remove
            {
                TabStopChangedEventHandler = (EventHandler)System.Delegate.Remove(TabStopChangedEventHandler, value);
            }
        }
        #endregion
        
        #region Padding

        EventHandler PaddingChangedEventHandler;
        /// <summary>
        /// Occurs when the <see cref="Padding"/> property value changes.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler PaddingChanged
        {
            add
            {
                PaddingChangedEventHandler = (EventHandler)System.Delegate.Combine(PaddingChangedEventHandler, value);
            }
            remove
            {
                PaddingChangedEventHandler = (EventHandler)System.Delegate.Remove(PaddingChangedEventHandler, value);
            }
        }
        #endregion

        #region BackgroundImage

        EventHandler BackgroundImageChangedEventHandler;
        /// <summary>
        /// Occurs when the value of the <see cref="BackgroundImage"/> property changes.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler BackgroundImageChanged
        {
            add
            {
                BackgroundImageChangedEventHandler = (EventHandler)System.Delegate.Combine(BackgroundImageChangedEventHandler, value);
            }
            remove
            {
                BackgroundImageChangedEventHandler = (EventHandler)System.Delegate.Remove(BackgroundImageChangedEventHandler, value);
            }
        }
        #endregion

        #region BackgroundImageLayout

        EventHandler BackgroundImageLayoutChangedEventHandler;
        /// <summary>
        /// Occurs when the value of the <see cref="BackgroundImageLayout"/> property changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public event EventHandler BackgroundImageLayoutChanged
        {
            add
            {
                BackgroundImageLayoutChangedEventHandler = (EventHandler)System.Delegate.Combine(BackgroundImageLayoutChangedEventHandler, value);
            }
            remove
            {
                BackgroundImageLayoutChangedEventHandler = (EventHandler)System.Delegate.Remove(BackgroundImageLayoutChangedEventHandler, value);
            }
        }
        #endregion

        #region ControlAdded

        /// <summary>
        /// ControlAdded and ControlRemoved use ControlEventHandler; like the other handlers here,
        /// they are stored in fields of their own.
        /// </summary>
        ControlEventHandler ControlAddedEventHandler;
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event ControlEventHandler ControlAdded
        {
            add
            {
                ControlAddedEventHandler = (ControlEventHandler)System.Delegate.Combine(ControlAddedEventHandler, value);
            }
            remove
            {
                ControlAddedEventHandler = (ControlEventHandler)System.Delegate.Remove(ControlAddedEventHandler, value);
            }
        }
        #endregion

        #region ControlRemoved

        ControlEventHandler ControlRemovedEventHandler;
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public event ControlEventHandler ControlRemoved
        {
            add
            {
                ControlRemovedEventHandler = (ControlEventHandler)System.Delegate.Combine(ControlRemovedEventHandler, value);
            }
            remove
            {
                ControlRemovedEventHandler = (ControlEventHandler)System.Delegate.Remove(ControlRemovedEventHandler, value);
            }
        }
        #endregion

        #endregion Events 
    }
}
