/*
 * Holds one shot as a value, a point and a teiler, all read-only after construction and marked
 * serializable. Only the four-argument constructor sets the teiler; the others leave it at 0.
 */
using System;
using System.Drawing.Imaging;

namespace de.allalia.Libraries.MachineCom.data;

[Serializable]
public class Shot_old
{
    private double _value;
    private System.Drawing.Point _point;
    private double teiler;

    public double Value => this._value;

    public System.Drawing.Point Point => this._point;

    public double Teiler => this.teiler;

    public Shot_old(double Value, System.Drawing.Point Point)
    {
      this._value = Value;
      this._point = Point;
    }

    public Shot_old(double Value, int x, int y)
    {
      this._value = Value;
      this._point = new System.Drawing.Point(x, y);
    }

    /// <summary>
    /// Chains to the x/y constructor for the value and point, then adds the teiler.
    /// </summary>
    public Shot_old(double Value, int x, int y, double teiler)
      : this(Value, x, y)
    {
      this.teiler = teiler;
    }
}
