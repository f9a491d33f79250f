/*
 * Defines Infant and Adult as static instances, each with a fixed key and a localized label. XML
 * carries only the key. ReadXml resolves the key through Get and copies the key and label. Equals
 * compares keys, so a deserialized copy matches its static counterpart.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Resources = Ixtador.Spirit.DataStructures.Properties.Resources;

namespace Ixtador.Spirit.DataStructures
{
    public class ClientAge : IXmlSerializable
    {
        public static readonly ClientAge Infant = new ClientAge("Infant", Resources.ClientAgeInfant);
        public static readonly ClientAge Adult = new ClientAge("Adult", Resources.ClientAgeAdult);

        public static readonly CircularList<ClientAge> AllValues = new CircularList<ClientAge>
            { 
                Infant,
                Adult
            };

        private string key;
        private string label;

        /// <summary>
        /// Leaves key and label null so XmlSerializer can construct the object before ReadXml fills
        /// it.
        /// </summary>
        public ClientAge() { }

        private ClientAge(string key, string label)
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
            var e = reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsString() : reader.ReadContentAsString();
            var that = Get(e);
            key = that.key;
            label = that.label;
        }

        public void WriteXml(XmlWriter writer)
        {
            // The key, not the localized label, is written, so stored data does not depend on the
            // UI language.
            writer.WriteValue(key);
        }

        public override bool Equals(object obj)
        {
            var that = obj as ClientAge;
            if (that == null)
                return false;
            return key.Equals(that.key);
        }

        public static ClientAge Get(ClientAge clientAge)
        {
            return Get(clientAge.key);
        }

        /// <summary>
        /// Only the Infant key maps to Infant; any other value, including null or unknown text,
        /// yields Adult.
        /// </summary>
        public static ClientAge Get(string key)
        {
            if (key == Infant.key)
                return Infant;
            return Adult;
        }
    }
}
