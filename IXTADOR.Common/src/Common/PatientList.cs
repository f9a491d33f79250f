/*
 * Keeps an in-memory list of patients and a current patient, and reads and writes the list as
 * PatientList.xml in a given folder. Each entry is identified by its UniqueId: AddOrUpdate
 * replaces the last entry with that id, and DeletePatient removes every one. Adding, deleting,
 * clearing and loading raise PatientsChanged. The current patient is swapped through
 * SetCurrentPatient, and SavePatientList passes the caller's text to PatientListChanged
 * subscribers without writing anything.
 */
namespace IXTADOR.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using Ixtador.Spirit.ClinicInformation;
    using Ixtador.Spirit.ClinicInformation.Interface;
    using Ixtador.Spirit.XmlTools;

    public class PatientList : IPatientList
    {
        const string PatientListName = "PatientList.xml";
        private List<IPatient> patientList;
        private IPatient currentPatient;

        public event Action<IPatient> CurrentPatientChanged;
        public event Action<string> PatientListChanged;
        public event Action PatientsChanged;

        /// <summary>
        /// An empty path gives an empty list. A missing or unreadable file is swallowed, leaving
        /// whatever Load added before it failed.
        /// </summary>
        public PatientList(string xmlfilepath)
            : this()
        {
            if (string.IsNullOrEmpty(xmlfilepath))
                return;
            try
            {
                XmlDocument xDoc = LoadSettingsFile(xmlfilepath, PatientListName);
                Load(xDoc);
            }
            catch (Exception)
            {
            }
        }

        public PatientList(XmlDocument xmlDoc) : this() { Load(xmlDoc); }

        /// <summary>
        /// Every constructor runs this one, so CurrentPatient starts as a blank Patient; because
        /// SetCurrentPatient ignores null, it is never null.
        /// </summary>
        public PatientList()
        {
            patientList = new List<IPatient>();
            currentPatient = new Patient();
        }

        /// <summary>
        /// Matches on UniqueId, and with FindLastIndex only the last of any duplicates left by
        /// loading is replaced. Only a new entry raises PatientsChanged; a replacement raises no
        /// event.
        /// </summary>
        public void AddOrUpdate(IPatient patient)
        {
            int index = patientList.FindLastIndex(p => p.UniqueId == patient.UniqueId);
            if (index == -1)
            {
                patientList.Add(patient);
                if (PatientsChanged != null) PatientsChanged();
            }
            else
            {
                patientList[index] = patient;
            }
        }

        public void Clear()
        {
            patientList.Clear();
            if (this.PatientsChanged != null)
            {
                this.PatientsChanged();
            }
        }

        public void ReloadPatientList(string xmlfilepath)
        {
            if (string.IsNullOrEmpty(xmlfilepath))
                return;
            try
            {
                // The list is cleared only once the file is read, so a failed read keeps the list
                // and the current patient as they were.
                XmlDocument xDoc = LoadSettingsFile(xmlfilepath, PatientListName);
                patientList.Clear();
                Load(xDoc);
                // Load has already raised PatientsChanged, so a successful reload notifies
                // subscribers twice.
                if (PatientsChanged != null)
                    PatientsChanged();
            }
            catch
            {
            }
        }

        private void Load(XmlDocument patientListDoc)
        {
            XmlElement doc = patientListDoc.DocumentElement;
            try
            {
                // A Patient element with no Guid loads with empty names and no birth date, so
                // IsValid is false and the entry is dropped; any other invalid entry is dropped
                // the same way.
                foreach (XmlNode node in XmlHelper.SelectNodes(doc, "Patient"))
                {
                    Patient p = new Patient();
                    p.Load(node);
                    if (p.IsValid)
                        this.patientList.Add(p);
                }
                if (PatientsChanged != null)
                    PatientsChanged();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        private static string FilePath(string path, string filename)
        {
            string separator = "";

            // Adds a backslash only when the path lacks one; an empty path would index out of
            // range: the readers return early on empty, and Save lets it throw.
            if (path[path.Length - 1] != '\\')
                separator = "\\";
            return path + separator + filename;
        }

        private static XmlDocument LoadSettingsFile(string path, string filename)
        {
            XmlDocument xDoc;
            try
            {
                xDoc = XmlHelper.Load(FilePath(path, filename));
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

        /// <summary>
        /// Writes one Patient element per entry, in list order, under a "PatientList" root, which
        /// is the layout Load reads back.
        /// </summary>
        private XmlDocument Save()
        {
            XmlDocument patientListDoc = XmlHelper.CreateDocument("PatientList");
            XmlElement doc = patientListDoc.DocumentElement;

            foreach (IPatient p in patientList)
            {
                XmlElement patient = XmlHelper.AddElement(doc, "Patient");
                p.Save(patient);
            }

            return patientListDoc;
        }

        /// <summary>
        /// Joins first and last name with a space, without the truncation Patient.ToString applies;
        /// an empty list gives an empty array.
        /// </summary>
        public string[] ToStrings()
        {
            string[] firstLast = new string[this.patientList.Count];
            int i = 0;

            foreach (IPatient p in this.patientList)
            {
                firstLast[i++] = string.Format("{0} {1}", p.FirstName, p.LastName);
            }

            return firstLast;
        }

        /// <summary>
        /// Writes GetAsXML to the file the path constructor reads; IO errors are thrown.
        /// </summary>
        public bool Save(string path)
        {
            GetAsXML().Save(FilePath(path, PatientListName));
            return true;
        }

        public bool DeletePatient(IPatient patient)
        {
            // Removes every entry sharing the id and reports whether any was removed; the event
            // fires only when something was.
            bool removed = patientList.RemoveAll(p => p.UniqueId == patient.UniqueId) > 0;
            if (removed && PatientsChanged != null) PatientsChanged();
            return removed;
        }

        public IList<IPatient> Patients
        {
            get { return this.patientList; }
            // The getter hands out the live list, so assigning that same list back clears it
            // before AddRange copies from it, leaving it empty. No event is raised here.
            set
            {
                patientList.Clear();
                patientList.AddRange(value);
            }
        }

        public IPatient CurrentPatient
        {
            get
            {
                return currentPatient;
            }
        }

        /// <summary>
        /// Null is ignored. The patient need not be in the list, and the event carries the new
        /// patient unless notifyPatientChanged is false.
        /// </summary>
        public void SetCurrentPatient(IPatient patient, bool notifyPatientChanged)
        {
            if (patient == null) return;
            this.currentPatient = patient;

            if (notifyPatientChanged && (this.CurrentPatientChanged != null))
            {
                this.CurrentPatientChanged(this.currentPatient);
            }
        }

        public XmlDocument GetAsXML()
        {
            return Save();
        }

        public void SavePatientList(string patientlist)
        {
            // Null or empty text is ignored; otherwise subscribers receive the text unchanged, and
            // the list held here is not altered.
            if (patientlist == null || patientlist.Length <= 0)
            {
                return;
            }

            if (PatientListChanged != null)
            {
                PatientListChanged(patientlist);
            }
        }

    }
}
