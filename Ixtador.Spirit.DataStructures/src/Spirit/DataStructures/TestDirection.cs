/*
 * Holds fixed direction instances identified by label strings and resolved from text by Get;
 * Opposite swaps Left and Right by reference and sends any other instance to Left.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ixtador.Imp.Common.Enums;

namespace Ixtador.Spirit.DataStructures
{
  /// <summary>
  /// Holds the TestDirection values
  /// </summary>
  public class TestDirection
  {
    public static TestDirection Left = new TestDirection("PositiveToNegative");
    public static TestDirection Right = new TestDirection("NegativeToPositive");
    /// <summary>
    /// Get never returns None, since empty text yields null.
    /// </summary>
    public static TestDirection None = new TestDirection("");
    
    private readonly string label;

    public TestDirection()
    {
    }

    /// <summary>
    /// Null or empty text returns null; otherwise the match is exact and case-sensitive, and
    /// unknown text throws.
    /// </summary>
    public static TestDirection Get(string label)
    {
      if (String.IsNullOrEmpty(label))
        return null;

      if(label == Left.ToString())
        return Left;

      if(label == Right.ToString())
        return Right;

      throw new Exception("TestDirection " + label + " is not defined.");
    }

    private TestDirection(string label)
    {
      this.label = label;
    }

    public override string ToString()
    {
      return label;
    }

    /// <summary>
    /// Gets the opposite of this direction.
    /// </summary>
    /// <value>The opposite TestDirection</value>
    public TestDirection Opposite => ReferenceEquals(this, Left) ? Right : Left;
  }
}
