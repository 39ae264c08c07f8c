/*
 * A label that acts as a selectable tab or button. Its background is a gradient, replaced by solid
 * GradientColorActive while it is active or hovered, with a 3D border drawn on top.
 * GradientLabelGroup keeps a list of such labels and hooks their Click events. It makes the
 * clicked label the only active member, skipping labels whose Clickable flag is off. EnableLabel
 * selects a member from code in the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Gradient;

public class GradientLabel : Label
{
    #region [ Eigenschaften ]
    private static readonly Color gradientStandardColor = Color.FromArgb(192, 255, 192);

    protected bool active = false;
    private bool hovered = false;
    protected Color foreColor = Color.Black;
    protected Color gradientColorOne = Color.White;
    protected Color gradientColorTwo = gradientStandardColor;
    protected Color gradientColorActive = gradientStandardColor;
    protected Color gradientForeColorActive = Color.Black;
    protected LinearGradientMode lgm = LinearGradientMode.ForwardDiagonal;
    protected Border3DStyle b3dstyle = Border3DStyle.Bump;
    protected bool hover = true;
    protected bool _clickable = true;

    /// <summary>
    /// Activating switches ForeColor to GradientForeColorActive. Deactivating restores foreColor,
    /// which holds the ForeColor read in the constructor, not a color assigned later.
    /// </summary>
    [DefaultValue(typeof(bool), "false")]
    [Description("Specifies if the button is activated.")]
    [Category("Appearance")]
    public bool Active
    {
        get { return active; }
        set
        {
            active = value;
            if (active)
            {
                ForeColor = gradientForeColorActive;
            }
            else
            {
                ForeColor = foreColor;
            }
            Invalidate();
        }
    }

    /// <summary>
    /// When Hover is off, entering with the mouse leaves hovered false, so no highlight appears.
    /// </summary>
    [DefaultValue(typeof(bool), "true")]
    [Description("Specifies if hover-effect is allowed.")]
    [Category("Appearance")]
    public bool Hover
    {
        get { return hover; }
        set
        {
            hover = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Only GradientLabelGroup reads this flag, and it ignores clicks on labels where it is false.
    /// </summary>
    [DefaultValue(typeof(bool), "true")]
    [Description("Specifies if the label deals like a button.")]
    [Category("Appearance")]
    public bool Clickable
    {
        get { return _clickable; }
        set
        {
            _clickable = value;
            Invalidate();
        }
    }

    [DefaultValue(typeof(Color), "White")]
    [Description("The first gradient color.")]
    [Category("Appearance")]
    public Color GradientColorOne
    {
        get
        {
            return gradientColorOne;
        }
        set
        {
            gradientColorOne = value;
            Invalidate();
        }
    }

    [DefaultValue(typeof(Color), "192; 255; 192")]
    [Description("The second gradient color.")]
    [Category("Appearance")]
    public Color GradientColorTwo
    {
        get
        {
            return gradientColorTwo;
        }
        set
        {
            gradientColorTwo = value;
            Invalidate();
        }
    }

    [DefaultValue(typeof(Color), "192; 255; 192")]
    [Description("The second gradient color if active.")]
    [Category("Appearance")]
    public Color GradientColorActive
    {
        get
        {
            return gradientColorActive;
        }
        set
        {
            gradientColorActive = value;
            Invalidate();
        }
    }

    [DefaultValue(typeof(Color), "Black")]
    [Description("The forecolor if active.")]
    [Category("Appearance")]
    public Color GradientForeColorActive
    {
        get
        {
            return gradientForeColorActive;
        }
        set
        {
            gradientForeColorActive = value;
            Invalidate();
        }
    }

    [DefaultValue(typeof(LinearGradientMode), "ForwardDiagonal")]
    [Description("Gradient Mode")]
    [Category("Appearance")]
    public LinearGradientMode GradientMode
    {
        get
        {
            return lgm;
        }
        set
        {
            lgm = value;
            Invalidate();
        }
    }

    [DefaultValue(typeof(Border3DStyle), "Bump")]
    [Description("BorderStyle")]
    [Category("Appearance")]
    public Border3DStyle BorderStyle
    {
        get
        {
            return b3dstyle;
        }
        set
        {
            b3dstyle = value;
            Invalidate();
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Color BackColor
    {
        // Reports the first gradient color, so code reading BackColor sees the main background
        // tone. Assignments are discarded.
        get { return gradientColorOne; }
        set { }
    }
    #endregion

    #region [ Konstruktoren ]
    public GradientLabel()
    {
        foreColor = ForeColor;
    }
    #endregion
    #region [ Events überschreiben ]
    /// <summary>
    /// An active or hovered label gets a flat fill in GradientColorActive. Other labels get the
    /// gradient between the two colors in GradientMode. The border is drawn last in both cases.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
        Rectangle rBounds = new(0, 0, Width, Height);
        if (active || hovered)
        {
            Brush b_active = new SolidBrush(gradientColorActive);
            pevent.Graphics.FillRectangle(b_active, rBounds);
            b_active.Dispose();
        }
        else
        {
            LinearGradientBrush lgb = new(rBounds, gradientColorOne, gradientColorTwo, lgm);
            pevent.Graphics.FillRectangle(lgb, rBounds);
            lgb.Dispose();
        }
        ControlPaint.DrawBorder3D(pevent.Graphics, rBounds, b3dstyle);
    }
    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        // Copies the Hover flag, so the highlight appears only when Hover is true.
        hovered = hover;
        Invalidate();
    }
    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        hovered = false;
        Invalidate();
    }
    #endregion
}

public class GradientLabelGroup
{
    private readonly List<GradientLabel> _labels;
    public List<GradientLabel> Labels => _labels;

    public GradientLabelGroup()
    {
        _labels = [];
    }
    public void Add(GradientLabel label)
    {
        _labels.Add(label);
        label.Click += Label_Click;
    }
    public void Add(GradientLabel label, object oTag)
    {
        label.Tag = oTag;
        _labels.Add(label);
        label.Click += Label_Click;
    }
    public void Remove(GradientLabel label)
    {
        _labels.Remove(label);
        label.Click -= Label_Click;
    }
    /// <summary>
    /// Returns early for a label whose Clickable is false, leaving the current selection unchanged.
    /// </summary>
    private void Label_Click(object? sender, EventArgs e)
    {
        if (!(sender as GradientLabel)!.Clickable)
            return;
        foreach (GradientLabel gb in _labels)
        {
            gb.Active = sender!.Equals(gb);
            gb.Invalidate();
        }
    }
    /// <summary>
    /// Selects _active_label from code without checking Clickable. Passing a label outside the
    /// group deactivates every member.
    /// </summary>
    public void EnableLabel(GradientLabel _active_label)
    {
        foreach (GradientLabel gb in _labels)
        {
            gb.Active = _active_label.Equals(gb);
            gb.Invalidate();
        }
    }

    /// <summary>
    /// Returns the first active label, or null when none is active.
    /// </summary>
    private GradientLabel? GetActiveLabel()
    {
        foreach (GradientLabel gb in _labels)
        {
            if (gb.Active)
                return gb;
        }
        return null;
    }
}
