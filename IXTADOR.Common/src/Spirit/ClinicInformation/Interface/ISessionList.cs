using System;
using System.Collections.Generic;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    /// <summary>
    /// Common interface for a list of ISessions
    /// </summary>
    public interface ISessionList
    {
        /// <summary>
        /// Sessions here are strings, like ArchivedSessions and ActiveSession, not ISession
        /// objects.
        /// </summary>
        String ArchivedSession { get; }
        IEnumerable<String> ArchivedSessions { get; }
        string ActiveSession { get; }

        void DeleteCurrentSession();
        void SaveToFile();
    }
}
