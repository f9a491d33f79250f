/*
 * Command-line sample that loads an instrument settings file and prints the clinic, its altitude
 * when one is set, and each user with an admin mark. It optionally checks the second argument
 * against the first user's password, then lists every stimulus with its abbreviation.
 */
using System;
using Ixtador.Imp.Common.DataStructures;
using IXTADOR.Common;

namespace Example
{
    /// <summary>
    /// Reads an Instrument.xml as the instrument software does and prints what it holds.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exit code 1 means no usable path was given; 0 is returned once everything is
            // printed.
            if (args.Length == 0 || string.IsNullOrEmpty(args[0]))
            {
                Console.WriteLine("usage: Example <Instrument.xml> [password of the first user]");
                return 1;
            }

            var instrument = new Instrument(args[0]);
            // The cast works only while the Clinic property holds a Clinic; any other
            // implementation throws InvalidCastException.
            var clinic = (Clinic)instrument.Clinic;
            Console.WriteLine("Clinic: " + clinic.Name);
            if (clinic.UsageAltitude != null)
            {
                Console.WriteLine("Altitude: " + clinic.UsageAltitude.Value + " " + clinic.UsageAltitude.Unit);
            }

            foreach (var user in instrument.UserList)
            {
                Console.WriteLine("User: " + user.Name + (user.IsAdmin ? " (admin)" : ""));
            }

            // Both conditions guard UserList[0], so an empty user list never gets indexed.
            if (args.Length > 1 && instrument.UserList.Count > 0)
            {
                bool matches = instrument.UserList[0].ComparePassword(args[1]);
                Console.WriteLine("Password of " + instrument.UserList[0].Name + (matches ? " matches" : " does not match"));
            }

            foreach (Stimulus stimulus in Stimulus.AllValues)
            {
                Console.WriteLine("Stimulus: " + stimulus + " [" + stimulus.Abbreviation + "]");
            }

            return 0;
        }
    }
}
