using System;
using System.IO;
using System.Xml;
using Xunit;

namespace Ixtador.Tests
{
    /// <summary>
    /// The code's Windows paths are literal file names relative to the current directory on Linux,
    /// so tests that reach them share one temporary current directory and never run in parallel.
    /// </summary>
    [CollectionDefinition("CurrentDirectory", DisableParallelization = true)]
    public class CurrentDirectoryCollection
    {
    }

    public abstract class InTempDirectory : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        protected readonly string Folder = Directory.CreateTempSubdirectory().FullName;

        protected InTempDirectory()
        {
            Directory.SetCurrentDirectory(Folder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(Folder, true);
        }
    }

    public static class TestFiles
    {
        /// <summary>
        /// The example's Instrument.xml: a clinic with altitude, print settings and two users.
        /// </summary>
        public static XmlDocument SampleInstrument()
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(AppContext.BaseDirectory, "Instrument.xml"));
            return doc;
        }

        public static XmlElement Element(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        public static XmlElement NewElement(string name)
        {
            return Element("<" + name + "/>");
        }
    }
}
