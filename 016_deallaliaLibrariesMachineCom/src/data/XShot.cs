/*
 * Holds a shot's number, value, point, teiler, Innenzehner flag, machine type, WKP text and error
 * and confirmation flags in settable properties, and supplies a comparer that sorts shots by
 * teiler. Constructors fill only some fields; the rest keep their defaults until set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using de.allalia.Libraries.MachineCom;

namespace de.allalia.Libraries.MachineCom.data;

public class XShot
{
    private int _number;
    private decimal _value;
    private System.Drawing.Point _point;
    private decimal _teiler;
    private bool _innezehner;
    private MachineConfig.MachineType _sMachineCode;
    private string _sWKP;
    private bool _error;
    private bool _confirmationRequired;

    public int Number
    {
      get => this._number;

      set => this._number = value;
    }

    public decimal Value
    {
      get => this._value;

      set => this._value = value;
    }

    public System.Drawing.Point Point
    {
      get => this._point;

      set => this._point = value;
    }

    public decimal Teiler
    {
      get => this._teiler;

      set => this._teiler = value;
    }

    public bool Innenzehner
    {
      get => this._innezehner;

      set => this._innezehner = value;
    }

    public MachineConfig.MachineType MachineCode
    {
      get => this._sMachineCode;

      set => this._sMachineCode = value;
    }

    public string WKP
    {
      get => this._sWKP;

      set => this._sWKP = value;
    }

    public bool Error
    {
      get => this._error;

      set => this._error = value;
    }

    public bool ConfirmationRequired
    {
      get => this._confirmationRequired;

      set => this._confirmationRequired = value;
    }

    public XShot()
    {
    }

    /// <summary>
    /// Leaves Innenzehner false, MachineCode at the enum default and WKP null.
    /// </summary>
    public XShot(int number, decimal value, int x, int y, decimal teiler)
    {
      this._number = number;
      this._value = value;
      this._point = new System.Drawing.Point(x, y);
      this._teiler = teiler;
    }

    public XShot(
      int number,
      decimal value,
      int x,
      int y,
      decimal teiler,
      bool innenzehner,
      MachineConfig.MachineType machine)
    {
      this._sMachineCode = machine;
      this._number = number;
      this._value = value;
      this._point = new System.Drawing.Point(x, y);
      this._teiler = teiler;
      this._innezehner = innenzehner;
    }
}

/// <summary>
/// Orders shots by descending Teiler, so teilers 12.5 and 30.0 sort as 30.0 then 12.5.
/// </summary>
public class XShotTeilerOrder : IComparer<XShot>
{
    int IComparer<XShot>.Compare(XShot x, XShot y)
    {
      // Passing y before x reverses the usual order. Boxed decimals are compared through their own
      // CompareTo, so the German culture does not change the result; a new Comparer is built on
      // each call.
      return new Comparer(new CultureInfo("de", false)).Compare((object) y.Teiler, (object) x.Teiler);
    }
}
