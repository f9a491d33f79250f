/*
 * Relays application-wide notifications. Each Notify method raises its matching event
 * synchronously on the caller's thread, and does nothing when that event has no subscribers.
 */
using System;
using Ixtador.Spirit.ClinicInformation.Interface;

namespace IXTADOR.Common
{
    public class Notify : INotify
    {
        #region INotify Members

        public event SessionTransferDelegate SessionTransfer;
        public event DateTimeUpdatedDelegate DateTimeUpdated;
        public event DateTimeFormatUpdatedDelegate DateTimeFormatUpdated;
        public event ConfigurationUpdatededDelegate ConfigurationUpdateded;
        public event PatientListAddedDelegate PatientListAdded;
        public event PatientListRequestDelegate PatientListRequested;

        /// <summary>
        /// The null check lets these methods run before anyone subscribes; invoking an event with
        /// no handlers would throw NullReferenceException.
        /// </summary>
        public void NotifyDateUpdated(DateTime dateTime)
        {
            if (DateTimeUpdated != null)
                DateTimeUpdated(dateTime);
        }

        /// <summary>
        /// Passes the new date format and 24-hour flag straight through to subscribers; nothing is
        /// stored here.
        /// </summary>
        public void NotifyDateTimeFormatUpdated(DateFormat dateFormat, bool timeFormat24Hour)
        {
            if (DateTimeFormatUpdated != null)
                DateTimeFormatUpdated(dateFormat, timeFormat24Hour);
        }
        public void NotifyConfigurationUpdated()
        {
            if (ConfigurationUpdateded != null)
                ConfigurationUpdateded();
        }
        public void NotifySessionTransfer()
        {
            if (SessionTransfer != null)
                SessionTransfer();
        }

        public void NotifyPatientListAdded()
        {
            if (PatientListAdded != null)
                PatientListAdded();
        }

        public void NotifyPatientListRequested()
        {
            if (PatientListRequested != null)
                PatientListRequested();
        }
        #endregion
    }
}
