/*
 * Describes one device by serial, license number, name and last calibration date. A device is
 * built from values or from an XML element and written back to XML by Save, and outside the
 * constructors its properties are read-only.
 */
namespace IXTADOR.Common
{
    using System;
    using System.Globalization;
    using System.Xml;
    using Ixtador.Spirit.ClinicInformation.Interface;
    using Ixtador.Spirit.XmlTools;

    public class DeviceInfo : IDeviceInfo
    {
        public string Serial { get; private set; }
        public string LicenseNumber { get; private set; }
        public DateTime LastCalDate { get; private set; }
        public string DeviceName { get; private set; }

        public DeviceInfo()
        {
            // Only the date is set here; serial, license number and name stay null.
            this.LastCalDate = DateTime.MinValue;
        }

        public DeviceInfo(string serial, string license, DateTime lastCalDate, string name)
        {
            this.Serial = serial;
            this.LicenseNumber = license;
            this.LastCalDate = lastCalDate;
            this.DeviceName = name;
        }

        /// <summary>
        /// Each of the four child elements must be present. The date is parsed with the invariant
        /// culture, matching the invariant short-date text Save writes, so a round trip keeps the
        /// day but drops the time of day.
        /// </summary>
        public DeviceInfo(XmlElement element)
        {
            this.Serial = XmlHelper.SelectSingleNode(element, "Serial").InnerText;
            this.LicenseNumber = XmlHelper.SelectSingleNode(element, "LicenseNumber").InnerText;
            this.LastCalDate = DateTime.Parse(XmlHelper.SelectSingleNode(element, "LastCalDate").InnerText, CultureInfo.InvariantCulture);
            this.DeviceName = XmlHelper.SelectSingleNode(element, "DeviceName").InnerText;
        }

        public void Save(XmlElement element)
        {
            try
            {
                XmlElement xmlSerial = XmlHelper.AddElement(element, "Serial");
                xmlSerial.InnerText = this.Serial;

                XmlElement xmlLicenseNumber = XmlHelper.AddElement(element, "LicenseNumber");
                xmlLicenseNumber.InnerText = this.LicenseNumber;

                XmlElement xmlDeviceName = XmlHelper.AddElement(element, "DeviceName");
                xmlDeviceName.InnerText = this.DeviceName;

                XmlElement xmlLastCalDate = XmlHelper.AddElement(element, "LastCalDate");
                // The "d" format with the invariant culture gives month/day/year digits with no
                // time part.
                xmlLastCalDate.InnerText = this.LastCalDate.ToString("d", CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
    }
}
