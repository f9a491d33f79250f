/*
 * Application-wide notifications as six events plus six Notify methods. Each Notify method takes
 * the same arguments as the delegate of its event: for example, NotifyDateUpdated takes the
 * DateTime that DateTimeUpdatedDelegate carries, and NotifyDateTimeFormatUpdated takes the
 * DateFormat and bool of DateTimeFormatUpdatedDelegate.
 */
namespace Ixtador.Spirit.ClinicInformation.Interface
{
    using System;
    using IXTADOR.Common;

    /// <summary>
    /// Notifications sent throughout the application
    /// </summary>
    public interface INotify
    {
        event SessionTransferDelegate SessionTransfer;
        event DateTimeUpdatedDelegate DateTimeUpdated;
        event DateTimeFormatUpdatedDelegate DateTimeFormatUpdated;
        event ConfigurationUpdatededDelegate ConfigurationUpdateded;
        event PatientListAddedDelegate PatientListAdded;
        event PatientListRequestDelegate PatientListRequested;

        void NotifyDateTimeFormatUpdated(DateFormat dateFormat, bool timeFormat24Hour);
        void NotifyDateUpdated(DateTime dateTime);
        void NotifyConfigurationUpdated();
        void NotifySessionTransfer();
        void NotifyPatientListAdded();
        void NotifyPatientListRequested();
    }
}
