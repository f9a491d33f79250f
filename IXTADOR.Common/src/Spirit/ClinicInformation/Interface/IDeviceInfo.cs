/*
 * Read-only device identity and last calibration date, with Save taking an XML element.
 */
using System;
using System.Xml;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IDeviceInfo
    {
        string Serial { get; }
        string LicenseNumber { get; }
        DateTime LastCalDate { get; }
        string DeviceName { get; }

        void Save(XmlElement element);
    }
}
