/*
 * A user account with a name, a unique ID, an admin flag and a default configuration. The password
 * appears both as Password and as PasswordSha; SetPassword sets it and ComparePassword checks a
 * candidate.
 */
using System;
using System.Xml;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    /// <summary>
    /// Common interface for a user
    /// </summary>
    public interface IUser
    {
        int Version { get; }
        String Name { get; }
        String Password { get; }
        String PasswordSha { get; }
        Guid UniqueID { get; }
        string DefaultDefaultConfiguration { get; }
        bool IsAdmin { get; }

        void Save(XmlElement element);
        bool ComparePassword(string password);
        void SetPassword(string password);
    }
}
