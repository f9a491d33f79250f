/*
 * A named test protocol identified by a Guid, with read-only and current flags.
 */
using System;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IProtocol
    {
        string Name { get; set; }
        bool ReadOnly { get; }
        Guid Guid { get; }
        bool CurrentProtocol { get; set; }
    }
}
