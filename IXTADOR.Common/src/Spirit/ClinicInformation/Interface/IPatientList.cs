/*
 * A patient list with one current patient, set through SetCurrentPatient along with a
 * notifyPatientChanged flag, plus XML export and saving from a string.
 */
using System.Collections.Generic;
using System.Xml;
using System;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IPatientList
    {
        IList<IPatient> Patients { get; }
        IPatient CurrentPatient { get; }
        void SetCurrentPatient(IPatient patient, bool notifyPatientChanged);

        XmlDocument GetAsXML();
        void SavePatientList(string patientList);

        event Action<IPatient> CurrentPatientChanged;
    }

    /// <summary>
    /// Parameterless signatures used by INotify's PatientListAdded and PatientListRequested events.
    /// </summary>
    public delegate void PatientListAddedDelegate();
    public delegate void PatientListRequestDelegate();
}
