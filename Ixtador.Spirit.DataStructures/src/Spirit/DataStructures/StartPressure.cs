/*
 * Represents a named start pressure in daPa, with a fixed set of shared instances and several
 * lists that group subsets of them. Lookups map a number to the shared instance with that value,
 * or build a "custom" instance when none matches. XML stores only the integer, and reading it back
 * runs the same lookup over the full list, so the label is rebuilt rather than stored.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Ixtador.Spirit.DataStructures
{
  public class StartPressure : IXmlSerializable
  {
    private string label;
    private int pressure;

    public StartPressure() {}

    public StartPressure(string label, int pressure)
    {
      this.label = label;
      this.pressure = pressure;
    }

    /// <summary>
    /// Yields the raw daPa value, which the lookups below compare against; converting a null
    /// instance throws NullReferenceException.
    /// </summary>
    public static implicit operator int(StartPressure p) { return p.pressure; }

    public static readonly StartPressure FourHundred = new StartPressure("+400 daPa", 400);
    public static readonly StartPressure ThreeHundredFifty = new StartPressure("+350 daPa", 350);
    public static readonly StartPressure ThreeHundred = new StartPressure("+300 daPa", 300);
    public static readonly StartPressure TwoHundredFifty = new StartPressure("+250 daPa", 250);
    public static readonly StartPressure TwoHundred = new StartPressure("+200 daPa", 200);
    public static readonly StartPressure OneHundredFifty = new StartPressure("+150 daPa", 150);
    public static readonly StartPressure OneHundred = new StartPressure("+100 daPa", 100);
    public static readonly StartPressure Fifty = new StartPressure("+50 daPa", 50);
    public static readonly StartPressure Zero = new StartPressure("0 daPa", 0);
    public static readonly StartPressure MinusFifty = new StartPressure("-50 daPa", -50);
    public static readonly StartPressure MinusOneHundred = new StartPressure("-100 daPa", -100);
    public static readonly StartPressure MinusOneHundredFifty = new StartPressure("-150 daPa", -150);
    public static readonly StartPressure MinusTwoHundred = new StartPressure("-200 daPa", -200);
    public static readonly StartPressure MinusTwoHundredFifty = new StartPressure("-250 daPa", -250);
    public static readonly StartPressure MinusThreeHundred = new StartPressure("-300 daPa", -300);
    public static readonly StartPressure MinusThreeHundredFifty = new StartPressure("-350 daPa", -350);
    public static readonly StartPressure MinusFourHundred = new StartPressure("-400 daPa", -400);
    public static readonly StartPressure MinusFourHundredFifty = new StartPressure("-450 daPa", -450);
    public static readonly StartPressure MinusFiveHundred = new StartPressure("-500 daPa", -500);
    public static readonly StartPressure MinusFiveHundredFifty = new StartPressure("-550 daPa", -550);
    public static readonly StartPressure MinusSixHundred = new StartPressure("-600 daPa", -600);
    
    /// <summary>
    /// Master list for GetStartPressure and ReadXml, running from +400 down to -600 in 50 daPa
    /// steps; a value missing here reads back as custom.
    /// </summary>
    public static readonly CircularList<StartPressure> AllPressures = new CircularList<StartPressure>
    {
      FourHundred, ThreeHundredFifty, ThreeHundred, TwoHundredFifty, TwoHundred, OneHundredFifty, OneHundred, Fifty, Zero,
      MinusFifty, MinusOneHundred, MinusOneHundredFifty, MinusTwoHundred, MinusTwoHundredFifty, MinusThreeHundred, MinusThreeHundredFifty, MinusFourHundred, MinusFourHundredFifty, MinusFiveHundred, MinusFiveHundredFifty, MinusSixHundred
    };
    
    public static readonly CircularList<StartPressure> TympStartPressures = new CircularList<StartPressure>
    {
      FourHundred, ThreeHundred, TwoHundred, Zero, MinusTwoHundred, MinusThreeHundred, MinusFourHundred, MinusFiveHundred, MinusSixHundred
    };
    
    /// <summary>
    /// Same as AllPressures but without Zero, so Get on this list with 0 returns a custom instance
    /// rather than Zero.
    /// </summary>
    public static readonly CircularList<StartPressure> EtfPerforatedMaxPressures = new CircularList<StartPressure>
    {
      FourHundred, ThreeHundredFifty, ThreeHundred, TwoHundredFifty, TwoHundred, OneHundredFifty, OneHundred, Fifty,
      MinusFifty, MinusOneHundred, MinusOneHundredFifty, MinusTwoHundred, MinusTwoHundredFifty, MinusThreeHundred, MinusThreeHundredFifty, MinusFourHundred, MinusFourHundredFifty, MinusFiveHundred, MinusFiveHundredFifty, MinusSixHundred
    };
    
    public static readonly CircularList<StartPressure> MultiHzStartPressures = new CircularList<StartPressure>
    {
      FourHundred, ThreeHundred, TwoHundred, Zero, MinusTwoHundred, MinusThreeHundred, MinusFourHundred, MinusFiveHundred, MinusSixHundred
    };
    
    public static readonly CircularList<StartPressure> ScreenerStartPressures = new CircularList<StartPressure>
    {
      TwoHundred
    };

    public override string ToString()
    {
      return label;
    }

    /// <summary>
    /// Matches within 0.2 daPa; entries are 50 apart, so at most one can match and SingleOrDefault
    /// never sees two. Example: 199.9 returns TwoHundred, while 212.6 matches nothing and becomes
    /// custom 213 through Convert.ToInt32 rounding.
    /// </summary>
    public static StartPressure GetStartPressure(double pressureValue)
    {
      return AllPressures.SingleOrDefault(sp => Math.Abs((int)sp - pressureValue) < 0.2) ?? new StartPressure("custom", Convert.ToInt32(pressureValue));
    }

    /// <summary>
    /// Same match as GetStartPressure but over the given list, so a value outside it comes back as
    /// custom even when a named instance exists: Get(TympStartPressures, 350) yields custom 350,
    /// which does not equal ThreeHundredFifty because the labels differ.
    /// </summary>
    public static StartPressure Get(IEnumerable<StartPressure> pressureList, double pressureValue)
    {
      return pressureList.SingleOrDefault(sp => Math.Abs((int)sp - pressureValue) < 0.2) ?? new StartPressure("custom", Convert.ToInt32(pressureValue));
    }

    #region IXmlSerializable Members

    public XmlSchema GetSchema()
    {
      return null;
    }

    /// <summary>
    /// Accepts the value as element content or as attribute or text content, then copies the
    /// looked-up instance's fields into this one, so this stays a separate object with equal
    /// fields.
    /// </summary>
    public void ReadXml(XmlReader reader)
    {
      StartPressure value = GetStartPressure(
        reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsDouble() : reader.ReadContentAsDouble());

      label = value.label;
      pressure = value.pressure;
    }

    /// <summary>
    /// Only the number is written, so a custom label is dropped and rebuilt as "custom" on read.
    /// </summary>
    public void WriteXml(XmlWriter writer)
    {
      writer.WriteValue(pressure);
    }

    #endregion

    public override bool Equals(object obj)
    {
      var other = obj as StartPressure;
      
      if (other == null)
      {
        return false;
      }

      // Labels compare case-insensitively, so a deserialized copy equals the shared instance with
      // the same value.
      return pressure == other.pressure && label.ToUpper() == other.label.ToUpper();
    }
  }
}
