/*
 * Tests for PatientList: saving to and reading from PatientList.xml in a folder, skipping invalid
 * records, adding, updating and deleting with the PatientsChanged count, reloading, and the
 * current-patient and list-text events. Named builds patients whose Id is the first name plus
 * "-1".
 */
using System.IO;
using IXTADOR.Common;
using Ixtador.Spirit.ClinicInformation.Interface;
using Xunit;

namespace Ixtador.Tests
{
    [Collection("CurrentDirectory")]
    public class PatientListTests : InTempDirectory
    {
        private static Patient Named(string first, string last)
        {
            return new Patient { FirstName = first, LastName = last, Id = first + "-1" };
        }

        [Fact]
        public void SavedListLoadsBackFromItsFolder()
        {
            var list = new PatientList();
            list.AddOrUpdate(Named("Ada", "Byron"));
            list.AddOrUpdate(Named("Alan", "Turing"));
            Directory.CreateDirectory("records");

            // Save writes into an existing folder. The constructor accepts that folder with or
            // without a trailing backslash.
            Assert.True(list.Save("records"));
            var read = new PatientList("records\\");

            Assert.Equal(new[] { "Ada Byron", "Alan Turing" }, read.ToStrings());
            // Both the order and the UniqueId survive the round trip.
            Assert.Equal(list.Patients[1].UniqueId, read.Patients[1].UniqueId);
        }

        [Fact]
        public void LoadSkipsInvalidRecords()
        {
            // Two records are written. The first has empty names, Id, gender and birth date and is
            // dropped; the second is kept. DateOfBirth is written as yyyymmdd digits.
            File.WriteAllText("clinic\\PatientList.xml",
                "<PatientList><Patient><Guid>3f2504e0-4f89-11d3-9a0c-0305e82c3301</Guid><FirstName></FirstName><LastName></LastName>" +
                "<Id></Id><Gender></Gender><DateOfBirth></DateOfBirth></Patient><Patient><Guid>3f2504e0-4f89-11d3-9a0c-0305e82c3302</Guid>" +
                "<FirstName>Grace</FirstName><LastName>Hopper</LastName><Id>G-1</Id><Gender>Female</Gender><DateOfBirth>19061209</DateOfBirth></Patient></PatientList>");

            var list = new PatientList("clinic");

            Assert.Equal("Grace", Assert.Single(list.Patients).FirstName);
            // An empty path, or a folder without the file, gives an empty list rather than
            // throwing.
            Assert.Empty(new PatientList("").Patients);
            Assert.Empty(new PatientList("elsewhere").Patients);
        }

        [Fact]
        public void AddUpdateDeleteAndClear()
        {
            var list = new PatientList();
            int changes = 0;
            list.PatientsChanged += () => changes++;
            var ada = Named("Ada", "Byron");

            // A patient whose UniqueId matches an existing one replaces it in place. The add and
            // the update together raise PatientsChanged once.
            list.AddOrUpdate(ada);
            var renamed = Named("Ada", "Lovelace");
            renamed.UniqueId = ada.UniqueId;
            list.AddOrUpdate(renamed);
            Assert.Same(renamed, Assert.Single(list.Patients));
            Assert.Equal(1, changes);

            // Patients are matched by UniqueId: ada is found although the list holds renamed. A
            // patient not in the list returns false and raises nothing.
            Assert.False(list.DeletePatient(Named("Alan", "Turing")));
            Assert.Equal(1, changes);
            Assert.True(list.DeletePatient(ada));
            Assert.Empty(list.Patients);
            Assert.Equal(2, changes);

            // Setting Patients and then calling Clear raise one change between them.
            list.Patients = new IPatient[] { ada, Named("Alan", "Turing") };
            Assert.Equal(2, list.Patients.Count);
            list.Clear();
            Assert.Empty(list.Patients);
            Assert.Equal(3, changes);
        }

        [Fact]
        public void ReloadReadsTheFolderAndAMissingFileKeepsTheList()
        {
            var list = new PatientList();
            var ada = Named("Ada", "Byron");
            list.AddOrUpdate(ada);
            list.SetCurrentPatient(ada, false);
            Directory.CreateDirectory("records");
            list.Save("records");
            list.AddOrUpdate(Named("Alan", "Turing"));

            // Reloading replaces the list held in memory with the saved one, dropping Alan. A
            // folder with no file leaves both the list and the current patient as they were.
            list.ReloadPatientList("records");
            Assert.Equal(new[] { "Ada Byron" }, list.ToStrings());

            list.ReloadPatientList("nowhere");
            Assert.Equal(new[] { "Ada Byron" }, list.ToStrings());
            Assert.Same(ada, list.CurrentPatient);
        }

        [Fact]
        public void CurrentPatientAndPatientListText()
        {
            var list = new PatientList();
            IPatient notified = null;
            list.CurrentPatientChanged += p => notified = p;
            var ada = Named("Ada", "Byron");

            // The second argument decides whether CurrentPatientChanged is raised. A null patient
            // is ignored and the current one stays.
            list.SetCurrentPatient(ada, false);
            Assert.Same(ada, list.CurrentPatient);
            Assert.Null(notified);
            list.SetCurrentPatient(null, true);
            Assert.Same(ada, list.CurrentPatient);
            list.SetCurrentPatient(ada, true);
            Assert.Same(ada, notified);

            string text = null;
            list.PatientListChanged += t => text = t;
            // An empty string raises nothing; other text is handed unchanged to
            // PatientListChanged.
            list.SavePatientList("");
            Assert.Null(text);
            list.SavePatientList("<PatientList />");
            Assert.Equal("<PatientList />", text);
        }
    }
}
