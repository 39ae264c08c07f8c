using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Gradient;

/// <summary>
/// A panel whose background is a gradient from GradientColorOne to GradientColorTwo in
/// GradientMode, painted in OnPaintBackground like GradientForm. The border is the panel's own
/// BorderStyle.
/// </summary>
public class GradientPanel : Panel
{
    #region [ Eigenschaften ]
    private static readonly Color gradientStandardColor = Color.FromArgb(192, 255, 192);

    protected Color gradientColorOne = Color.White;
    protected Color gradientColorTwo = gradientStandardColor;
    protected LinearGradientMode lgm = LinearGradientMode.ForwardDiagonal;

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
    #endregion
    #region [ Konstruktoren ]
    public GradientPanel()
    {
        // The gradient depends on the size, so every resize repaints the whole panel.
        SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
    }
    #endregion
    #region [ Events überschreiben ]
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
        Rectangle rBounds = ClientRectangle;
        if (rBounds.Width <= 0 || rBounds.Height <= 0)
        {
            base.OnPaintBackground(pevent);
            return;
        }
        LinearGradientBrush gradient = new(rBounds, gradientColorOne, gradientColorTwo, lgm);
        pevent.Graphics.FillRectangle(gradient, rBounds);
        gradient.Dispose();
    }

    protected override void OnScroll(ScrollEventArgs se)
    {
        // A scrolled panel (AutoScroll) would otherwise show a shifted copy of the gradient.
        Invalidate();
        base.OnScroll(se);
    }
    #endregion
}
