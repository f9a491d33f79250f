using System;
using System.Collections.Generic;
using System.Xml;
using IXTADOR.Common;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IPatient
    {
        string FirstName { get; }
        string LastName { get; }
        Gender Gender { get; }
        DateTime DateOfBirth { get; }
        /// <summary>
        /// A Guid identity, distinct from the medical Id string below.
        /// </summary>
        Guid UniqueId { get; }

        /// <summary>
        /// Medical ID of the patient
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Flag to indicate that the patient is valid.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Sessions taken on this patient
        /// </summary>
        IEnumerable<string> XmlSessions { get; }

        /// <summary>
        /// The current session as an XML string, the same form as the entries of XmlSessions.
        /// </summary>
        string CurrentXmlSession { get; }

        void Save(XmlElement element);

        void ClearSession();
    }
}
