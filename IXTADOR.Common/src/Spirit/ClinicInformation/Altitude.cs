using System.Xml;
using Ixtador.Spirit.XmlTools;

namespace Ixtador.Spirit.ClinicInformation
{
    /// <summary>
    /// The altitude the clinic works at, with its unit.
    /// </summary>
    public class Altitude
    {
        public double Value { get; set; }

        public AltitudeUnitType Unit { get; set; }

        /// <summary>
        /// Writes Value in the invariant culture and Unit by name into the given element.
        /// </summary>
        public void ToXmlElement(XmlElement element)
        {
            XmlHelper.AddElement(element, "Value", XmlConvert.ToString(this.Value));
            XmlHelper.AddElement(element, "Unit", this.Unit.ToString());
        }

        /// <summary>
        /// Both children are required; a missing or unparsable one throws.
        /// </summary>
        public void FromXmlElement(XmlElement element)
        {
            this.Value = XmlConvert.ToDouble(XmlHelper.SelectSingleNode(element, "Value").InnerText);
            this.Unit = (AltitudeUnitType)System.Enum.Parse(typeof(AltitudeUnitType), XmlHelper.SelectSingleNode(element, "Unit").InnerText, false);
        }
    }
}
