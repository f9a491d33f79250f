/*
 * Represents a step size in dB as a label and integer, exposed through four shared instances. Get
 * maps an integer back to one of them, and XML reading uses it, so any stored value other than 1,
 * 2 or 10 comes back as Five.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Globalization;

namespace Ixtador.Spirit.DataStructures
{
  public class StepSize : IXmlSerializable
  {
    private string label;
    private int step;

    public StepSize()
    {
    }

    private StepSize(string label, int stepSize)
    {
      this.label = label;
      step = stepSize;
    }

    public override string ToString()
    {
      return label;
    }

    public static implicit operator int(StepSize stepSize) { return stepSize.step; }

    public static readonly StepSize One = new StepSize("1 dB", 1);
    public static readonly StepSize Two = new StepSize("2 dB", 2);
    public static readonly StepSize Five = new StepSize("5 dB", 5);
    public static readonly StepSize Ten = new StepSize("10 dB", 10);

    /// <summary>
    /// Ten is left out of this list, though Get still returns it for 10.
    /// </summary>
    public static readonly CircularList<StepSize> AllValues = new CircularList<StepSize> { One, Two, Five };
    #region IXmlSerializable Members

    public XmlSchema GetSchema()
    {
      return null;
    }

    /// <summary>
    /// int.Parse throws on text that is not a whole number, such as "2.5".
    /// </summary>
    public void ReadXml(XmlReader reader)
    {
      StepSize value = Get(int.Parse(
        reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsString() : reader.ReadContentAsString(), CultureInfo.InvariantCulture));
      label = value.label;
      step = value.step;
    }

    public void WriteXml(XmlWriter writer)
    {
      writer.WriteValue(step.ToString(CultureInfo.InvariantCulture));
    }

    #endregion

    public override bool Equals(object obj)
    {
      var other = obj as StepSize;
      
      if (other == null)
      {
        return false;
      }

      return step == other.step && label.ToUpper() == other.label.ToUpper();
    }

    /// <summary>
    /// Any unlisted value falls to Five: 5, 0, 3 or -1 all return Five.
    /// </summary>
    public static StepSize Get(int stepSize)
    {
      switch (stepSize)
      {
      case 1:
        return One;
      case 2:
        return Two;
      case 10:
        return Ten;
      default:
        return Five;
      }
    }
    
    /// <summary>
    /// Returns the shared instance with the same step; a null argument throws.
    /// </summary>
    public static StepSize Get(StepSize stepSize)
    {
      return Get(stepSize.step);
    }
  }
}
