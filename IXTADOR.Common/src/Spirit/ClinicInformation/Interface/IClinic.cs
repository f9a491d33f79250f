using System.Xml;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IClinic
    {
        string Name { get; }
        string Address1 { get; }
        string Telephone { get; }
        string CompanyNumber { get; }

        /// <summary>
        /// Id for the country is the ID created for the "Region" on the Setting page of the instrument
        /// </summary>
        int CountryId { get; }

        string Email { get; }
        string Web { get; }
        /// <summary>
        /// UniqueId is a string here, unlike the Guid ids on patients, sessions and users.
        /// </summary>
        string UniqueId { get; }
        string LogoPath { get; }

        void Save(XmlElement element);
    }
}
