/*
 * Exposes the current protocol and an event that carries a protocol.
 */
using System;
namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IProtocolManager
    {
        IProtocol CurrentProtocol { get; }

        event Action<IProtocol> CurrentProtocolChanged;
    }
}
