/*
 * File-based Instrument tests. They cover saving to a folder and reading back, the fallback for a
 * missing or broken file, the serial number kept in serial.xml, copying an instrument, and writing
 * Instrument.xml with a backup. Sharing the "CurrentDirectory" collection stops xUnit from running
 * these at the same time as other tests that use the current directory.
 */
using System.IO;
using System.Xml;
using IXTADOR.Common;
using Xunit;

namespace Ixtador.Tests
{
    [Collection("CurrentDirectory")]
    public class InstrumentFileTests : InTempDirectory
    {
        /// <summary>
        /// The leading backslash makes this folder relative to the root of the current drive on
        /// Windows, not to the working folder.
        /// </summary>
        private const string UserFolder = "\\MIA\\User\\";

        private static void WriteSerial(string serial)
        {
            // Writes the serial file in the layout Instrument reads, with a SerialNumber element
            // under the root.
            File.WriteAllText(UserFolder + "serial.xml", "<SerialSumber><SerialNumber>" + serial + "</SerialNumber></SerialSumber>");
        }

        [Fact]
        public void SettingsSavedToAFolderReadBackFromTheFile()
        {
            var instrument = new Instrument(TestFiles.SampleInstrument());
            instrument.DateFormat = DateFormat.yyyymmdd;

            // Save takes a folder with or without a trailing backslash and writes Instrument.xml
            // inside it. Both calls must succeed, the second overwriting the first.
            Assert.True(instrument.Save("settings"));
            Assert.True(instrument.Save("settings\\"));
            var read = new Instrument("settings\\Instrument.xml");

            Assert.Equal(DateFormat.yyyymmdd, read.DateFormat);
            Assert.Equal("Harbour Hearing Clinic", read.Clinic.Name);
            Assert.Equal(2, read.UserList.Count);
            Assert.Equal("report-logo.png", read.PrinterInformation.LogoPath);
            // The combined settings document's root element is named Instrument.xml, and the users
            // appear as repeated User children.
            var whole = read.GetSettingsAsXML().DocumentElement;
            Assert.Equal("Instrument.xml", whole.Name);
            Assert.Equal("nurse", whole.SelectSingleNode("User[2]/Name").InnerText);
        }

        [Fact]
        public void MissingOrBrokenFileLeavesEmptySettings()
        {
            // An unclosed root makes the file unparsable. Like a missing file, it leaves an
            // Instrument with a null clinic name, no users and printer protocol Hppcl3Gui.
            File.WriteAllText("broken.xml", "<Instrument>");
            foreach (var path in new[] { "missing.xml", "broken.xml" })
            {
                var instrument = new Instrument(path);
                Assert.Null(instrument.Clinic.Name);
                Assert.Empty(instrument.UserList);
                Assert.Equal(PrinterProtocol.Hppcl3Gui, instrument.PrinterInformation.Protocol);
            }
        }

        [Fact]
        public void WrongAccessCodeKeepsTheSerialNumber()
        {
            WriteSerial("IX-1001");
            var instrument = new Instrument(TestFiles.SampleInstrument());
            Assert.Equal("IX-1001", instrument.SerialNumber);

            // A wrong access code makes SetSerialNumber return false and leaves the serial as it
            // was.
            Assert.False(instrument.SetSerialNumber("IX-9999", "0000"));
            Assert.Equal("IX-1001", instrument.SerialNumber);
        }

        [Fact]
        public void CopyKeepsSettingsAndRewritesTheSerialFile()
        {
            WriteSerial("IX-2002");
            var original = new Instrument(TestFiles.SampleInstrument());
            // The serial file is removed after loading, so the final check shows that Copy wrote
            // it again from the serial held in memory.
            File.Delete(UserFolder + "serial.xml");

            var copy = Instrument.Copy(original);

            // Copy shares the Clinic and PrintInformation objects but builds a new user list
            // holding equal entries.
            Assert.Same(original.Clinic, copy.Clinic);
            Assert.Same(original.PrinterInformation, copy.PrinterInformation);
            Assert.Equal(original.UserList, copy.UserList);
            Assert.NotSame(original.UserList, copy.UserList);
            Assert.Equal("IX-2002", copy.SerialNumber);
            var serialFile = new XmlDocument();
            serialFile.Load(UserFolder + "serial.xml");
            Assert.Equal("IX-2002", serialFile.DocumentElement["SerialNumber"].InnerText);
        }

        [Fact]
        public void SaveInstrumentXmlNeedsTheFolderAndKeepsABackup()
        {
            var instrument = new Instrument(TestFiles.SampleInstrument());
            // Saving fails while the user folder does not exist.
            Assert.False(instrument.SaveInstrumentXml());

            Directory.CreateDirectory(UserFolder);
            Assert.True(instrument.SaveInstrumentXml());
            // On the first save there is no earlier Instrument.xml, so no backup is made.
            Assert.False(File.Exists(UserFolder + "Instrument_Backup.xml"));

            instrument.SymbolSet = "EU";
            // On the second save the previous content ends up in Instrument_Backup.xml. The new
            // file has EU and the backup keeps the sample's USA.
            Assert.True(instrument.SaveInstrumentXml());
            Assert.Equal("EU", new Instrument(UserFolder + "Instrument.xml").SymbolSet);
            Assert.Equal("USA", new Instrument(UserFolder + "Instrument_Backup.xml").SymbolSet);
        }
    }
}
