namespace Ixtador.Spirit.XmlTools
{
    using System;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// Small helpers over System.Xml that the settings and data-structure classes share.
    /// </summary>
    public static class XmlHelper
    {
        public static XmlElement AddElement(XmlElement parent, string name)
        {
            XmlElement child = parent.OwnerDocument.CreateElement(name);
            parent.AppendChild(child);
            return child;
        }

        public static XmlElement AddElement(XmlElement parent, string name, string text)
        {
            XmlElement child = AddElement(parent, name);
            child.InnerText = text;
            return child;
        }

        /// <summary>
        /// Returns null when nothing matches or the match is not an element.
        /// </summary>
        public static XmlElement SelectSingleNode(XmlElement element, string xpath)
        {
            return element.SelectSingleNode(xpath) as XmlElement;
        }

        public static XmlNodeList SelectNodes(XmlElement element, string xpath)
        {
            return element.SelectNodes(xpath);
        }

        public static void WriteAttribute(XmlElement element, string name, string value)
        {
            element.SetAttribute(name, value);
        }

        /// <summary>
        /// Converts with the invariant culture; an absent attribute gives the default value.
        /// </summary>
        public static T GetAttribute<T>(XmlElement element, string name, T defaultValue)
        {
            if (!element.HasAttribute(name))
            {
                return defaultValue;
            }

            return (T)Convert.ChangeType(element.GetAttribute(name), typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// File and parse errors reach the caller.
        /// </summary>
        public static XmlDocument Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc;
        }

        public static XmlDocument CreateDocument(string rootName)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(rootName));
            return doc;
        }
    }
}
