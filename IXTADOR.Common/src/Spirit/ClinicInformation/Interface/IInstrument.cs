using System.Collections.Generic;
using System.Xml;
using IXTADOR.Common;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IInstrument
    {
        bool RequireLoginID { get; set; }
        bool RequirePassword { get; set; }

        void SetPrinterProtocol(PrinterProtocol newProtocol);

        /// <summary>
        /// Gets or sets a value indicating whether [time format24].
        /// </summary>
        /// <value><c>true</c> if [time format24]; otherwise, <c>false</c>.</value>
        bool TimeFormat24 { get; set; }

        /// <summary>
        /// Gets or sets the default contralateral ear side.
        /// </summary>
        /// <value>The contralateral ear side.</value>
        ContralateralEarSide DefaultContralateralEarSide { get; set; }

        /// <summary>
        /// Gets or sets the next calibration date warning.
        /// </summary>
        /// <value>The next calibration date warning.</value>
        int NextCalibrationDateWarning { get; set; }

        /// <summary>
        /// Gets or sets the date format.
        /// </summary>
        /// <value>The date format.</value>
        DateFormat DateFormat { get; set; }

        IClinic Clinic { get; set; }
        /// <summary>
        /// These are the instrument print settings. IPrintInformation.LogoPath is a separate member
        /// from IClinic.LogoPath.
        /// </summary>
        IPrintInformation PrinterInformation { get; set; }

        /// <summary>
        /// The whole list can be replaced, and the IList can also be changed in place.
        /// </summary>
        IList<IUser> UserList { get; set; }

        XmlDocument GetSettingsAsXML();
        /// <summary>
        /// There is no setter here. It changes only through SetSerialNumber, which reports by its
        /// bool result whether the number was accepted.
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// Symbol Set strings and characters for formatting user playback on the instrument display.
        /// </summary>
        string SymbolSet { get; set; }

        /// <summary>
        /// Sets the serial number given that the SN follows a specific convention and that the given access code is correct.
        /// </summary>
        bool SetSerialNumber(string serialNumber, string accessCode);

        /// <summary>
        /// DeleteSoundFileFolders returns void, so its outcome arrives only through this event.
        /// Subscribe before calling it.
        /// </summary>
        event DeleteSoundFileFoldersDelegate SoundFileFoldersDeleted;

        /// <summary>
        /// Deletes all of the files from the speech sound folders. Signals SoundFileFoldersDeleted event when done.
        /// </summary>
        void DeleteSoundFileFolders(string[] paths);

        /// <summary>
        /// Save Instrument.xml file when data has been changed from the SPIRIT instance but not been saved.
        /// </summary>
        bool SaveInstrumentXml();

    }
}
