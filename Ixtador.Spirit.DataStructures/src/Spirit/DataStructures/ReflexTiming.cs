/*
 * Defines Auto and Manual reflex timing as static instances with a fixed key and a localized
 * label, and only Auto is in the autosequence list. XML stores the key. ReadXml resolves the key
 * through Get and copies the key and label. Equals compares keys, so copies read from XML match
 * the static instances.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Resources = Ixtador.Spirit.DataStructures.Properties.Resources;

namespace Ixtador.Spirit.DataStructures
{
    public class ReflexTiming : IXmlSerializable
    {
        public static readonly ReflexTiming Auto = new ReflexTiming("Auto", Resources.Auto);
        public static readonly ReflexTiming Manual = new ReflexTiming("Manual", Resources.Manual);

        public static readonly CircularList<ReflexTiming> AllValues = new CircularList<ReflexTiming>
            { 
                Auto,
                Manual
            };

        public static readonly CircularList<ReflexTiming> AutosequenceValues = new CircularList<ReflexTiming>
            { 
                Auto
            };

        private string key;
        private string label;

        /// <summary>
        /// Leaves key and label null so XmlSerializer can create the object before ReadXml fills
        /// it.
        /// </summary>
        public ReflexTiming() { }

        private ReflexTiming(string key, string label)
        {
            this.key = key;
            this.label = label;
        }

        public string Key { get { return key; } }

        public override string ToString()
        {
            return label;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads element content, or the current content such as an attribute value; an unknown
            // key throws from Get before any field changes.
            var e = reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsString() : reader.ReadContentAsString();
            var that = Get(e);
            key = that.key;
            label = that.label;
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue(key);
        }

        public static ReflexTiming Get(ReflexTiming other)
        {
            return Get(other.key);
        }

        /// <summary>
        /// Searches AllValues by key and throws for anything unlisted, rather than falling back to
        /// a default as ClientAge and PressureRange do.
        /// </summary>
        public static ReflexTiming Get(string key)
        {
            foreach (var f in AllValues)
                if (f.key == key)
                    return f;
            throw new Exception("Invalid ReflexTiming: " + key);
        }

        public override bool Equals(object obj)
        {
            var that = obj as ReflexTiming;
            if (that == null)
                return false;
            return key == that.key;
        }

    }
}
