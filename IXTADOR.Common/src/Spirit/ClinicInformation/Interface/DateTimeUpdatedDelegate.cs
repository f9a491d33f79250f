/*
 * Signature for handlers that receive a new date and time value.
 */
using System;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public delegate void DateTimeUpdatedDelegate(DateTime dateTime);
}
