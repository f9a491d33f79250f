/*
 * Represents the stimulus ear as a key, a display label from resources and a hardware output type,
 * limited to the shared instances Ipsi, Contra and None. Get resolves a key case-insensitively to
 * one of them, and XML reading uses it, so only those keys can be loaded; XML stores the key
 * alone, not the label.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Ixtador.Spirit.DataStructures.Properties;
using IA.Common.GeneralHardware.Impedance;

namespace Ixtador.Spirit.DataStructures
{
  public class StimulusEar : IXmlSerializable
  {
    private string key;
    private string label;
    private OutputType outputType;

    private StimulusEar()
    {
    }

    private StimulusEar(string keyParam, string labelParam)
    {
      key = keyParam;
      label = labelParam;
    }

    private StimulusEar(string keyParam, string labelParam, OutputType typeParam)
    {
      key = keyParam;
      label = labelParam;
      outputType = typeParam;
    }

    public string Key => key;

    public OutputType DgsStimulusEar => outputType;

    public static StimulusEar Get(StimulusEar other)
    {
      return Get(other.key);
    }
    
    /// <summary>
    /// Unknown keys throw, and a null key throws NullReferenceException from ToUpper; "contra" and
    /// "CONTRA" both return Contra.
    /// </summary>
    public static StimulusEar Get(string key)
    {
      foreach (StimulusEar f in AllValues)
      {
        if (f.Key.ToUpper() == key.ToUpper())
          return f;
      }

      throw new Exception("StimulusEar " + key + " is not supported.");
    }

    public static readonly StimulusEar Ipsi = new StimulusEar("Ipsi", Resources.Ipsi, OutputType.Ipsi);
    public static readonly StimulusEar Contra = new StimulusEar("Contra", Resources.Contra, OutputType.Contra);
    /// <summary>
    /// Built without an output type, so DgsStimulusEar returns the default OutputType value.
    /// </summary>
    public static readonly StimulusEar None = new StimulusEar("None", Resources.None);
    
    public static readonly CircularList<StimulusEar> AllValues = new CircularList<StimulusEar> { Ipsi, Contra, None };

    #region IXmlSerializable Members

    public XmlSchema GetSchema()
    {
      return null;
    }

    public void ReadXml(XmlReader reader)
    {
      StimulusEar value = Get(reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsString() : reader.ReadContentAsString());
      key = value.Key;
      label = value.label;
      outputType = value.outputType;
    }

    public void WriteXml(XmlWriter writer)
    {
      writer.WriteValue(Key);
    }

    #endregion

    public override bool Equals(object obj)
    {
      var other = obj as StimulusEar;
      
      if (other == null)
      {
        return false;
      }

      // Unlike Get, this compare is case-sensitive; instances made through Get or ReadXml carry
      // the canonical key.
      return key == other.Key;
    }

    public override string ToString()
    {
      return label;
    }
  }
}
