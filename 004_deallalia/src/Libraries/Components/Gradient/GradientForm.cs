/*
 * A form whose background is a linear gradient between two colors, diagonal by default, framed by
 * a 3D bump border. Changing a color or GradientMode invalidates the form so the background is
 * repainted. BackColor is hidden from the designer, reports an empty color and ignores
 * assignments, so the gradient is the only background.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Gradient;

public class GradientForm : Form
{
    #region [ Eigenschaften ]
    private static readonly Color gradientStandardColor = Color.FromArgb(192, 255, 192);

    protected bool active = false;

    protected Color gradientColorOne = Color.White;
    protected Color gradientColorTwo = gradientStandardColor;
    protected Color gradientColorActive = gradientStandardColor;
    protected LinearGradientMode lgm = LinearGradientMode.ForwardDiagonal;
    protected Border3DStyle b3dstyle = Border3DStyle.Bump;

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

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Color BackColor
    {
        // Returns an empty Color and discards writes, so the background comes only from
        // OnPaintBackground.
        get { return new Color(); }
        set { }
    }
    #endregion
    #region [ Konstruktoren ]
    public GradientForm()
    {
        InitializeComponent();
    }
    #endregion
    #region [ Events überschreiben ]
    /// <summary>
    /// Replaces the default background fill. The gradient covers the form's full Width and Height,
    /// and the border is then drawn on the same rectangle.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
        Rectangle rBounds = new(0, 0, Width, Height);
        LinearGradientBrush gradient = new(rBounds, gradientColorOne, gradientColorTwo, lgm);
        pevent.Graphics.FillRectangle(gradient, rBounds);
        gradient.Dispose();
        ControlPaint.DrawBorder3D(pevent.Graphics, rBounds, b3dstyle);
    }
    #endregion
    #region [ Windows Form Designer generated code]
    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// Releases the designer container before the base Form is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the container that Dispose releases, and sets font-based scaling and the default
    /// caption.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Text = "GradientForm";
    }
    #endregion
}
