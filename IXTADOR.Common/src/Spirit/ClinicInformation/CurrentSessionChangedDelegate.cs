/*
 * Signature for current-session changes, passing the new session, the previous one and the state.
 */
using Ixtador.Spirit.ClinicInformation.Interface;
using IXTADOR.Common;

namespace Ixtador.Spirit.ClinicInformation
{
    public delegate void CurrentSessionChagnedDelegate(ISession session, ISession oldSession, SessionChangedState state);
}
