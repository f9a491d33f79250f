/*
 * Tests how Patient moves through an XML element and what Load does with a compact birth date, a
 * missing Guid or a bad field. They also cover how ToString shortens names and which fields make
 * IsValid and HasData true. The session tests show that CurrentXmlSession comes from a host event
 * or from a transfer file, and which events each path raises. Elements come from TestFiles.Element
 * and NewElement. Save writes into an element, and a fresh Patient's Load reads it back.
 */
using System;
using System.Globalization;
using System.IO;
using IXTADOR.Common;
using Xunit;

namespace Ixtador.Tests
{
    public class PatientTests
    {
        /// <summary>
        /// Builds a full patient element with a fixed Guid and caller-chosen DateOfBirth text, so
        /// one test can try a compact date and another can break a single child.
        /// </summary>
        private static System.Xml.XmlElement PatientElement(string dateOfBirth)
        {
            return TestFiles.Element("<Patient><Guid>3f2504e0-4f89-11d3-9a0c-0305e82c3301</Guid><FirstName>Ada</FirstName>" +
                "<LastName>Byron</LastName><Id>P-17</Id><Gender>Female</Gender><DateOfBirth>" + dateOfBirth + "</DateOfBirth></Patient>");
        }

        [Fact]
        public void SavedPatientLoadsBackReadOnly()
        {
            var patient = new Patient { FirstName = "Ada", LastName = "Byron", Id = "P-17", Gender = Gender.Female, DateOfBirth = new DateTime(1980, 5, 31) };
            var element = TestFiles.NewElement("Patient");
            // Save fills the empty element; Load on a new instance then reads every field back,
            // including the generated UniqueId.
            patient.Save(element);

            var loaded = new Patient();
            loaded.Load(element);

            Assert.Equal(patient.UniqueId, loaded.UniqueId);
            Assert.Equal("Ada", loaded.FirstName);
            Assert.Equal("Byron", loaded.LastName);
            Assert.Equal("P-17", loaded.Id);
            Assert.Equal(Gender.Female, loaded.Gender);
            Assert.Equal(new DateTime(1980, 5, 31), loaded.DateOfBirth);
            // A patient loaded from XML comes back read-only, while the one built in code stays
            // editable.
            Assert.True(loaded.ReadOnly);
            Assert.False(patient.ReadOnly);
        }

        [Fact]
        public void CompactBirthDateLoadsAndMissingGuidGivesABlankPatient()
        {
            var compact = new Patient();
            // The eight-digit yyyyMMdd text loads as 31 May 1980, and the Guid in the element
            // becomes UniqueId.
            compact.Load(PatientElement("19800531"));
            Assert.Equal(new DateTime(1980, 5, 31), compact.DateOfBirth);
            Assert.Equal(new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301"), compact.UniqueId);

            var blank = new Patient();
            // With no Guid child the result is not valid even though FirstName was present, and it
            // stays editable.
            blank.Load(TestFiles.Element("<Patient><FirstName>Ada</FirstName></Patient>"));
            Assert.False(blank.IsValid);
            Assert.False(blank.ReadOnly);
        }

        [Fact]
        public void BadFieldKeepsWhatWasReadButTakesAFreshGuid()
        {
            var element = PatientElement("1980-05-31");
            // Lowercase "female" makes the Gender field fail to load.
            element["Gender"].InnerText = "female";
            var patient = new Patient();
            patient.Load(element);

            // The Id read before the bad field is kept, but UniqueId is not the Guid in the
            // element and the patient is not read-only.
            Assert.Equal("P-17", patient.Id);
            Assert.NotEqual(new Guid("3f2504e0-4f89-11d3-9a0c-0305e82c3301"), patient.UniqueId);
            Assert.False(patient.ReadOnly);
        }

        [Fact]
        public void ToStringShortensAndFallsBack()
        {
            // A 28-character last name becomes "J. " plus 27 characters plus "...": the first name
            // drops to its initial and the last name is cut by one.
            var longLast = new string('x', 28);
            Assert.Equal("J. " + new string('x', 27) + "...", new Patient { FirstName = "John", LastName = longLast }.ToString());
            // A twelve-letter first name is cut to nine letters before the dot, and the
            // 18-character last name still gains "...".
            Assert.Equal("Maximilia. " + new string('y', 18) + "...", new Patient { FirstName = "Maximilianus", LastName = new string('y', 18) }.ToString());
            Assert.Equal("Ada Byron", new Patient { FirstName = "Ada", LastName = "Byron" }.ToString());
            // The fallbacks run as follows: Id when there are no names, then the short date of
            // birth, then a single space when nothing is set.
            Assert.Equal("P-17", new Patient { Id = "P-17" }.ToString());
            var born = new DateTime(1990, 1, 2);
            Assert.Equal(born.ToShortDateString(), new Patient { DateOfBirth = born }.ToString());
            Assert.Equal(" ", new Patient().ToString());
        }

        [Fact]
        public void IsValidNeedsOneFieldAndHasDataNeedsAllNames()
        {
            // IsValid needs any one of the checked fields; Id alone or DateOfBirth alone is
            // enough.
            Assert.False(new Patient().IsValid);
            Assert.True(new Patient { Id = "P-1" }.IsValid);
            Assert.True(new Patient { DateOfBirth = new DateTime(2000, 1, 1) }.IsValid);
            // HasData needs both names; Id with only FirstName is false.
            Assert.False(new Patient { Id = "P-1", FirstName = "Ada" }.HasData);
            Assert.True(new Patient { Id = "P-1", FirstName = "Ada", LastName = "Byron" }.HasData);
        }

        [Fact]
        public void CurrentSessionComesFromTheHostOrTheTransferFile()
        {
            var patient = new Patient();
            // With no CurrentSessionAsXMLEvent handler the session is an empty string; once a
            // handler is attached its return value is used.
            Assert.Equal("", patient.CurrentXmlSession);
            patient.CurrentSessionAsXMLEvent += () => "<Session />";
            Assert.Equal("<Session />", patient.CurrentXmlSession);

            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "<Session><Test>Tymp</Test></Session>");
                string cleared = null;
                patient.ClearCurrentTransferSessionFile += f => cleared = f;
                // Setting a transfer file makes CurrentXmlSession return that file's text instead
                // of the handler's. It also raises ClearCurrentTransferSessionFile with the file
                // path.
                patient.CurrentTransferSessionFile = file;

                Assert.Equal("<Session><Test>Tymp</Test></Session>", patient.CurrentXmlSession);
                Assert.Equal(file, cleared);
            }
            finally
            {
                // The temp file is deleted in finally, so a failed assert leaves nothing behind.
                File.Delete(file);
            }
        }

        [Fact]
        public void ClearSessionAsksForDataOnly()
        {
            var patient = new Patient();
            // ClearSession must not throw when nothing subscribes; with a subscriber it passes
            // SessionChangedState.DataOnly.
            patient.ClearSession();
            SessionChangedState? state = null;
            patient.ClearCurrentSession += s => state = s;
            patient.ClearSession();
            Assert.Equal(SessionChangedState.DataOnly, state);
        }
    }
}
