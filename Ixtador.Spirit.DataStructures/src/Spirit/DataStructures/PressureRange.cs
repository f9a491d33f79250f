/*
 * Defines Normal and Wide pressure ranges as static instances with a key, a label and low and high
 * bounds: Normal -400 to 200, Wide -600 to 400. InRange checks a value against the bounds at
 * one-decimal resolution. XML holds only the key, and ReadXml copies the rest from the matching
 * static instance.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Resources = Ixtador.Spirit.DataStructures.Properties.Resources;

namespace Ixtador.Spirit.DataStructures
{
    public class PressureRange : IXmlSerializable
    {
        public static readonly PressureRange Normal = new PressureRange("Normal", Resources.Normal, -400.0, 200);
        public static readonly PressureRange Wide = new PressureRange("Wide", Resources.Wide, -600, 400);

        public static readonly CircularList<PressureRange> AllValues = new CircularList<PressureRange>
            { 
                Normal,
                Wide
            };

        private string key;
        private string label;
        private double low;
        private double high;

        public PressureRange() { }

        private PressureRange(string key, string label, double low, double high)
        {
            this.key = key;
            this.label = label;
            this.low = low;
            this.high = high;
        }

        public string Key { get { return key; } }

        public double High
        {
            get { return high; }
        }

        public double Low
        {
            get { return low; }
        }

        public bool InRange(double pressure)
        {
            // The value and both bounds are scaled by 10 and rounded, so the comparison happens in
            // tenths. With high 200, a value of 200.04 becomes 2000 and is in range, while 200.06
            // becomes 2001 and is not.
            double rPressure = Math.Round(pressure * 10, 0);
            return rPressure >= Math.Round(low * 10, 0) && rPressure <= Math.Round(high *10, 0);
        }

        public double GetStopPressure(TestDirection direction)
        {
            // TestDirection.Left gives the low bound; every other direction gives the high bound.
            if (direction == TestDirection.Left)
                return low;
            return high;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var e = reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsString() : reader.ReadContentAsString();
            var that = Get(e);
            key = that.key;
            label = that.label;
            low = that.low;
            high = that.high;
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue(key);
        }

        public override bool Equals(object obj)
        {
            var that = obj as PressureRange;
            if (that == null)
                return false;
            // Equality is by key alone, the same field that Get and WriteXml use.
            return key == that.key;
        }

        public override string ToString()
        {
            return label;
        }

        public static PressureRange Get(PressureRange other)
        {
            return Get(other.key);
        }

        /// <summary>
        /// Only Wide's key maps to Wide; any other string, including null, returns Normal.
        /// </summary>
        public static PressureRange Get(string pressureRange)
        {
            if (pressureRange == Wide.key)
                return Wide;
            return Normal;
        }
    }

}
