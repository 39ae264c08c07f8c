/*
 * Provides a gradient button that paints its own face, plus two helpers that make a set of buttons
 * behave like radio options. The button's top gradient color switches to GradientColorActive while
 * it is active or under the mouse. GradientButtonGroup sets Active on the clicked member, clears
 * it on all others and invalidates them. BackColorButtonGroup does the same for plain buttons by
 * swapping BackColor. Both groups hook Click when a button is added and unhook it on removal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace de.allalia.Libraries.Components.Gradient;

/// <summary>
/// Disposing the group also disposes every member button, so the buttons must not be used
/// afterwards.
/// </summary>
public class GradientButtonGroup : IDisposable
{
    public List<GradientButton> Buttons { get; }
    public GradientButtonGroup()
    {
        Buttons = [];
    }
    public void Add(GradientButton button)
    {
        Buttons.Add(button);
        button.Click += Button_Click;
    }
    /// <summary>
    /// Stores oTag in the button's Tag before adding it, so callers can identify the chosen button
    /// later.
    /// </summary>
    public void Add(GradientButton button, object oTag)
    {
        button.Tag = oTag;
        Buttons.Add(button);
        button.Click += Button_Click;
    }
    public void Remove(GradientButton button)
    {
        Buttons.Remove(button);
        button.Click -= Button_Click;
    }

    /// <summary>
    /// Compares each member with the sender using Equals, so only the clicked button ends up active
    /// and all others are reset.
    /// </summary>
    private void Button_Click(object? sender, EventArgs e)
    {
        foreach (GradientButton gb in Buttons)
        {
            gb.Active = sender!.Equals(gb);
            gb.Invalidate();
        }
    }

    public void Dispose()
    {
        foreach (GradientButton gb in Buttons)
        {
            gb.Click -= Button_Click;
            gb.Dispose();
        }
        Buttons.Clear();
    }
}

public class GradientButton : Button
{
    #region [ Eigenschaften ]

    private bool active = false;
    /// <summary>
    /// Setting Active does not repaint the button. Callers such as GradientButtonGroup invalidate
    /// it afterwards.
    /// </summary>
    public bool Active
    {
        get
        {
            return active;
        }
        set
        {
            active = value;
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

    private static readonly Color gradientStandardColor = Color.FromArgb(192, 255, 192);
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

    readonly Color _c_border_light_gray = Color.FromArgb(0xE5, 0xE5, 0xE5);
    readonly Color _c_border_gray = Color.FromArgb(0x80, 0x80, 0x80);
    #endregion

    protected Color gradientColorOne = Color.White;
    protected Color gradientColorTwo = gradientStandardColor;
    protected Color gradientColorActive = gradientStandardColor;

    public GradientButton()
    {
    }

    /// <summary>
    /// Paints the whole face without calling base.OnPaint. The gradient runs top to bottom from the
    /// active or first color to GradientColorTwo. Light gray left and top edges and darker gray
    /// bottom and right edges then give a raised look.
    /// </summary>
    protected override void OnPaint(PaintEventArgs pevent)
    {
        Rectangle rBounds = ClientRectangle;
        Color cUse;
        if (active || hovered)
            cUse = gradientColorActive;
        else
            cUse = gradientColorOne;
        LinearGradientBrush gradient = new(rBounds, cUse, gradientColorTwo, LinearGradientMode.Vertical);
        pevent.Graphics.FillRectangle(gradient, rBounds);
        gradient.Dispose();
        Brush br_border_light_gray = new SolidBrush(_c_border_light_gray);
        Brush br_border_gray = new SolidBrush(_c_border_gray);
        Pen pen_border_light_gray = new(_c_border_light_gray);
        Pen pen_border_gray = new(_c_border_gray);
        pevent.Graphics.FillRectangle(br_border_light_gray, 0, 0, 1, rBounds.Height);
        pevent.Graphics.DrawLine(pen_border_light_gray, 0, 0, rBounds.Width, 0);
        pevent.Graphics.FillRectangle(br_border_gray, 1, rBounds.Height - 1, rBounds.Width, rBounds.Height - 2);
        pevent.Graphics.DrawLine(pen_border_gray, rBounds.Width - 1, 1, rBounds.Width - 1, rBounds.Height - 1);
        pen_border_light_gray.Dispose();
        br_border_light_gray.Dispose();
        pen_border_gray.Dispose();
        br_border_gray.Dispose();
        if (Text == null)
            Text = string.Empty;
        Brush brFore;
        // A disabled button draws its text in the darker border gray instead of ForeColor.
        if (Enabled)
            brFore = new SolidBrush(ForeColor);
        else
            brFore = new SolidBrush(_c_border_gray);
        SizeF _size = pevent.Graphics.MeasureString(Text, Font);
        // Left alignments keep a 10-pixel inset. Center alignments center the measured width, so
        // Width 100 with text 40 gives 30. Right alignments leave 5 pixels. Negative results are
        // clamped to 0.
        int posX = 10;
        int posY;
        //XPosition
        if (TextAlign == ContentAlignment.TopCenter || TextAlign == ContentAlignment.MiddleCenter || TextAlign == ContentAlignment.BottomCenter)
        {
            int textwidth = (int)_size.Width;
            posX = (Width / 2) - (textwidth / 2);
            if (posX < 0)
                posX = 0;
        }
        else if (TextAlign == ContentAlignment.TopRight || TextAlign == ContentAlignment.MiddleRight || TextAlign == ContentAlignment.BottomRight)
        {
            int textwidth = (int)_size.Width;
            posX = Width - 5 - textwidth;
            if (posX < 0)
                posX = 0;
        }
        //YPosition
        posY = 2;
        if (TextAlign == ContentAlignment.MiddleLeft || TextAlign == ContentAlignment.MiddleCenter || TextAlign == ContentAlignment.MiddleRight)
        {
            int textheight = (int)_size.Height;
            posY = (Height / 2) - (textheight / 2);
            if (posY < 0)
                posY = 0;
        }
        else if (TextAlign == ContentAlignment.BottomLeft || TextAlign == ContentAlignment.BottomCenter || TextAlign == ContentAlignment.BottomRight)
        {
            int textheight = (int)_size.Height;
            posY = Height - 2 - textheight;
            if (posY < 0)
                posY = 0;
        }
        pevent.Graphics.DrawString(Text, Font, brFore, posX, posY);
        brFore.Dispose();
        // Any image is drawn centered over the text, whatever TextAlign is.
        if (Image != null)
        {
            posX = (Width - Image.Width) / 2;
            posY = (Height - Image.Height) / 2;
            pevent.Graphics.DrawImage(Image, posX, posY);
        }
    }

    /// <summary>
    /// The mouse enter and leave overrides set and clear this flag, and OnPaint treats it like
    /// Active.
    /// </summary>
    private bool hovered = false;
    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        hovered = true;
    }
    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        hovered = false;
    }
}

/// <summary>
/// Does not dispose its buttons. Both colors default to White, so the active button only stands out
/// once ActiveBackColor is changed.
/// </summary>
public class BackColorButtonGroup
{
    private readonly List<Button> buttons;
    public BackColorButtonGroup()
    {
        buttons = [];
    }
    public Color BackColor { get; set; } = Color.White;
    public Color ActiveBackColor { get; set; } = Color.White;
    public void Add(Button button)
    {
        buttons.Add(button);
        button.Click += Button_Click;
    }
    public void Remove(Button button)
    {
        button.Click -= Button_Click;
        buttons.Remove(button);
    }
    private void Button_Click(object? sender, EventArgs e)
    {
        foreach (Button b in buttons)
        {
            if (b.Equals(sender))
            {
                b.BackColor = ActiveBackColor;
                b.Invalidate();
            }
            else
            {
                b.BackColor = BackColor;
                b.Invalidate();
            }
        }
    }
}
