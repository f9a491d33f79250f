/*
 * Keeps instrument-wide settings and converts them to and from XML. The settings are login rules,
 * date and time format, default screen and contralateral choices, symbol set, clinic, print
 * settings and users. LoadSettings parses the root element, hands the Clinic, Print and User
 * children to their own Load methods, then reads the serial number from a separate serial.xml.
 * Save(XmlElement) runs the reverse path, and DoSave writes the result to a file. The serial
 * number changes only through SetSerialNumber. Sound-folder deletion runs on a worker thread that
 * reports through SoundFileFoldersDeleted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using System.IO;
using System.Diagnostics;
using NLog;
using Ixtador.Spirit.DataStructures;
using Ixtador.Spirit.XmlTools;
using Interface = Ixtador.Spirit.ClinicInformation.Interface;

namespace IXTADOR.Common
{
    public sealed class Instrument : Interface.IInstrument
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Initialized with an empty delegate so that ChangeMode can raise it without a null check,
        /// even when nobody has subscribed.
        /// </summary>
        public event Action ChangeTestMode = delegate { };
        /// <summary>
        /// SetSerialNumber compares access codes against this: a code is accepted when it contains
        /// this constant anywhere. Copy passes it to carry a serial number across.
        /// </summary>
        private const string Password = "YOUR_ACCESS_CODE";
        /// <summary>
        /// The serial number lives in serial.xml directly under this directory, apart from the
        /// settings file. The string is concatenated with the file name, so it must keep its
        /// trailing backslash.
        /// </summary>
        private const string SerialNrPath = "\\MIA\\User\\";
        /// <summary>
        /// SaveInstrumentXml concatenates this directly with the two file names below, so the
        /// trailing backslash is needed.
        /// </summary>
        private const string InstrumentSettingsPath = "\\MIA\\User\\";
        private const string InstrumentSettingsFilename = "Instrument.xml";
        private const string InstrumentSettingsBackupFilename = "Instrument_Backup.xml";
        private bool requireLogin;
        private bool requirePassword;
        private DateFormat dateFormat;
        private bool isTimeFormat24Hour;
        private DefaultScreens defaultScreen;
        private ContralateralEarSide defaultContralateralEarSide;
        private ContraTransducer defaultContraTransducer;
        private List<Interface.IUser> users;
        private Interface.IPrintInformation print;
        private Interface.IClinic clinic;
        /// <summary>
        /// Held only in memory: Save does not write it and LoadSettings does not read it.
        /// </summary>
        private int nextCalibrationDateWarning;
        private string serialNr = "";
        /// <summary>
        /// Default that stays in place when a loaded document has no SymbolSet element.
        /// </summary>
        private string symbolset = "USA";
        /// <summary>
        /// LoadInstrumentSettingsFromFile resets this to 1.0, and Save sets it to 1.1 before
        /// writing. LoadSettings never reads the FileFormatVersion element back.
        /// </summary>
        private double fileFormatVersion = 1.1;
        /// <summary>
        /// Set only by the file-path constructor. SaveInstrumentXml and Save(string) use their own
        /// paths instead.
        /// </summary>
        private string instrumentSettingsFilePath;

        /// <summary>
        /// Load failures never escape this method. If reading or parsing throws, clinic, users and
        /// print are replaced with fresh defaults and the error is logged, so construction from a
        /// path always completes.
        /// </summary>
        private void LoadInstrumentSettingsFromFile()
        {
            fileFormatVersion = 1.0;
            users = new List<Interface.IUser>();

            // With an empty path it returns early, leaving an empty user list and the version at
            // 1.0.
            if (string.IsNullOrEmpty(this.instrumentSettingsFilePath))
            {
                return;
            }

            try
            {
                XmlDocument doc = LoadSettingsFile(this.instrumentSettingsFilePath);
                LoadSettings(doc);
            }
            catch (Exception ex)
            {
                // Clinic, users and print fall back to defaults. Scalar fields such as
                // requireLogin keep whatever LoadSettings had assigned before it threw.
                clinic = new Clinic();
                users = new List<Interface.IUser>();
                print = new PrintInformation();
                Log.Error("LoadSettingsFile in constructor failed in Instrument class, Error: " + ex.Message);

            }
        }

        /// <summary>
        /// Reads settings from the file at xmlfilepath. A missing or broken file leaves default
        /// settings rather than throwing.
        /// </summary>
        public Instrument(string xmlfilepath)
        {
            this.instrumentSettingsFilePath = xmlfilepath;
            this.LoadInstrumentSettingsFromFile();
        }

        /// <summary>
        /// Unlike the path constructor, this one lets an exception from LoadSettings propagate to
        /// the caller.
        /// </summary>
        public Instrument(XmlDocument xmlDoc)
        {
            users = new List<Interface.IUser>();
            LoadSettings(xmlDoc);
        }

        /// <summary>
        /// Builds a default instrument with an empty clinic, default print settings and no users.
        /// The serial number stays empty because serial.xml is not read here.
        /// </summary>
        public Instrument()
        {
            clinic = new Clinic();
            users = new List<Interface.IUser>();
            print = new PrintInformation();

            Log.Info("Loaded");
        }

        /// <summary>
        /// Copy the specified instrument.
        /// </summary>
        /// <param name="instr">Instrument to copy</param>
        /// <returns>Instr. copy of the instrument</returns>
        public static Instrument Copy(Interface.IInstrument instr)
        {
            // Only users, clinic, print information, symbol set and serial number are carried
            // over. The login, format and default-screen fields keep this constructor's values.
            Instrument inst = new Instrument();
            // The setter copies the entries into the new instance's own list, but the user objects
            // themselves are shared with the source.
            inst.UserList = instr.UserList;
            // Clinic and print settings are assigned as the same objects, so editing them through
            // the copy also changes the source.
            inst.Clinic = instr.Clinic;
            inst.PrinterInformation = instr.PrinterInformation;
            inst.SymbolSet = instr.SymbolSet;
            // Passing Password makes SetSerialNumber accept the value, which also rewrites
            // serial.xml on disk. A failed write is not reported by Copy.
            inst.SetSerialNumber(instr.SerialNumber, Password);
            return inst;
        }

        /// <summary>
        /// Reads the root element's children by name. The four scalar settings read first have no
        /// null check, so a missing or unparsable one ends the whole load. The final catch logs it
        /// and rethrows a plain Exception carrying only the message. Clinic, Print, the three
        /// optional defaults and each User are guarded separately: their failures are logged and
        /// loading continues.
        /// </summary>
        private void LoadSettings(XmlDocument xmlDoc)
        {
            try
            {
                XmlElement instrumentElement = xmlDoc.DocumentElement;
                XmlElement childElement;

                this.requireLogin = bool.Parse(XmlHelper.SelectSingleNode(instrumentElement, "RequireLoginID").InnerText);
                this.requirePassword = bool.Parse(XmlHelper.SelectSingleNode(instrumentElement, "RequirePassword").InnerText);
                // Enum.Parse runs with ignoreCase false, so the text must match a member name
                // exactly as Save writes it with ToString.
                this.dateFormat = (DateFormat)Enum.Parse(typeof(DateFormat), XmlHelper.SelectSingleNode(instrumentElement, "DateFormat").InnerText, false);
                this.isTimeFormat24Hour = bool.Parse(XmlHelper.SelectSingleNode(instrumentElement, "TimeFormat24Hour").InnerText);

                XmlElement clinicElement = XmlHelper.SelectSingleNode(instrumentElement, "Clinic");
                XmlNodeList userElements = XmlHelper.SelectNodes(instrumentElement, "User");
                XmlElement printElement = XmlHelper.SelectSingleNode(instrumentElement, "Print");
                // Assigned only when the element exists. Files without SymbolSet keep the current
                // value, which is "USA" on a new instance.
                if ((childElement = XmlHelper.SelectSingleNode(instrumentElement, "SymbolSet")) != null)
                {
                    this.SymbolSet = childElement.InnerText;
                }

                // A fresh Clinic is always assigned, even when its Load throws part way, so clinic
                // is set after this point.
                Clinic newClinic = new Clinic();
                try
                {
                    newClinic.Load(clinicElement);
                }
                catch (Exception ex)
                {
                    Log.Error("clincinfo.Load in LoadSettings failed in Instrument class, Error: " + ex.Message);
                }
                this.clinic = newClinic;

                // Same pattern as the clinic. A PrintInformation whose Load threw keeps the values
                // read before the failure and its constructor defaults for the rest.
                PrintInformation newPrint = new PrintInformation();
                try
                {
                    newPrint.Load(printElement);
                }
                catch (Exception ex)
                {
                    Log.Error("printinfo.Load in LoadSettings failed in Instrument class, Error: " + ex.Message);
                }
                this.print = newPrint;

                try
                {
                    // The three defaults below are optional. An absent element keeps the current
                    // value, and a bad value is logged without stopping the load.
                    XmlElement defaultScreenElement = XmlHelper.SelectSingleNode(instrumentElement, "DefaultScreen");

                    if (defaultScreenElement != null)
                    {
                        this.defaultScreen = (DefaultScreens)Enum.Parse(typeof(DefaultScreens), defaultScreenElement.InnerText, false);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Parsing DefaultScreen in LoadSettings failed in Instrument class, Error: " + ex.Message);
                }

                try
                {
                    XmlElement defaultContralateralEarSideElement = XmlHelper.SelectSingleNode(instrumentElement, "DefaultContralateralEarSide");

                    if (defaultContralateralEarSideElement != null)
                    {
                        this.defaultContralateralEarSide = (ContralateralEarSide)Enum.Parse(typeof(ContralateralEarSide), defaultContralateralEarSideElement.InnerText, false);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Parsing DefaultContralateralEarSide in LoadSettings failed in Instrument class, Error: " + ex.Message);
                }

                try
                {
                    XmlElement defaultContraTransducerElement = XmlHelper.SelectSingleNode(instrumentElement, "DefaultContraTransducer");

                    if (defaultContraTransducerElement != null)
                    {
                        this.defaultContraTransducer = (ContraTransducer)Enum.Parse(typeof(ContraTransducer), defaultContraTransducerElement.InnerText, false);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Parsing DefaultContraTransducer in LoadSettings failed in Instrument class, Error: " + ex.Message);
                }

                // Users are built into a new list that replaces the old one at the end. A user
                // whose Load throws is skipped, so three User elements with one malformed yield
                // two users. References obtained earlier from UserList keep pointing at the old
                // list.
                List<Interface.IUser> newUserList = new List<Interface.IUser>();
                foreach (XmlNode userNode in userElements)
                {
                    try
                    {
                        User newUser = new User();
                        newUser.Load(userNode);
                        newUserList.Add(newUser);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("user.Load in LoadSettings failed in Instrument class, Error: " + ex.Message);
                    }
                }
                this.users = newUserList;

                // Runs last and independently of xmlDoc, because the serial number always comes
                // from serial.xml. A missing file just leaves the previous value.
                LoadSerialNumber();
            }
            catch (Exception ex)
            {
                Log.Error("LoadSettings failed in Instrument class, Error: " + ex.Message);
                // Only the message survives; the original exception type and stack trace are lost.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Every exception type is rewrapped the same way, so callers see a plain Exception with
        /// the original message.
        /// </summary>
        private XmlDocument LoadSettingsFile(string path)
        {
            try
            {
                return XmlHelper.Load(path);
            }
            catch (InvalidDataException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (FileNotFoundException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Writes the settings to the fixed Instrument.xml under InstrumentSettingsPath. Returns
        /// false without writing if that directory does not exist or if the backup step fails.
        /// </summary>
        public bool SaveInstrumentXml()
        {
            if (!Directory.Exists(InstrumentSettingsPath))
            {
                return false;
            }

            if (File.Exists(InstrumentSettingsPath + InstrumentSettingsFilename))
            {
                try
                {
                    // The old backup is deleted first because File.Copy without the overwrite flag
                    // would fail if the target already existed.
                    if (File.Exists(InstrumentSettingsPath + InstrumentSettingsBackupFilename))
                    {
                        File.Delete(InstrumentSettingsPath + InstrumentSettingsBackupFilename);
                    }
                    File.Copy(InstrumentSettingsPath + InstrumentSettingsFilename, InstrumentSettingsPath + InstrumentSettingsBackupFilename);
                }
                catch (Exception ex)
                {
                    Log.Error("SaveInstrumentXml:  Error making a backup copy of the Instrument.xml file, so aborting the save. Error = " + ex.Message);
                    return false;
                }
            }

            // On a first save there is no existing file, so no backup is made before writing.
            return DoSave(InstrumentSettingsPath + InstrumentSettingsFilename);
        }

        /// <summary>
        /// Writes Instrument.xml into the given directory, creating the directory if needed and
        /// deleting any existing file first. No backup is kept on this path.
        /// </summary>
        public bool Save(string path)
        {
            // Adds a separator only when it is missing: C:\Data and C:\Data\ both give
            // C:\Data\Instrument.xml.
            var filePath = path.EndsWith("\\") ? string.Format("{0}{1}", path, InstrumentSettingsFilename) : string.Format("{0}\\{1}", path, InstrumentSettingsFilename);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            return DoSave(filePath);
        }

        /// <summary>
        /// Always returns true. An exception from doc.Save is not caught here and reaches the
        /// caller of SaveInstrumentXml or Save(string).
        /// </summary>
        private bool DoSave(string filePath)
        {
            var doc = XmlHelper.CreateDocument("Instrument");
            var instrumentElement =
                XmlHelper.SelectSingleNode(doc.DocumentElement, "/Instrument");
            Save(instrumentElement);
            doc.Save(filePath);
            // Clears the in-memory document after it has been written; the file on disk is
            // unaffected.
            doc.RemoveAll();
            return true;
        }

        /// <summary>
        /// Builds the same element tree in memory without touching disk, for GetSettingsAsXML.
        /// </summary>
        private XmlDocument Save()
        {
            XmlDocument doc = XmlHelper.CreateDocument(InstrumentSettingsFilename);
            XmlElement instrumentElement = doc.DocumentElement;
            Save(instrumentElement);
            return doc;
        }

        /// <summary>
        /// Writes each setting as a child element of instrumentElement, storing enum values by
        /// name. Element names must match those LoadSettings looks up. Clinic and print must be
        /// set, because their Save is called unconditionally.
        /// </summary>
        public void Save(XmlElement instrumentElement)
        {
            XmlHelper.AddElement(instrumentElement, "RequireLoginID").InnerText = requireLogin.ToString();
            XmlHelper.AddElement(instrumentElement, "RequirePassword").InnerText = requirePassword.ToString();
            XmlHelper.AddElement(instrumentElement, "DateFormat").InnerText = dateFormat.ToString();
            XmlHelper.AddElement(instrumentElement, "TimeFormat24Hour").InnerText = isTimeFormat24Hour.ToString();
            XmlElement versionElement = XmlHelper.AddElement(instrumentElement, "FileFormatVersion");
            // FileFormatVersion is always written as 1.1. It uses the invariant culture so the
            // text is "1.1" regardless of the machine's decimal separator.
            this.fileFormatVersion = 1.1;
            versionElement.InnerText =
                this.fileFormatVersion.ToString(System.Globalization.CultureInfo.InvariantCulture);

            XmlHelper.AddElement(instrumentElement, "DefaultScreen").InnerText = this.defaultScreen.ToString();
            XmlHelper.AddElement(instrumentElement, "DefaultContralateralEarSide").InnerText = this.defaultContralateralEarSide.ToString();
            XmlHelper.AddElement(instrumentElement, "DefaultContraTransducer").InnerText = this.defaultContraTransducer.ToString();

            // A null symbol set is left out entirely. Loading such a file then keeps the
            // instance's current value.
            if (this.SymbolSet != null)
            {
                XmlHelper.AddElement(instrumentElement, "SymbolSet", this.SymbolSet);
            }

            XmlElement clinicElement = XmlHelper.AddElement(instrumentElement, "Clinic");
            this.clinic.Save(clinicElement);

            XmlElement printElement = XmlHelper.AddElement(instrumentElement, "Print");
            this.print.Save(printElement);

            // Writes one User element per entry, in list order. LoadSettings collects them back
            // with SelectNodes.
            foreach (Interface.IUser user in users)
            {
                XmlElement userElement = XmlHelper.AddElement(instrumentElement, "User");
                user.Save(userElement);
            }
        }

        /// <summary>
        /// Replaces serial.xml under SerialNrPath with a document holding only the SerialNumber
        /// element. Returns false and logs on any I/O error.
        /// </summary>
        private bool SaveSerialNumber()
        {
            XmlDocument doc = XmlHelper.CreateDocument("SerialSumber");
            XmlHelper.AddElement(doc.DocumentElement, "SerialNumber").InnerText = serialNr;

            try
            {
                if (File.Exists($"{SerialNrPath}serial.xml"))
                {
                    File.Delete($"{SerialNrPath}serial.xml");
                }

                doc.Save($"{SerialNrPath}serial.xml");
                Trace.WriteLine("Serial number saved");
            }
            catch (Exception ex)
            {
                Log.Error("SaveSerialNumber failed in Instrument class, Error: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaves serialNr unchanged when the file is missing or unreadable; both cases are logged
        /// as errors.
        /// </summary>
        private void LoadSerialNumber()
        {
            try
            {
                if (!File.Exists($"{SerialNrPath}serial.xml"))
                {
                    Log.Error("Serial number file does not exist.");
                    return;
                }
                XmlDocument doc = XmlHelper.Load($"{SerialNrPath}serial.xml");
                XmlElement root = doc.DocumentElement;
                serialNr = XmlHelper.SelectSingleNode(root, "SerialNumber").InnerText;
            }
            catch (Exception ex)
            {
                Log.Error("LoadSerialNumber failed in Instrument class, Error: " + ex.Message);
            }
        }

        public string SerialNumber
        {
            get { return serialNr; }
        }

        /// <summary>
        /// The new value is set only when accessCode contains the Password constant; otherwise
        /// nothing changes and false is returned. The in-memory value is set before the file write,
        /// so a failed write returns false yet keeps the new value in memory. A null accessCode
        /// throws NullReferenceException.
        /// </summary>
        public bool SetSerialNumber(string serialNumber, string accessCode)
        {
            if (accessCode.Contains(Password))
            {
                serialNr = serialNumber;
                return SaveSerialNumber();
            }
            return false;
        }

        #region IInstrument Members

        /// <summary>
        /// The setter empties and refills the existing list rather than replacing it, so a list
        /// obtained earlier from the getter sees the new contents.
        /// </summary>
        public IList<Interface.IUser> UserList
        {
            get
            {
                return users;
            }
            set
            {
                users.Clear();
                users.AddRange(value);
            }
        }

        public bool RequireLoginID
        {
            get { return requireLogin; }
            set
            {
                requireLogin = value;
            }
        }
        public bool RequirePassword
        {
            get { return requirePassword; }
            set
            {
                requirePassword = value;
            }
        }

        public bool TimeFormat24
        {
            get { return isTimeFormat24Hour; }
            set
            {
                isTimeFormat24Hour = value;
            }
        }

        public DateFormat DateFormat
        {
            get { return dateFormat; }
            set
            {
                dateFormat = value;
            }
        }
        public Interface.IPrintInformation PrinterInformation
        {
            get { return print; }
            set
            {
                print = value;
            }
        }

        public DefaultScreens DefaultScreen
        {
            get { return this.defaultScreen; }
            set
            {
                this.defaultScreen = value;
            }
        }
        public ContralateralEarSide DefaultContralateralEarSide
        {
            get { return this.defaultContralateralEarSide; }
            set
            {
                this.defaultContralateralEarSide = value;
            }
        }

        public ContraTransducer DefaultContraTransducer
        {
            get { return this.defaultContraTransducer; }
            set
            {
                this.defaultContraTransducer = value;
            }
        }

        /// <summary>
        /// Returns a newly built document on each call; nothing is written to disk.
        /// </summary>
        public XmlDocument GetSettingsAsXML()
        {
            return Save();
        }

        public Interface.IClinic Clinic
        {
            get { return clinic; }
            set
            {
                clinic = value;
            }
        }

        public int NextCalibrationDateWarning
        {
            get { return this.nextCalibrationDateWarning; }
            set { this.nextCalibrationDateWarning = value; }
        }

        /// <summary>
        /// Raised on the worker thread started by DeleteSoundFileFolders. It passes true when the
        /// deletion loop finished and false on null or empty input or on any exception.
        /// </summary>
        public event Interface.DeleteSoundFileFoldersDelegate SoundFileFoldersDeleted;

        /// <summary>
        /// Deletes the directories in a separate thread.
        /// </summary>
        /// <param name="paths">An array of strings of absolute paths of the 
        /// wavefiles directories to delete.</param>
        public void DeleteSoundFileFolders(string[] paths)
        {
            // Returns immediately. Completion is reported only through SoundFileFoldersDeleted,
            // raised on this new thread, so handlers that touch UI must marshal back themselves.
            var t = new Thread(() => DeleteDirectory(paths)) { Name = "Delete sound folders", Priority = ThreadPriority.Highest };
            t.Start();
        }

        /// <summary>
        /// Delete the directories of the paths that this call's thread was handed.
        /// </summary>
        private void DeleteDirectory(string[] soundFileFolderPaths)
        {
            // Null or empty input raises the event with false and deletes nothing.
            if (soundFileFolderPaths == null)
            {
                if (SoundFileFoldersDeleted != null) SoundFileFoldersDeleted(false);
                return;
            }

            if (soundFileFolderPaths.Length == 0)
            {
                if (SoundFileFoldersDeleted != null) SoundFileFoldersDeleted(false);
                return;
            }

            try
            {
                foreach (string path in soundFileFolderPaths)
                {
                    // Paths without "WaveFiles" are skipped silently and do not change the
                    // reported result.
                    if (path.Contains("WaveFiles"))
                    {
                        // For D:\Sounds\WaveFiles\Pkg1, this deletes that folder recursively, then
                        // D:\Sounds\WaveFiles\Pkg1.xml, then D:\Sounds\BackupXmlFiles\Pkg1.xml.
                        // Each step is skipped when its target is absent.
                        DirectoryInfo directoryInfo = new DirectoryInfo(path);
                        if (directoryInfo.Exists)
                        {
                            directoryInfo.Delete(true);
                        }
                        FileInfo packageFile = new FileInfo(path + ".xml");
                        if (packageFile.Exists)
                        {
                            packageFile.Delete();
                        }
                        // Replace changes every occurrence of "WaveFiles" in the path, not only
                        // the folder name.
                        FileInfo packageFileBackup = new FileInfo(path.Replace("WaveFiles", "BackupXmlFiles") + ".xml");
                        if (packageFileBackup.Exists)
                        {
                            packageFileBackup.Delete();
                        }

                    }
                }

                if (SoundFileFoldersDeleted != null) SoundFileFoldersDeleted(true);
            }
            catch
            {
                // The first exception stops the loop. Anything deleted before it stays deleted,
                // and the event reports false.
                if (SoundFileFoldersDeleted != null) SoundFileFoldersDeleted(false);
            }
        }

        /// <summary>
        /// Blanks each user's password in memory only; the change reaches disk on the next save.
        /// The foreach casts every entry to User, so an IUser of another type throws
        /// InvalidCastException.
        /// </summary>
        public void ClearAllPasswords()
        {
            foreach (User user in users)
            {
                user.Password = "";
            }
        }


        #region IInstrument Members

        /// <summary>
        /// Persisted by Save only when non-null.
        /// </summary>
        public string SymbolSet
        {
            get { return this.symbolset; }
            set { this.symbolset = value; }
        }

        #endregion IInstrument Members

        #region IInstrument Members

        /// <summary>
        /// Raises ChangeTestMode synchronously on the calling thread.
        /// </summary>
        public void ChangeMode()
        {
            ChangeTestMode();
        }
        #endregion

        /// <summary>
        /// Changes the protocol on the current print settings object, which may be shared with
        /// copies made by Copy. PDF also forces color on; other protocols leave the color setting
        /// as it was.
        /// </summary>
        public void SetPrinterProtocol(PrinterProtocol newProtocol)
        {
            print.Protocol = newProtocol;
            if (newProtocol == PrinterProtocol.Pdf)
            {
                print.Color = true;
            }
        }

        #endregion
    }
}
