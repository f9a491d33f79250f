/*
 * Tests that Clinic survives a save and load, that ear-side parsing falls back to Left and throws
 * on unknown names, and that a missing Name throws. Also checks that DeviceInfo keeps only the
 * date part of the calibration time, and that each Notify method raises its own event and does
 * nothing without subscribers.
 */
using System;
using Ixtador.Spirit.ClinicInformation;
using IXTADOR.Common;
using Xunit;

namespace Ixtador.Tests
{
    public class ClinicTests
    {
        /// <summary>
        /// Email, UniqueId and CountryId are left unset, so the round trip can show that unset
        /// fields load back as null, null and 0.
        /// </summary>
        private static System.Xml.XmlElement Saved()
        {
            var clinic = new Clinic
            {
                Name = "North Audiology",
                Address1 = "1 Fjord Road",
                Web = "north.example",
                Telephone = "555 0199",
                LogoPath = "north.png",
                DefaultEarSide = EarSide.Both,
                UsageAltitude = new Altitude { Value = 1200.5, Unit = AltitudeUnitType.Feet }
            };
            var element = TestFiles.NewElement("Clinic");
            clinic.Save(element);
            return element;
        }

        [Fact]
        public void SavedClinicLoadsBack()
        {
            var loaded = new Clinic();
            loaded.Load(Saved());

            Assert.Equal("North Audiology", loaded.Name);
            Assert.Equal("1 Fjord Road", loaded.Address1);
            Assert.Equal("north.example", loaded.Web);
            Assert.Equal("555 0199", loaded.Telephone);
            Assert.Equal("north.png", loaded.LogoPath);
            Assert.Equal(EarSide.Both, loaded.DefaultEarSide);
            Assert.Equal(1200.5, loaded.UsageAltitude.Value);
            Assert.Equal(AltitudeUnitType.Feet, loaded.UsageAltitude.Unit);
            // Fields never written come back at their defaults rather than throwing, unlike a
            // missing Name.
            Assert.Null(loaded.Email);
            Assert.Null(loaded.UniqueId);
            Assert.Equal(0, loaded.CountryId);
        }

        [Fact]
        public void EarSideParsesIgnoringCaseAndDefaultsToLeft()
        {
            var element = Saved();
            var clinic = new Clinic();
            // The ear side is parsed ignoring case, so "RIGHT" gives Right.
            element["DefaultEarSide"].InnerText = "RIGHT";
            clinic.Load(element);
            Assert.Equal(EarSide.Right, clinic.DefaultEarSide);

            // Whitespace only falls back to Left. Reusing the same Clinic shows that Load
            // overwrites the earlier Right rather than keeping it.
            element["DefaultEarSide"].InnerText = " ";
            clinic.Load(element);
            Assert.Equal(EarSide.Left, clinic.DefaultEarSide);

            // A name that is not an EarSide member throws a plain Exception.
            element["DefaultEarSide"].InnerText = "Middle";
            Assert.Throws<Exception>(() => clinic.Load(element));
        }

        [Fact]
        public void MissingNameThrows()
        {
            var element = Saved();
            // Name is required, so its absence fails the whole load.
            element.RemoveChild(element["Name"]);
            Assert.Throws<Exception>(() => new Clinic().Load(element));
        }
    }

    public class DeviceInfoTests
    {
        [Fact]
        public void SavedDeviceLoadsBackWithTheCalibrationDate()
        {
            var element = TestFiles.NewElement("Device");
            // The calibration value carries a time of day, but the loaded LastCalDate holds only
            // the date part, at midnight.
            new DeviceInfo("SN-77", "LIC-5", new DateTime(2024, 3, 7, 15, 30, 0), "Probe").Save(element);

            var loaded = new DeviceInfo(element);

            Assert.Equal("SN-77", loaded.Serial);
            Assert.Equal("LIC-5", loaded.LicenseNumber);
            Assert.Equal("Probe", loaded.DeviceName);
            Assert.Equal(new DateTime(2024, 3, 7), loaded.LastCalDate);
        }
    }

    public class NotifyTests
    {
        [Fact]
        public void EachNotifyRaisesItsEvent()
        {
            var notify = new Notify();
            var raised = "";
            // Each handler appends its own marker, so the expected string checks that every Notify
            // method raised its event, with its arguments and in call order. The markers are the
            // year, the format name with the 24-hour flag, then one letter per event.
            notify.DateTimeUpdated += d => raised += d.Year;
            notify.DateTimeFormatUpdated += (f, h24) => raised += f + h24.ToString();
            notify.ConfigurationUpdateded += () => raised += "C";
            notify.SessionTransfer += () => raised += "S";
            notify.PatientListAdded += () => raised += "A";
            notify.PatientListRequested += () => raised += "R";

            notify.NotifyDateUpdated(new DateTime(2030, 1, 1));
            notify.NotifyDateTimeFormatUpdated(DateFormat.yyyymmdd, true);
            notify.NotifyConfigurationUpdated();
            notify.NotifySessionTransfer();
            notify.NotifyPatientListAdded();
            notify.NotifyPatientListRequested();

            Assert.Equal("2030yyyymmddTrueCSAR", raised);
        }

        [Fact]
        public void NotifyWithoutSubscribersDoesNothing()
        {
            // With no handlers attached, each Notify call must return without throwing, so raising
            // has to allow for empty events.
            var notify = new Notify();
            notify.NotifyDateUpdated(DateTime.Now);
            notify.NotifyDateTimeFormatUpdated(DateFormat.mmddyyyy, false);
            notify.NotifyConfigurationUpdated();
            notify.NotifySessionTransfer();
            notify.NotifyPatientListAdded();
            notify.NotifyPatientListRequested();
        }
    }
}
