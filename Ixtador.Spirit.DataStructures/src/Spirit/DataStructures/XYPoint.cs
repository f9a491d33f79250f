namespace Ixtador.Spirit.DataStructures
{
  /// <summary>
  /// A simple point structure
  /// </summary>
  public struct XYPoint
  {
    public double X;
    public double Y;
    
    public XYPoint(double x, double y)
    {
      X = x;
      Y = y;
    }

    /// <summary>
    /// Marks a missing point with negative infinity, which is different from InvalidPoint.
    /// </summary>
    public static XYPoint NullPoint = new XYPoint { X = double.NegativeInfinity, Y = double.NegativeInfinity };

    /// <summary>
    /// This is a flag to inform the PlotSeries that the value is invalid (NaN is supported but not removed)
    /// </summary>
    public static XYPoint InvalidPoint = new XYPoint { X = double.NaN, Y = double.NaN };

    public override string ToString()
    {
      // Two decimals, formatted in the current culture.
      return $"({X:0.00},{Y:0.00})";
    }
  }
}
