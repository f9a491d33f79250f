/*
 * Parameterless signature for INotify's SessionTransfer event.
 */
namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public delegate void SessionTransferDelegate();
}
