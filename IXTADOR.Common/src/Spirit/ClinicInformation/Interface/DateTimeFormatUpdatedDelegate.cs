/*
 * Signature for date and time format changes; INotify names the bool timeFormat24Hour.
 */
using IXTADOR.Common;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public delegate void DateTimeFormatUpdatedDelegate(DateFormat dateFormat, bool timeFormat);
}
