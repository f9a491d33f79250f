/*
 * Tests the fixed Stimulus instances. They cover lookup by key, by reflex type with frequency, and
 * by instance, along with their labels and integer values. They also check that a Stimulus
 * survives an XmlSerializer round trip inside the Holder wrapper.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using IA.Common.GeneralHardware.Impedance;
using Ixtador.Imp.Common.DataStructures;
using Ixtador.Spirit.DataStructures;
using Xunit;

namespace Ixtador.Tests
{
    public class StimulusTests
    {
        /// <summary>
        /// XmlSerializer only handles public types, so the wrapper is public and has a settable
        /// property.
        /// </summary>
        public class Holder
        {
            public Stimulus Stimulus { get; set; }
        }

        [Fact]
        public void LabelsComeFromTheEmbeddedResources()
        {
            // Both labels are read from embedded resources, covering Stimulus and Duration.
            Assert.Equal("Cal", Stimulus.External.Abbreviation);
            Assert.Equal("30 s", Duration.Thirty.ToString());
        }

        [Fact]
        public void GetFindsByKeyTypeAndFrequencyAndInstance()
        {
            Assert.Same(Stimulus.ClickNoise, Stimulus.Get("Click"));
            // For Frequency the number must match a listed tone, so 750 gives null. For
            // HighPassNoise the same 750 still returns HighBandNoise.
            Assert.Same(Stimulus.TwoThousand, Stimulus.Get(ReflexStimulusType.Frequency, 2000));
            Assert.Null(Stimulus.Get(ReflexStimulusType.Frequency, 750));
            Assert.Same(Stimulus.HighBandNoise, Stimulus.Get(ReflexStimulusType.HighPassNoise, 750));
            Assert.Same(Stimulus.FourThousand, Stimulus.Get(Stimulus.FourThousand));
        }

        [Fact]
        public void UnknownKeyAndNoneThrow()
        {
            // An unknown key and the None instance both throw a plain Exception.
            Assert.Throws<Exception>(() => Stimulus.Get("Chirp"));
            Assert.Throws<Exception>(() => Stimulus.Get(Stimulus.None));
        }

        [Fact]
        public void AbbreviationAndFrequencies()
        {
            Assert.Equal("1000", Stimulus.OneThousand.Abbreviation);
            Assert.Equal("Click", Stimulus.ClickNoise.Abbreviation);
            // Casting to int gives the tone frequency. A noise stimulus casts to 0, yet its
            // DgsStimulusFrequency is 500.
            Assert.Equal(1000, (int)Stimulus.OneThousand);
            Assert.Equal(0, (int)Stimulus.BroadBandNoise);
            Assert.Equal(500, Stimulus.BroadBandNoise.DgsStimulusFrequency);
        }

        [Fact]
        public void XmlSerializerRoundTripGivesAnEqualStimulus()
        {
            var serializer = new XmlSerializer(typeof(Holder));
            var writer = new StringWriter();
            serializer.Serialize(writer, new Holder { Stimulus = Stimulus.LowBandNoise });

            var read = (Holder)serializer.Deserialize(new StringReader(writer.ToString()));

            // The serialized XML holds "LowPass" as element text, and the read-back value keeps
            // its LowPassNoise type.
            Assert.Contains(">LowPass<", writer.ToString());
            Assert.Equal(Stimulus.LowBandNoise, read.Stimulus);
            Assert.Equal(ReflexStimulusType.LowPassNoise, read.Stimulus.DgsStimulusType);

            writer = new StringWriter();
            // None round-trips through the serializer even though Stimulus.Get(None) throws.
            serializer.Serialize(writer, new Holder { Stimulus = Stimulus.None });
            read = (Holder)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(Stimulus.None, read.Stimulus);
        }
    }
}
