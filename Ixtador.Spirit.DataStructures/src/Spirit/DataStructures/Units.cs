using System;
using System.Linq;

namespace Ixtador.Spirit.DataStructures
{
  /// <summary>
  /// Represents a Unit of measure
  /// </summary>
  public class Units
  {
    public static readonly Units None = new Units("", 1);
    /// <summary>
    /// Converts to 0.001, so 1500 multiplied by it gives 1.5.
    /// </summary>
    public static readonly Units Seconds = new Units("Sec", "s", 0.001);
    public static readonly Units Milliseconds = new Units("ms", 1);
    public static readonly Units Milliliters = new Units("ml", 1, "0.0");
    public static readonly Units CubicCentimeter = new Units("cm3", 1, "0.0");
    public static readonly Units Mmho = new Units("mmho", 1);
    public static readonly Units Decapascals = new Units("daPa", 1, "0");
    public static readonly Units Decibels = new Units("dB", 1);
    public static readonly Units Frequency = new Units("Frequency (Hz)","Hz",1);
    public static readonly Units Degrees = new Units("Degrees","Deg",1);
    /// <summary>
    /// CubicCentimeter, Frequency and Degrees are missing here, so Get returns None for them.
    /// </summary>
    private static Units[] allUnits = new[] { None, Seconds, Mmho, Milliseconds, Milliliters, Decibels, Decapascals };

    private readonly string label;
    private readonly string shortLabel;
    private readonly double scale;
    private readonly string formatString;

    /// <summary>
    /// An instance made here has null labels and a scale of 0.
    /// </summary>
    public Units()
    {
    }

    private Units(string label, double scale)
      : this(label, label, scale)
    {
    }

    private Units(string label, string shortLabel, double scale)
    {
      this.label = label;
      this.shortLabel = shortLabel;
      this.scale = scale;
    }

    private Units(string label, double scale, string formatString)
      : this(label,label, scale, formatString)
    {
    }

    private Units(string label, string shortLabel, double scale, string formatString)
    {
      this.label = label;
      this.shortLabel = shortLabel;
      this.scale = scale;
      this.formatString = formatString;
    }

    public string FormatString => formatString;

    /// <summary>
    /// Gets the short symbol for this Unit
    /// </summary>
    /// <value>The symbol.</value>
    public string ShortLabel => shortLabel;

    /// <summary>
    /// This converts this unit to a double.  This uses the Scale value.
    /// </summary>
    public static implicit operator double(Units u) { return u.scale; }
    
    /// <summary>
    /// Gets the Unit of Measurement from the given string.
    /// </summary>
    /// <param name="key">The string.  This does not need to be an exact match as the ie. Seconds and seconds will both match.</param>
    /// <returns>The appropriate Unit</returns>
    public static Units Get(string key)
    {
      // Compares against the long label and ignores case. "sec" finds Seconds, but "s" finds
      // nothing and returns None. A null key throws.
      Units item = allUnits.FirstOrDefault(u => u.ToString().ToUpper() == key.ToUpper());
      
      if (item == null)
        item = None;

      return item;
    }

    public override string ToString() => label;
  }
}
