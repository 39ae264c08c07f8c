/*
 * A label whose surface is only a left-to-right gradient, light green to white by default. Because
 * OnPaint does not call the base method, the label's Text is never drawn. Changing either color
 * repaints at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Gradient;

public class GradientDivider : Label
{
    #region [ Eigenschaften ]
    private static readonly Color gradientStandardColor = Color.FromArgb(192, 255, 192);

    public GradientDivider()
    {
    }

    protected Color gradientColorOne = gradientStandardColor;
    [DefaultValue(typeof(Color), "192; 255; 192")]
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

    protected Color gradientColorTwo = Color.White;
    [DefaultValue(typeof(Color), "White")]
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
    #endregion

    protected override void OnPaint(PaintEventArgs pevent)
    {
        Rectangle rBounds = ClientRectangle;
        // The brush spans the client rectangle, so the gradient always stretches over the current
        // full width.
        LinearGradientBrush gradient = new(rBounds, gradientColorOne, GradientColorTwo, LinearGradientMode.Horizontal);
        pevent.Graphics.FillRectangle(gradient, rBounds);
        gradient.Dispose();
    }
}
