using System;
using System.Xml;
using IXTADOR.Common;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    /// <summary>
    /// IsCurrentSession, IsRemoteSession and the related device, patient, protocol and examiner
    /// objects can all be set through this interface by any holder of an ISession.
    /// </summary>
    public interface ISession
    {
        /// <summary>
        /// Unique identifier of the session.
        /// </summary>
        Guid Guid { get; }
        /// <summary>
        /// The instrument can be read but not changed through this interface.
        /// </summary>
        InstrumentId Instrument { get; }

        /// <summary>
        /// Gets or sets the automated aud data.
        /// </summary>
        /// <value> XmlElement </value>
        /// <remarks>
        /// Gets or sets AutomatedAudData
        /// </remarks>
        XmlElement AutomatedAudData { get; set; }

        string Name { get; }

        /// <summary>
        /// Gets or sets the module version name.
        /// </summary>
        /// <value> The module name </value>
        /// <remarks>
        /// Gets or sets ModuleVersion
        /// </remarks>
        string ModuleVersion { get; set; }

        /// <summary>
        /// Gets or sets the name of module.
        /// </summary>
        /// <value> Name of the module. </value>
        /// <remarks>
        /// Gets or sets ModuleName
        /// </remarks>
        string ModuleName { get; set; }

        /// <summary>
        /// Gets or sets the firmware version.
        /// </summary>
        /// <value> The firmware version. </value>
        /// <remarks>
        /// Gets or sets FirmwareVersion
        /// </remarks>
        string FirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the reliability.
        /// </summary>
        /// <value> Reliability </value>
        /// <remarks>
        /// Gets or sets Reliability
        /// </remarks>
        string Reliability { get; set; }

        /// <summary>
        /// Gets or sets the report.
        /// </summary>
        /// <value> The report </value>
        /// <remarks>
        /// Gets or sets Report
        /// </remarks>
        string Report { get; set; }

        /// <summary>
        /// Gets the create date.
        /// </summary>
        /// <value> The create date. </value>
        /// <remarks>
        /// Gets CreateDate
        /// </remarks>
        DateTime CreateDate { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is current session.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is current session; otherwise, <c>false</c>.
        /// </value>
        bool IsCurrentSession { get; set; }

        bool HasData { get; }

        /// <summary>
        /// Is this session on SPIRIT or a remote device?
        /// </summary>
        bool IsRemoteSession { get; set; }

        IDeviceInfo DeviceInfo { get; set; }

        IPatient Patient { get; set; }

        IProtocol Protocol { get; set; }

        IUser Examiner { get; set; }

        /// <summary>
        /// Only Patient, Examiner, Reliability and Report have change events. Changes to the other
        /// settable properties raise nothing in this interface.
        /// </summary>
        event Action<IPatient> PatientChanged;
        event Action<IUser> ExaminerChanged;
        event Action<string> ReliabilityChanged;
        event Action<string> ReportChanged;

        void ClearAllData();

        /// <summary>
        /// Sends the session as an XML file to the database and
        /// archives it
        /// </summary>
        /// <returns>True if successful</returns>
        bool ArchiveSession(string path);

        /// <summary>
        /// There are two targets: an existing element, or a whole document. includeTestData
        /// controls whether test data is written.
        /// </summary>
        void Save(XmlElement sessionelement, bool includeTestData);
        void Save(XmlDocument xmlDoc, bool includeTestData);
        /// <summary>
        /// Unlike Save, Load has no XmlDocument overload. It takes only a session element.
        /// </summary>
        void Load(XmlElement sessionelement, bool includeTestData);

        /// <summary>
        /// The session as XML text, as opposed to the XmlElement and XmlDocument targets of Save.
        /// </summary>
        string SessionAsXml { get; }
    }
}
