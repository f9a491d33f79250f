/*
 * Tests for Instrument built from an XmlDocument. They cover the settings round trip, a required
 * instrument-level element, skipping a bad user, passwords, mode change, printer protocol, and
 * sound-file folder deletion. Also tests the CF random and byte helpers and PrintInformation save,
 * load and copy. SavedAndLoaded saves one Instrument and constructs another from the result, which
 * checks Save and Load against each other.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using Ixtador.Spirit.ClinicInformation;
using Ixtador.Spirit.ClinicInformation.CF;
using IXTADOR.Common;
using Xunit;

namespace Ixtador.Tests
{
    public class InstrumentTests
    {
        private static Instrument SavedAndLoaded(Instrument instrument)
        {
            // The root element must exist before Save, because Save writes into the given element.
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Instrument"));
            instrument.Save(doc.DocumentElement);
            return new Instrument(doc);
        }

        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            var loaded = SavedAndLoaded(new Instrument(TestFiles.SampleInstrument()));

            // The expected values come from the sample file: ddmmyyyy, Right ear, 350 meters, Pdf
            // on A4, and two users, the second named nurse.
            Assert.True(loaded.RequireLoginID);
            Assert.Equal(DateFormat.ddmmyyyy, loaded.DateFormat);
            Assert.True(loaded.TimeFormat24);
            var clinic = Assert.IsType<Clinic>(loaded.Clinic);
            Assert.Equal("Harbour Hearing Clinic", clinic.Name);
            Assert.Equal(EarSide.Right, clinic.DefaultEarSide);
            Assert.Equal(350, clinic.UsageAltitude.Value);
            Assert.Equal(AltitudeUnitType.Meters, clinic.UsageAltitude.Unit);
            Assert.Equal(PrinterProtocol.Pdf, loaded.PrinterInformation.Protocol);
            Assert.Equal(Paper.A4, loaded.PrinterInformation.PaperSize);
            Assert.Equal(2, loaded.UserList.Count);
            Assert.Equal("nurse", loaded.UserList[1].Name);
            Assert.True(loaded.UserList[0].IsAdmin);
            Assert.Equal(new Guid("6f1d2a3b-4c5d-4e6f-8a9b-0c1d2e3f4a5b"), loaded.UserList[0].UniqueID);
            Assert.Equal("Screener", loaded.UserList[1].DefaultDefaultConfiguration);
            Assert.Equal(1, loaded.UserList[1].Version);
        }

        [Fact]
        public void MissingRequiredElementThrows()
        {
            var doc = TestFiles.SampleInstrument();
            // RequireLoginID is required, so without it the constructor throws a plain Exception.
            doc.DocumentElement.RemoveChild(doc.DocumentElement["RequireLoginID"]);

            Assert.Throws<Exception>(() => new Instrument(doc));
        }

        [Fact]
        public void BadUserIsSkippedAndTheRestKept()
        {
            var doc = TestFiles.SampleInstrument();
            var firstUser = doc.DocumentElement["User"];
            // Without UniqueID, User.Load fails for that user. The instrument skips it and keeps
            // the other user, unlike a missing instrument-level element.
            firstUser.RemoveChild(firstUser["UniqueID"]);

            var instrument = new Instrument(doc);

            Assert.Equal("nurse", Assert.Single(instrument.UserList).Name);
        }

        [Fact]
        public void UserPasswordComparesAndClears()
        {
            var instrument = new Instrument(TestFiles.SampleInstrument());
            var admin = instrument.UserList[0];
            // The sample admin's password is "secret". The comparison works on SHA-256 digests and
            // so is case-sensitive.
            Assert.True(admin.ComparePassword("secret"));
            Assert.False(admin.ComparePassword("Secret"));

            // SetPassword takes effect at once, and the old password stops matching.
            admin.SetPassword("tymp2");
            Assert.True(admin.ComparePassword("tymp2"));
            Assert.False(admin.ComparePassword("secret"));

            // After ClearAllPasswords and a round trip, every password is the empty string, which
            // ComparePassword("") matches.
            instrument.ClearAllPasswords();
            var loaded = SavedAndLoaded(instrument);
            Assert.Equal("", loaded.UserList[0].Password);
            Assert.Equal("", loaded.UserList[1].Password);
            Assert.True(loaded.UserList[1].ComparePassword(""));
        }

        [Fact]
        public void CfUtilsGiveFreshRandomAndBigEndianBytes()
        {
            // Two 16-byte draws are expected to differ. Int writes 0x01020304 most significant
            // byte first.
            var first = Utils.GenerateRandom(16);
            Assert.Equal(16, first.Length);
            Assert.NotEqual(first, Utils.GenerateRandom(16));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, Utils.Int(0x01020304));
        }

        [Fact]
        public void ModesAndModeChange()
        {
            // The text form of PcControl has a space, so it is not the bare member name.
            Assert.Equal("PC Control", Mode.PcControl.ToString());
            var instrument = new Instrument();
            int raised = 0;
            instrument.ChangeTestMode += () => raised++;
            // Each ChangeMode call raises ChangeTestMode once.
            instrument.ChangeMode();
            Assert.Equal(1, raised);
        }

        [Fact]
        public void SetPrinterProtocolTurnsColourOnForPdfOnly()
        {
            var instrument = new Instrument();
            instrument.PrinterInformation.Color = false;
            // A non-PDF protocol leaves Color as it was. Choosing Pdf turns Color on and stores
            // Pdf as the Protocol.
            instrument.SetPrinterProtocol(PrinterProtocol.Hppcl5E);
            Assert.False(instrument.PrinterInformation.Color);
            instrument.SetPrinterProtocol(PrinterProtocol.Pdf);
            Assert.True(instrument.PrinterInformation.Color);
            Assert.Equal(PrinterProtocol.Pdf, instrument.PrinterInformation.Protocol);
        }

        [Fact]
        public async Task DeleteSoundFileFoldersRemovesFoldersAndTheirXml()
        {
            // Layout: WaveFiles\English holding a wav file, a sibling English.xml,
            // BackupXmlFiles\English.xml, and an unrelated Sounds folder.
            var root = Directory.CreateTempSubdirectory().FullName;
            try
            {
                var package = Path.Combine(root, "WaveFiles", "English");
                Directory.CreateDirectory(package);
                File.WriteAllText(Path.Combine(package, "word.wav"), "");
                File.WriteAllText(package + ".xml", "<Package />");
                Directory.CreateDirectory(Path.Combine(root, "BackupXmlFiles"));
                var backup = Path.Combine(root, "BackupXmlFiles", "English.xml");
                File.WriteAllText(backup, "<Package />");
                var other = Path.Combine(root, "Sounds");
                Directory.CreateDirectory(other);

                // The English package goes away with both of its xml files. Sounds is passed in
                // too but still exists afterwards.
                Assert.True(await Deleted(new[] { package, other }));

                Assert.False(Directory.Exists(package));
                Assert.False(File.Exists(package + ".xml"));
                Assert.False(File.Exists(backup));
                Assert.True(Directory.Exists(other));
            }
            finally
            {
                // Cleanup runs even when an assertion fails.
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public async Task DeleteSoundFileFoldersReportsFalseForNoPaths()
        {
            // A null array and an empty array both report false through the event.
            Assert.False(await Deleted(null));
            Assert.False(await Deleted(new string[0]));
        }

        /// <summary>
        /// DeleteSoundFileFolders reports through SoundFileFoldersDeleted rather than a return
        /// value. The TaskCompletionSource turns that event into an awaitable result, and WaitAsync
        /// fails with TimeoutException if the event is not raised within ten seconds.
        /// </summary>
        private static Task<bool> Deleted(string[] paths)
        {
            var instrument = new Instrument();
            var result = new TaskCompletionSource<bool>();
            instrument.SoundFileFoldersDeleted += succeeded => result.SetResult(succeeded);
            instrument.DeleteSoundFileFolders(paths);
            return result.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }
    }

    public class PrintInformationTests
    {
        private static PrintInformation Changed()
        {
            // Sets each setting that the round-trip and Copy tests check.
            return new PrintInformation
            {
                PrinterButtonSetting = PrinterButtonSetting.SummaryPrint,
                GraphOrientation = GraphOrientation.Combined,
                Protocol = PrinterProtocol.TSPL,
                Color = false,
                PaperSize = Paper.Roll4,
                Page1Audiograms = AudiogramPrintout.High,
                Page2Audiograms = AudiogramPrintout.Full,
                LogoPath = "logo.bmp",
                AddFacilityInfoToLogo = true,
                LogoAlignmentHorizontal = AlignmentHorizontal.Center,
                TextAlignmentHorizontal = AlignmentHorizontal.Right,
                FontName = "Verdana",
                FontSize = 9,
                SpeechPrintMode = ViewMode.GraphWithRollOverTable
            };
        }

        [Fact]
        public void SavedSettingsLoadBackInFull()
        {
            // Compares the XML saved from a freshly built object with the XML saved from the
            // loaded one, so every field Save writes is checked without listing them.
            var element = TestFiles.NewElement("Print");
            Changed().Save(element);
            var loaded = new PrintInformation();
            loaded.Load(element);

            var expected = TestFiles.NewElement("Print");
            Changed().Save(expected);
            var actual = TestFiles.NewElement("Print");
            loaded.Save(actual);
            Assert.Equal(expected.OuterXml, actual.OuterXml);
        }

        [Fact]
        public void MissingButtonSettingLoadsAsDialogPrintAndBadNameThrows()
        {
            var element = TestFiles.NewElement("Print");
            Changed().Save(element);
            // The saved element is named PrintButtonSetting, not after the property. Without it,
            // Load sets DialogPrint even over an earlier ScreenPrint.
            element.RemoveChild(element["PrintButtonSetting"]);
            var loaded = new PrintInformation { PrinterButtonSetting = PrinterButtonSetting.ScreenPrint };
            loaded.Load(element);
            Assert.Equal(PrinterButtonSetting.DialogPrint, loaded.PrinterButtonSetting);

            // Enum names are matched with case, so "a4" throws.
            element["PaperSize"].InnerText = "a4";
            Assert.Throws<Exception>(() => loaded.Load(element));
        }

        [Fact]
        public void CopyTakesTheSharedSettingsOnly()
        {
            // Copy takes protocol, colour, paper, both audiogram pages, logo path and speech mode,
            // but not the font: FontName is "Arial", not Verdana.
            var copy = PrintInformation.Copy(Changed());

            Assert.Equal(PrinterProtocol.TSPL, copy.Protocol);
            Assert.False(copy.Color);
            Assert.Equal(Paper.Roll4, copy.PaperSize);
            Assert.Equal(AudiogramPrintout.High, copy.Page1Audiograms);
            Assert.Equal(AudiogramPrintout.Full, copy.Page2Audiograms);
            Assert.Equal("logo.bmp", copy.LogoPath);
            Assert.Equal(ViewMode.GraphWithRollOverTable, copy.SpeechPrintMode);
            Assert.Equal("Arial", copy.FontName);
        }
    }
}
