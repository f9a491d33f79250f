/*
 * Holds one patient's name, id, gender and birth date, written to and read from an XML element by
 * Save and Load, together with the patient's session data. Sessions come from three places: XML
 * strings added by callers, a transfer file on disk, or a subscriber to CurrentSessionAsXMLEvent
 * that supplies the live session. Reading CurrentXmlSession chooses between the last two and
 * raises an event so the owner can clean up. ClearSession only raises an event. Load marks the
 * patient ReadOnly once every field has been read.
 */
namespace IXTADOR.Common
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;
    using Ixtador.Spirit.ClinicInformation.Interface;
    using Ixtador.Spirit.XmlTools;

    public class Patient : IPatient
    {
        private string lastName = string.Empty;
        private string firstName = string.Empty;
        private string id = string.Empty;
        private Guid guid;
        private Gender gender;
        private DateTime dob;
        /// <summary>
        /// Stores every string AddXMLSession receives, duplicates included; XmlSessions exposes
        /// this same list rather than a copy, so later additions show through.
        /// </summary>
        private readonly List<string> xmlSessions = new List<string>();
        public event CurrentSessionAsXML CurrentSessionAsXMLEvent;
        public event ClearSession ClearCurrentSession;
        public event Action<string> ClearCurrentTransferSessionFile;

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            // True when any one of first name, last name or id is non-empty, or when a birth date
            // is set; a default DateTime has zero ticks and counts as unset. HasData is stricter
            // and needs all three strings.
            get { return (!string.IsNullOrEmpty(this.lastName) || !string.IsNullOrEmpty(this.firstName) || !string.IsNullOrEmpty(this.id) || this.DateOfBirth.Ticks != 0); }
        }

        public Patient()
        {
            this.guid = Guid.NewGuid();
            this.ReadOnly = false;
        }

        public void AddXMLSession(string session)
        {
            xmlSessions.Add(session);
        }

        public void ClearAllSessions()
        {
            xmlSessions.Clear();
        }

        public string CurrentTransferSessionFile { get; set; }
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Without a Guid element the patient gets a fresh id and the method returns at once, with
        /// the other fields untouched and ReadOnly unchanged. A later failure, such as a missing
        /// element, a malformed guid, an unknown gender name or a bad date, also just assigns a
        /// fresh guid. Fields already read keep their values, and no exception escapes.
        /// </summary>
        public void Load(XmlNode node)
        {
            try
            {
                XmlElement element = XmlHelper.SelectSingleNode((XmlElement)node, "Guid");

                if (element == null)
                {
                    this.guid = Guid.NewGuid();
                    return;
                }

                this.guid = new Guid(element.InnerText);
                this.firstName = XmlHelper.SelectSingleNode((XmlElement)node, "FirstName").InnerText;
                this.lastName = XmlHelper.SelectSingleNode((XmlElement)node, "LastName").InnerText;
                this.id = XmlHelper.SelectSingleNode((XmlElement)node, "Id").InnerText;

                if (XmlHelper.SelectSingleNode((XmlElement)node, "Gender").InnerText.Length > 0)
                {
                    // Parsing is case-sensitive, which matches the exact member names Save writes
                    // through ToString; empty text leaves the gender as it was.
                    this.gender = (Gender)Enum.Parse(typeof(Gender), XmlHelper.SelectSingleNode((XmlElement)node, "Gender").InnerText, false);
                }

                string date = XmlHelper.SelectSingleNode((XmlElement)node, "DateOfBirth").InnerText;
                if (date.Length > 0)
                {
                    // Accepts both the dashed form Save writes and a compact eight-digit form; an
                    // empty element leaves the date at its default.
                    if (date.Contains("-"))
                    {
                        this.DateOfBirth = DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        this.DateOfBirth = DateTime.ParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture);
                    }
                }

                this.ReadOnly = true;
            }
            catch (Exception)
            {
                this.guid = Guid.NewGuid();
            }
        }
        private const int nameLimit = 30;
        /// <summary>
        /// Fits the name into about 30 characters for display. A last name of 27 or more characters
        /// is cut. With no first name, it is shown whole up to 29 characters, or otherwise as its
        /// first 30 characters plus "...". With a first name, it is shown as the initial, a dot and
        /// the first 27 characters plus "...". If the two names together reach 30 characters, the
        /// first name is shortened to 30 minus the last name's length minus 3. For example, a
        /// 10-character first name and a 25-character last name give 2 letters, ". ", the full last
        /// name and "...". Both names must be non-null, because their Length is read first.
        /// </summary>
        public override string ToString()
        {
            int firstL = this.firstName.Length;
            int lastL = this.lastName.Length;
            String name = "";
            if (lastL >= nameLimit - 3)
            {
                name = ((string.IsNullOrEmpty(this.firstName)) ? (lastL >= nameLimit ? string.Format("{0}...", this.lastName.Substring(0, nameLimit)) : this.lastName) : string.Format("{0}. {1}...", firstName.Substring(0, 1), lastName.Substring(0, nameLimit - 3)));
            }
            else if (firstL + lastL >= nameLimit)
            {
                name = string.Format("{0}. {1}...", this.firstName.Substring(0, nameLimit - lastL - 3), this.lastName);
            }
            else if (string.IsNullOrEmpty(this.firstName) && string.IsNullOrEmpty(this.lastName) && !string.IsNullOrEmpty(this.id))
            {
                // With no names, the id stands in, cut to its first 30 characters plus "..." when
                // longer than 30.
                name = this.id.Length > nameLimit ? string.Format("{0}...", this.id.Substring(0, nameLimit)) : this.id;
            }
            else if (string.IsNullOrEmpty(this.firstName) && string.IsNullOrEmpty(this.lastName) && string.IsNullOrEmpty(this.id))
            {
                if (this.DateOfBirth.Ticks != 0)
                {
                    name = this.DateOfBirth.ToShortDateString();
                }
                else
                {
                    // Reached only when names, id and birth date are all empty, giving a string of
                    // a single space.
                    name = string.Format("{0} {1}", this.firstName, this.lastName);
                }
            }
            else
            {
                // When one name is empty the result keeps a leading or trailing space.
                name = string.Format("{0} {1}", this.firstName, this.lastName);
            }
            return name;
        }

        public string FirstName
        {
            get
            {
                return this.firstName;
            }
            set { this.firstName = value; }
        }

        public string LastName
        {
            get { return this.lastName; }
            set { this.lastName = value; }
        }

        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        public Gender Gender
        {
            get { return this.gender; }
            set { this.gender = value; }
        }

        public DateTime DateOfBirth
        {
            get { return this.dob; }
            set { this.dob = value; }
        }

        public Guid UniqueId
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

        public bool HasData
        {
            get
            {
                // Needs the id, the first name and the last name all to be non-empty, unlike
                // IsValid, which accepts any one of them.
                if (!string.IsNullOrEmpty(this.Id) && !string.IsNullOrEmpty(this.firstName) && !string.IsNullOrEmpty(this.lastName))
                    return true;
                else
                    return false;
            }
        }

        public void Save(XmlElement element)
        {
            try
            {
                XmlElement attribute = XmlHelper.AddElement(element, "Guid");
                attribute.InnerText = this.guid.ToString();

                attribute = XmlHelper.AddElement(element, "FirstName");
                attribute.InnerText = this.firstName;

                attribute = XmlHelper.AddElement(element, "LastName");
                attribute.InnerText = this.lastName;

                attribute = XmlHelper.AddElement(element, "Id");
                attribute.InnerText = this.id;

                attribute = XmlHelper.AddElement(element, "Gender");
                attribute.InnerText = this.gender.ToString();

                attribute = XmlHelper.AddElement(element, "DateOfBirth");
                // A patient with no birth date writes the default date here, which Load parses
                // back to zero ticks, so IsValid still treats it as unset.
                attribute.InnerText = this.dob.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public IEnumerable<string> XmlSessions
        {
            get { return xmlSessions; }
        }

        /// <summary>
        /// Without a transfer file, the value comes from the CurrentSessionAsXMLEvent subscriber,
        /// or is empty when there is none. With a file, the whole document is loaded, its text
        /// kept, its nodes stripped and ClearCurrentTransferSessionFile raised with the path. The
        /// getter never resets CurrentTransferSessionFile itself, so each read loads that file
        /// again unless a handler changes it.
        /// </summary>
        public string CurrentXmlSession
        {
            get
            {
                string res = string.Empty;
                if (string.IsNullOrEmpty(this.CurrentTransferSessionFile))
                {
                    if (CurrentSessionAsXMLEvent != null)
                    {
                        res = this.CurrentSessionAsXMLEvent();
                    }
                }
                else
                {
                    XmlDocument sessionDocument = XmlHelper.Load(this.CurrentTransferSessionFile);
                    res = sessionDocument.OuterXml;
                    this.DeleteXmlNode(sessionDocument); // Faster clean-up when dealing with a very big file
                    if (ClearCurrentTransferSessionFile != null)
                    {
                        ClearCurrentTransferSessionFile(this.CurrentTransferSessionFile);
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Empties the tree from the bottom up, clearing children before their parent's RemoveAll
        /// drops the node's own children and attributes.
        /// </summary>
        private void DeleteXmlNode(XmlNode node)
        {
            foreach (XmlNode child in node)
            {
                this.DeleteXmlNode(child);
            }

            node.RemoveAll();
        }

        public void ClearSession()
        {
            if (this.ClearCurrentSession != null)
            {
                // Only signals the owner with DataOnly; this patient's fields and session list are
                // not touched.
                this.ClearCurrentSession(SessionChangedState.DataOnly);
            }
        }
    }
}
