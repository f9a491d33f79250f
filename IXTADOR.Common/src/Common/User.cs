/*
 * Holds one instrument user that is read from XML child elements and written back to them, and
 * checks passwords by hashing. Load reads six children (Name, Password, UniqueID, IsAdmin,
 * DefaultDefaultConfiguration, Version), and Save writes the same six in that order, so a saved
 * user loads back unchanged. The password is kept and saved as given. Only ComparePassword and
 * PasswordSha go through an uppercase hex SHA-256 digest, which is computed anew on every call.
 */
namespace IXTADOR.Common
{
    using System;
    using System.Globalization;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;
    using Ixtador.Spirit.ClinicInformation.Interface;
    using Ixtador.Spirit.XmlTools;

    /// <summary>
    /// An instrument user, stored as child elements of a User element in Instrument.xml.
    /// </summary>
    public class User : IUser
    {
        private int version;
        private string name = string.Empty;
        private string password = string.Empty;
        private Guid uniqueId;
        private string defaultDefaultConfiguration = string.Empty;
        private bool isAdmin;

        /// <summary>
        /// Every element is required; a missing or unparsable one surfaces as a plain Exception
        /// with only the message kept.
        /// </summary>
        public void Load(XmlNode node)
        {
            // A missing child makes SelectSingleNode return null, which then fails on InnerText. A
            // bad Guid, bool or int also fails. Fields assigned before the failing line keep their
            // new values.
            try
            {
                this.name = XmlHelper.SelectSingleNode((XmlElement)node, "Name").InnerText;
                this.password = XmlHelper.SelectSingleNode((XmlElement)node, "Password").InnerText;
                this.uniqueId = new Guid(XmlHelper.SelectSingleNode((XmlElement)node, "UniqueID").InnerText);
                // bool.Parse ignores case, so it reads back the "True" or "False" that
                // bool.ToString writes in Save.
                this.isAdmin = bool.Parse(XmlHelper.SelectSingleNode((XmlElement)node, "IsAdmin").InnerText);
                this.defaultDefaultConfiguration = XmlHelper.SelectSingleNode((XmlElement)node, "DefaultDefaultConfiguration").InnerText;
                this.version = int.Parse(XmlHelper.SelectSingleNode((XmlElement)node, "Version").InnerText, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                // Only the message is passed on, so callers always see the base Exception type,
                // whatever went wrong inside.
                throw new Exception(ex.Message);
            }
        }

        public void Save(XmlElement element)
        {
            XmlHelper.AddElement(element, "Name", this.name);
            XmlHelper.AddElement(element, "Password", this.password);
            XmlHelper.AddElement(element, "UniqueID", this.uniqueId.ToString());
            XmlHelper.AddElement(element, "IsAdmin", this.isAdmin.ToString());
            XmlHelper.AddElement(element, "DefaultDefaultConfiguration", this.defaultDefaultConfiguration);
            // Invariant culture on both sides keeps Version readable whatever the machine's
            // culture is.
            XmlHelper.AddElement(element, "Version", this.version.ToString(CultureInfo.InvariantCulture));
        }

        public int Version
        {
            get { return this.version; }
        }

        public string Name
        {
            get { return this.name; }
        }

        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// Hex SHA-256 of the current password.
        /// </summary>
        public string PasswordSha
        {
            get { return Sha(this.password); }
        }

        public Guid UniqueID
        {
            get { return this.uniqueId; }
        }

        public string DefaultDefaultConfiguration
        {
            get { return this.defaultDefaultConfiguration; }
        }

        public bool IsAdmin
        {
            get { return this.isAdmin; }
        }

        public bool ComparePassword(string password)
        {
            // Both sides are hashed, so null and "" compare equal, because Sha turns null into "".
            // The check is case-sensitive: "secret" does not match "Secret".
            return Sha(password) == this.PasswordSha;
        }

        public void SetPassword(string password)
        {
            // Has the same effect as the Password setter. The next ComparePassword uses the new
            // value at once, since nothing is cached.
            this.password = password;
        }

        private static string Sha(string text)
        {
            // Null becomes empty before UTF-8 encoding. Convert.ToHexString gives 64 uppercase hex
            // characters for the 32-byte digest.
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }
    }
}
