/*
 * Represents a probe tone as an integer frequency plus a unit string, with three predefined values
 * and several CircularList subsets for different tests. Lookups go by the combined key, such as
 * "226Hz", or by the number. GetOrCreateProbeFrequency also makes a new instance for an unlisted
 * number. XML stores only the number, and ReadXml resolves it through GetOrCreateProbeFrequency.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ixtador.Spirit.DataStructures
{
    public class ProbeFrequency : IXmlSerializable
    {
        public static readonly ProbeFrequency TwoTwentySix = new ProbeFrequency("Hz", 226);
        public static readonly ProbeFrequency SixSeventyEight = new ProbeFrequency("Hz", 678);
        public static readonly ProbeFrequency OneThousand = new ProbeFrequency("Hz", 1000);

        /// <summary>
        /// NA has frequency 0 and the unit text "Invalid", giving the key "0Invalid"; it is not in
        /// AllValues.
        /// </summary>
        public static readonly ProbeFrequency NA = new ProbeFrequency("Invalid", 0);

        public static readonly CircularList<ProbeFrequency> AllValues = new CircularList<ProbeFrequency>
            { 
                TwoTwentySix,
                SixSeventyEight,
                OneThousand
            };

        public static readonly CircularList<ProbeFrequency> AutosequenceValue = new CircularList<ProbeFrequency>
            { 
                TwoTwentySix,
            };

        public static readonly CircularList<ProbeFrequency> ScreenerValues = new CircularList<ProbeFrequency>
            { 
                TwoTwentySix,
                OneThousand
            };

        /// <summary>
        /// DecayValues holds the same three frequencies as AllValues, but as a separate list whose
        /// cursor moves independently.
        /// </summary>
        public static readonly CircularList<ProbeFrequency> DecayValues = new CircularList<ProbeFrequency>
            { 
                TwoTwentySix,
                SixSeventyEight,
                OneThousand
            };

        public static readonly CircularList<ProbeFrequency> LatencyValues = new CircularList<ProbeFrequency>
            { 
                TwoTwentySix,
            };
        private int frequency;
        /// <summary>
        /// Defaults to "Hz", so parameterless instances share the unit of the predefined ones.
        /// </summary>
        private string units = "Hz";

        public ProbeFrequency() { }

        /// <summary>
        /// The public constructor always uses "Hz", so callers can make unlisted frequencies but
        /// never another unit.
        /// </summary>
        public ProbeFrequency(int frequency) : this("Hz", frequency) { }

        private ProbeFrequency(string units, int frequency)
        {
            this.units = units;
            this.frequency = frequency;
        }

        public string Key
        {
            // Joins frequency and unit with no space, so 226 gives "226Hz", whereas ToString puts
            // a space between them.
            get { return string.Format("{0}{1}", frequency, units); }
        }

        public static implicit operator int(ProbeFrequency f)
        {
            return f.frequency;
        }

        public static ProbeFrequency GetProbeFrequency(ProbeFrequency other)
        {
            return GetProbeFrequency(other.Key);
        }

        /// <summary>
        /// Tries NA's key first, then the predefined keys, then strips "Hz" and parses the rest.
        /// "800Hz" gives a new 800 Hz instance, and text that is not an integer throws
        /// FormatException.
        /// </summary>
        public static ProbeFrequency GetProbeFrequency(string s)
        {
            if (s == NA.Key)
                return NA;

            foreach (var f in AllValues)
                if (f.Key == s)
                    return f;
            return GetOrCreateProbeFrequency(int.Parse(s.Replace("Hz", "")));
        }

        public static ProbeFrequency GetProbeFrequency(int i)
        {
            // Returns null for an unlisted number; SingleOrDefault would throw if two listed
            // entries shared a frequency.
            return AllValues.SingleOrDefault(v => v.frequency == i);
        }

        public static ProbeFrequency GetOrCreateProbeFrequency(int i)
        {
            var result = AllValues.SingleOrDefault(v => v.frequency == i);
            if (result == null)
                result = new ProbeFrequency(i);
            return result;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", frequency, units);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads the number from element content or current content; non-integer text makes the
            // reader throw before any field changes.
            var that = GetOrCreateProbeFrequency(reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsInt() : reader.ReadContentAsInt());
            units = that.units;
            frequency = that.frequency;
        }

        public void WriteXml(XmlWriter writer)
        {
            // Only the number is written, not the unit, so every value read back gets its unit
            // from the lookup.
            writer.WriteValue(frequency);
        }

        public override bool Equals(object obj)
        {
            var that = obj as ProbeFrequency;
            if (that == null)
                return false;
            // Frequencies must be equal and unit texts must match ignoring case.
            return frequency == that.frequency && units.ToUpper() == that.units.ToUpper();
        }
    }
}
