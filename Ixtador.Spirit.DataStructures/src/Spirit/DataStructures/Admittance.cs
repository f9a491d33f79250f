/*
 * Defines four admittance components, Y, B, G and combined B/G, as static instances with a label
 * and a unit, grouped into CircularLists for selection. The label is what XML stores. Get maps a
 * label back to a static instance, and ReadXml copies that instance's fields. Any unrecognized
 * label resolves to B/G.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Resources = Ixtador.Spirit.DataStructures.Properties.Resources;

namespace Ixtador.Spirit.DataStructures
{
    public class Admittance : IXmlSerializable
    {
        /// <summary>
        /// Y is measured in cubic centimeters, while B, G and B/G use mmho.
        /// </summary>
        public static readonly Admittance Y = new Admittance("Y", Units.CubicCentimeter);
        public static readonly Admittance B = new Admittance("B", Units.Mmho);
        public static readonly Admittance G = new Admittance("G", Units.Mmho);
        public static readonly Admittance BG = new Admittance("B/G", Units.Mmho);

        /// <summary>
        /// IndividualComponents leaves out the combined B/G entry; AutosequenceValue offers only Y.
        /// </summary>
        public static readonly CircularList<Admittance> IndividualComponents = new CircularList<Admittance>
            {
                Y,
                B,
                G
            };

        public static readonly CircularList<Admittance> AllValues = new CircularList<Admittance>
            {
                Y,
                B,
                G,
                BG
            };
        public static readonly CircularList<Admittance> AutosequenceValue = new CircularList<Admittance>
            { 
                Y,
            };

        private string label;
        private Units units;

        public Admittance() { }

        private Admittance(string label, Units u)
        {
            this.label = label;
            units = u;
            // Strips the slash, so B/G gets the TransformedLabel "BG"; the other labels pass
            // through unchanged.
            this.TransformedLabel = label.Contains("/") ? label.Replace("/", string.Empty) : label;
        }

        public string TransformedLabel { get; private set; }

        public Units Units { get { return units; } }

        public override string ToString()
        {
            return label;
        }

        /// <summary>
        /// The shared B/G instance expands to the labels of its two parts, ["B", "G"]; every other
        /// case returns a single-element array with its own label.
        /// </summary>
        public string[] AsStrings()
        {
            if (ReferenceEquals(this, BG))
                return new[] { B.ToString(), G.ToString() };
            return new[] { ToString() };
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var e = reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsString() : reader.ReadContentAsString();
            var that = Get(e);
            label = that.label;
            units = that.units;
            TransformedLabel = that.TransformedLabel;
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue(ToString());
        }

        public override bool Equals(object obj)
        {
            var that = obj as Admittance;
            if (that == null)
                return false;
            // Labels are compared exactly and units by their upper-cased names, so two separate
            // objects with the same label and unit are equal.
            return label.Equals(that.label) && this.units.ToString().ToUpper().Equals(that.Units.ToString().ToUpper());
        }

        public static Admittance Get(Admittance admittance)
        {
            return Get(admittance.ToString());
        }

        /// <summary>
        /// Checks Y, B and G in turn; any other string, including empty or misspelled text, returns
        /// BG rather than failing.
        /// </summary>
        public static Admittance Get(string admittance)
        {
            if (admittance == Y.ToString())
                return Y;
            if (admittance == B.ToString())
                return B;
            if (admittance == G.ToString())
                return G;
            return BG;
        }
    }
}
