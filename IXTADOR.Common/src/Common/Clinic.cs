/*
 * Holds a clinic's contact details, logo path, last used folder, altitude and default ear side,
 * and moves them to and from XML. Load and LoadSettings read the same child elements, one from a
 * given node and the other from a document's root. Both then pass that node to ParseAltitude and
 * ParseEarSide for the two optional parts. Save writes these fields into a caller's element, while
 * the private Save builds a standalone document rooted at "Clinic" that also holds LastUsedFolder.
 * Company number, country, email and unique id have no matching element in either direction, so
 * they live only in memory.
 */
namespace IXTADOR.Common
{
    using System;
    using System.IO;
    using System.Xml;
    using Ixtador.Spirit.ClinicInformation;
    using Ixtador.Spirit.ClinicInformation.Interface;
    using Ixtador.Spirit.XmlTools;

    public class Clinic : IClinic
    {
        private string name;
        private string address1;
        private string telephone;
        private string companyNumber;
        private int countryId;
        private string email;
        private string uniqueId;
        private string webSite;
        private string logopath;
        /// <summary>
        /// Starts as the user's personal (Documents) folder, set in the constructor, and is
        /// replaced only when a LastUsedFolder element is present during loading.
        /// </summary>
        private string lastUsedFolder;
        /// <summary>
        /// Stays null until an Altitude element is parsed or a value is assigned; both Save methods
        /// then skip the Altitude element, so a null altitude round-trips as absent.
        /// </summary>
        private Altitude usageAltitude;
        public Altitude UsageAltitude
        {
            get { return this.usageAltitude; }
            set { this.usageAltitude = value; }
        }

        /// <summary>
        /// Left is kept when the XML has no DefaultEarSide element, and an empty DefaultEarSide
        /// element also maps back to Left in ParseEarSide.
        /// </summary>
        private EarSide defaultEarSide = EarSide.Left;
        public EarSide DefaultEarSide
        {
            get { return this.defaultEarSide; }
            set { this.defaultEarSide = value; }
        }

        public Clinic()
        {
            this.lastUsedFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// The five elements Name through LogoPath are read without a null check, unlike
        /// LastUsedFolder, so each must exist. A missing one makes the InnerText access fail, and
        /// the catch rethrows it as a plain Exception carrying only the message. Fields assigned
        /// before the failure keep their new values. LastUsedFolder, Altitude and DefaultEarSide
        /// are optional and leave the current values when absent.
        /// </summary>
        public void Load(XmlNode node)
        {
            try
            {
                this.name = XmlHelper.SelectSingleNode((XmlElement)node, "Name").InnerText;
                this.address1 = XmlHelper.SelectSingleNode((XmlElement)node, "Address").InnerText;
                this.webSite = XmlHelper.SelectSingleNode((XmlElement)node, "WebSite").InnerText;
                this.telephone = XmlHelper.SelectSingleNode((XmlElement)node, "Telephone").InnerText;
                this.logopath = XmlHelper.SelectSingleNode((XmlElement)node, "LogoPath").InnerText;
                if (XmlHelper.SelectSingleNode((XmlElement)node, "LastUsedFolder") != null)
                {
                    this.lastUsedFolder = XmlHelper.SelectSingleNode((XmlElement)node, "LastUsedFolder").InnerText;
                }

                ParseAltitude(node);
                ParseEarSide(node);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Creates a fresh Altitude only when the element exists, so a node without one keeps
        /// whatever altitude was set before the call.
        /// </summary>
        private void ParseAltitude(XmlNode node)
        {
            XmlElement altitude = XmlHelper.SelectSingleNode((XmlElement)node, "Altitude");
            if (altitude != null)
            {
                this.usageAltitude = new Altitude();
                this.usageAltitude.FromXmlElement(altitude);
            }
        }

        private void ParseEarSide(XmlNode node)
        {
	        XmlElement earElement = XmlHelper.SelectSingleNode((XmlElement)node, "DefaultEarSide");
	        if (earElement != null)
	        {
		        string ear = earElement.InnerText;
		        // Blank or whitespace-only text falls back to "left", and the match ignores case,
		        // so "LEFT", "left" and an empty element all give EarSide.Left. Text that names no
		        // EarSide member makes Enum.Parse throw, and Load and LoadSettings rewrap that
		        // error.
		        this.defaultEarSide = (EarSide)Enum.Parse(typeof(EarSide), ear != null && ear.Trim() != "" ? ear : "left", true);				
	        }	        
        }
		
        /// <summary>
        /// Performs the same reads as Load, taken from the document's root element instead of a
        /// passed node, with the same required and optional elements.
        /// </summary>
        private void LoadSettings(XmlDocument xmlDoc)
        {
            XmlElement clinicElement = xmlDoc.DocumentElement;
            try
            {
                this.name = XmlHelper.SelectSingleNode(clinicElement, "Name").InnerText;
                this.address1 = XmlHelper.SelectSingleNode(clinicElement, "Address").InnerText;
                this.webSite = XmlHelper.SelectSingleNode(clinicElement, "WebSite").InnerText;
                this.telephone = XmlHelper.SelectSingleNode(clinicElement, "Telephone").InnerText;
                this.logopath = XmlHelper.SelectSingleNode(clinicElement, "LogoPath").InnerText;
                if (XmlHelper.SelectSingleNode(clinicElement, "LastUsedFolder") != null)
                {
                    this.lastUsedFolder = XmlHelper.SelectSingleNode(clinicElement, "LastUsedFolder").InnerText;
                }

                ParseAltitude(clinicElement);
                ParseEarSide(clinicElement);				
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Joins path and file name with a backslash that is always added, without the
        /// trailing-separator check PatientList's FilePath makes. Every failure, whether a missing
        /// file, bad data or anything else, comes back as a plain Exception holding only the
        /// original message.
        /// </summary>
        private static XmlDocument LoadSettingsFile(string path, string filename)
        {
            XmlDocument xDoc;
            try
            {
                xDoc = XmlHelper.Load(path + "\\" + filename);
            }
            catch (InvalidDataException ide)
            {
                throw new Exception(ide.Message);
            }
            catch (FileNotFoundException fnfe)
            {
                throw new Exception(fnfe.Message);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            return xDoc;
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Address1
        {
            get { return this.address1; }
            set { this.address1 = value; }
        }

        public string Telephone
        {
            get { return this.telephone; }
            set { this.telephone = value; }
        }

        public string CompanyNumber
        {
            get { return this.companyNumber; }
            set { this.companyNumber = value; }
        }

        public int CountryId
        {
            get { return this.countryId; }
            set { this.countryId = value; }
        }

        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }

        public string UniqueId
        {
            get { return this.uniqueId; }
            set { this.uniqueId = value; }
        }
        /// <summary>
        /// Gets or sets the web.
        /// </summary>
        /// <value>The web.</value>
        public string Web
        {
            get { return this.webSite; }
            set { this.webSite = value; }
        }

        public string LogoPath
        {
            get { return this.logopath; }
            set { this.logopath = value; }
        }

        /// <summary>
        /// Appends the fields as children of the given element in a fixed order. Unlike the private
        /// Save it writes no LastUsedFolder, so Load on this output leaves lastUsedFolder
        /// unchanged. The altitude is written last because the element variable is rebound to the
        /// new Altitude child, and any field added after it would land inside that child instead of
        /// beside the others.
        /// </summary>
        public void Save(XmlElement element)
        {
            try
            {
                XmlElement xmlClinic = XmlHelper.AddElement(element, "Name");
                xmlClinic.InnerText = this.name;

                xmlClinic = XmlHelper.AddElement(element, "Address");
                xmlClinic.InnerText = this.address1;

                xmlClinic = XmlHelper.AddElement(element, "WebSite");
                xmlClinic.InnerText = this.webSite;

                xmlClinic = XmlHelper.AddElement(element, "Telephone");
                xmlClinic.InnerText = this.telephone;

                xmlClinic = XmlHelper.AddElement(element, "LogoPath");
                xmlClinic.InnerText = this.logopath;

                xmlClinic = XmlHelper.AddElement(element, "DefaultEarSide");
                xmlClinic.InnerText = this.defaultEarSide.ToString();

                if (this.usageAltitude != null)
                {
                    element = XmlHelper.AddElement(element, "Altitude");
                    this.usageAltitude.ToXmlElement(element);
                }

            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        private XmlDocument GetSettingsAsXML()
        {
            return Save();
        }

        /// <summary>
        /// Builds a new document rooted at "Clinic" with the same elements as Save(XmlElement) plus
        /// LastUsedFolder; this is the layout LoadSettings reads back through DocumentElement.
        /// </summary>
        private XmlDocument Save()
        {
            XmlDocument settingsDoc = XmlHelper.CreateDocument("Clinic");

            XmlElement settings = settingsDoc.DocumentElement;
            XmlElement xmlClinic = XmlHelper.AddElement(settings, "Name");
            xmlClinic.InnerText = this.name;

            xmlClinic = XmlHelper.AddElement(settings, "Address");
            xmlClinic.InnerText = this.address1;

            xmlClinic = XmlHelper.AddElement(settings, "WebSite");
            xmlClinic.InnerText = this.webSite;

            xmlClinic = XmlHelper.AddElement(settings, "Telephone");
            xmlClinic.InnerText = this.telephone;

            xmlClinic = XmlHelper.AddElement(settings, "LogoPath");
            xmlClinic.InnerText = this.logopath;

            xmlClinic = XmlHelper.AddElement(settings, "LastUsedFolder");
            xmlClinic.InnerText = this.lastUsedFolder;

            xmlClinic = XmlHelper.AddElement(settings, "DefaultEarSide");
            xmlClinic.InnerText = this.defaultEarSide.ToString();
            if (this.usageAltitude != null)
            {
                xmlClinic = XmlHelper.AddElement(settings, "Altitude");
                this.usageAltitude.ToXmlElement(xmlClinic);
            }

            return settingsDoc;
        }
    }
}
