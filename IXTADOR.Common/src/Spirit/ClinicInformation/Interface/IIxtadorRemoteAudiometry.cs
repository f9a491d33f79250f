using System;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    /// <summary>
    /// This is the interface to be used by Spirit to access the Remote Hearing Testing XML interface.
    /// </summary>
    public interface IIxtadorRemoteAudiometry
    {
        /// <summary>
        /// Get the command XSD for the Command XML
        /// </summary>
        /// <returns>The Command XSD as an XML string value.</returns>
        string GetCommandSchema();

        /// <summary>
        /// Get the Data XSD for the Meas XML Document.
        /// </summary>
        string GetDataSchema();

        /// <summary>
        /// Gets the Calibration Level of a CD sound file from an instrument. Using IXTADOR524.cd to illustrate.
        /// If the file exist the level will be the measured Rms of IXTADOR Program Signal, if the file is not found the Reference
        /// level is returned.
        /// </summary>
        /// <param name="cdName">The CD WAV file name to get the calibration level for.</param>
        /// <returns>The CD file cal value as Volts. Cd file not found then the reference value is returned.</returns>
        double GetCdCalibrationLevel(string cdName);

        /// <summary>
        /// Log a message to the IXTADOR Event Log.
        /// </summary>
        void WriteLog(string msg);

        /// <summary>
        /// Clears all session data to get ready for a new session.
        /// </summary>
        int ClearSession();


        /// <summary>
        /// Checks if a specific feature is available for use.
        /// </summary>
        bool CheckFeatureLicense(string featureStr);




        /// <summary>
        /// Updates the instrument with data from the remote testing device and initiates testing.
        /// </summary>
        int UpdateRemoteAudData(string xml);

        /// <summary>
        /// This is a read-only Guid, the same type as ISession.Guid. The other members pass XML
        /// strings and int results, not ISession objects.
        /// </summary>
        Guid SessionID { get; }

        /// <summary>
        /// Updates the data display on the instrument display.
        /// </summary>
        int UpdateDeviceDisplay(string xml);

        /// <summary>
        /// Updates the session data on the instrument from the given XML.
        /// </summary>
        int UpdateSessionData(string xml);


        /// <summary>
        /// Gets the Session Data from the instrument.
        /// </summary>
        /// <param name="dataType">0 = All, Sound field, sound on then off, Phone, Phone-on then off, Bone Phone, Bone-phone on then off, 1 = Speech, 2 = TPA, 3 = DPOAE, 4 = MiniTymps</param>
        string GetSessionData(int dataType);



    }
}
