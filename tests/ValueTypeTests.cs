/*
 * Tests the small value types that stand for admittance, client age, duration, pressure range,
 * probe frequency, step size, stimulus ear, test direction, units and XY points. Each test checks
 * lookup by key or number, what an unknown key falls back to or throws, and how ReadXml and
 * WriteXml read and write element text or attributes. The Reader and Written helpers feed ReadXml
 * and capture WriteXml output.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using IA.Common.GeneralHardware.Impedance;
using Ixtador.Spirit.DataStructures;
using Xunit;

namespace Ixtador.Tests
{
    public class ValueTypeTests
    {
        /// <summary>
        /// MoveToContent puts the reader on the root element, where each ReadXml expects to start.
        /// </summary>
        private static XmlReader Reader(string xml)
        {
            var reader = XmlReader.Create(new StringReader(xml));
            reader.MoveToContent();
            return reader;
        }

        /// <summary>
        /// WriteXml writes only content or attributes, so this helper wraps it in a V element and
        /// omits the declaration to allow exact string compares.
        /// </summary>
        private static string Written(Action<XmlWriter> write)
        {
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("V");
                write(writer);
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        [Fact]
        public void AdmittanceFallsBackToBgWhichSplitsIntoItsParts()
        {
            Assert.Same(Admittance.G, Admittance.Get("G"));
            Assert.Same(Admittance.BG, Admittance.Get("B/G"));
            // An unknown key such as "Z" falls back to BG, which splits into B and G and has the
            // label "BG" without the slash.
            Assert.Same(Admittance.BG, Admittance.Get("Z"));
            Assert.Equal(new[] { "B", "G" }, Admittance.BG.AsStrings());
            Assert.Equal(new[] { "Y" }, Admittance.Y.AsStrings());
            Assert.Equal("BG", Admittance.BG.TransformedLabel);
        }

        [Fact]
        public void ClientAgeDefaultsToAdult()
        {
            Assert.Same(ClientAge.Infant, ClientAge.Get("Infant"));
            // An unknown age key gives Adult; ReadXml then takes the element text and writes it
            // back unchanged.
            Assert.Same(ClientAge.Adult, ClientAge.Get("Toddler"));
            Assert.Equal("Adult", ClientAge.Adult.ToString());

            var read = new ClientAge();
            read.ReadXml(Reader("<A>Infant</A>"));
            Assert.Equal("Infant", read.ToString());
            Assert.Equal("<V>Infant</V>", Written(read.WriteXml));
        }

        [Fact]
        public void DurationLookupsCustomValuesAndXml()
        {
            // 45 is not listed, so a custom duration labelled "custom" is created with 45000 ms. A
            // listed 30 returns the shared Thirty, while Get(25) returns null instead of creating
            // one.
            var custom = Duration.GetTestDuration(45);
            Assert.Equal("custom", custom.ToString());
            Assert.Equal(45000, custom.Milliseconds);
            Assert.Same(Duration.Thirty, Duration.GetTestDuration(30));
            Assert.Same(Duration.Twenty, Duration.Get(20));
            Assert.Null(Duration.Get(25));

            var fromXml = new Duration();
            // With no value attribute ReadXml gives Fifty; value="40" reads as 40 and is written
            // back as an attribute.
            fromXml.ReadXml(Reader("<D />"));
            Assert.Equal(Duration.Fifty, fromXml);
            fromXml.ReadXml(Reader("<D value=\"40\" />"));
            Assert.Equal(40, (int)fromXml);
            Assert.Equal("<V value=\"40\" />", Written(fromXml.WriteXml));
        }

        [Fact]
        public void OnOffSwitchFromStringAndBool()
        {
            Assert.Same(OnOffSwitch.On, OnOffSwitch.FromString("On"));
            // FromString matches case-sensitively: "on" gives Off.
            Assert.Same(OnOffSwitch.Off, OnOffSwitch.FromString("on"));
            Assert.Same(OnOffSwitch.On, OnOffSwitch.FromBool(true));
            Assert.Same(OnOffSwitch.Off, OnOffSwitch.FromBool(false));
        }

        [Fact]
        public void PressureRangeLimitsAndStopPressure()
        {
            // Normal accepts 200.04 but not 200.06 at the top, and -400 but not -400.1 at the
            // bottom.
            Assert.True(PressureRange.Normal.InRange(200.04));
            Assert.False(PressureRange.Normal.InRange(200.06));
            Assert.True(PressureRange.Normal.InRange(-400));
            Assert.False(PressureRange.Normal.InRange(-400.1));
            Assert.True(PressureRange.Wide.InRange(-600));
            // Normal stops at -400 going left and Wide at 400 going right; an unknown name such as
            // "Narrow" gives Normal.
            Assert.Equal(-400, PressureRange.Normal.GetStopPressure(TestDirection.Left));
            Assert.Equal(400, PressureRange.Wide.GetStopPressure(TestDirection.Right));
            Assert.Same(PressureRange.Wide, PressureRange.Get("Wide"));
            Assert.Same(PressureRange.Normal, PressureRange.Get("Narrow"));

            var read = new PressureRange();
            read.ReadXml(Reader("<P>Wide</P>"));
            Assert.True(read.InRange(-500));
            Assert.Equal("Wide", read.ToString());
        }

        [Fact]
        public void ProbeFrequencyParsesKeysAndCreatesUnlistedOnes()
        {
            // "678Hz" finds the listed frequency and "0Invalid" gives NA. "800Hz" creates an
            // unlisted 800 with that key, but the numeric lookup of 800 still returns null. A
            // non-numeric prefix throws FormatException.
            Assert.Same(ProbeFrequency.SixSeventyEight, ProbeFrequency.GetProbeFrequency("678Hz"));
            Assert.Same(ProbeFrequency.NA, ProbeFrequency.GetProbeFrequency("0Invalid"));
            var created = ProbeFrequency.GetProbeFrequency("800Hz");
            Assert.Equal(800, (int)created);
            Assert.Equal("800Hz", created.Key);
            Assert.Null(ProbeFrequency.GetProbeFrequency(800));
            Assert.Same(ProbeFrequency.OneThousand, ProbeFrequency.GetProbeFrequency(1000));
            Assert.Throws<FormatException>(() => ProbeFrequency.GetProbeFrequency("lowHz"));
        }

        [Fact]
        public void ReflexTimingUnknownKeyThrowsAndReadXmlKeepsTheLabel()
        {
            Assert.Same(ReflexTiming.Manual, ReflexTiming.Get("Manual"));
            Assert.Throws<Exception>(() => ReflexTiming.Get("Slow"));

            var read = new ReflexTiming();
            read.ReadXml(Reader("<R>Manual</R>"));
            Assert.Equal("Manual", read.ToString());
        }

        [Fact]
        public void StartPressureMatchesWithinTolerance()
        {
            // 199.9 is within tolerance of TwoHundred, while 225 becomes a custom pressure. Within
            // EtfPerforatedMaxPressures, 0 is not listed, so it is a custom value unequal to Zero.
            Assert.Same(StartPressure.TwoHundred, StartPressure.GetStartPressure(199.9));
            var custom = StartPressure.GetStartPressure(225);
            Assert.Equal("custom", custom.ToString());
            Assert.Equal(225, (int)custom);
            var notListed = StartPressure.Get(StartPressure.EtfPerforatedMaxPressures, 0);
            Assert.Equal("custom", notListed.ToString());
            Assert.NotEqual(StartPressure.Zero, notListed);
            Assert.Same(StartPressure.MinusFifty, StartPressure.Get(StartPressure.EtfPerforatedMaxPressures, -50));
        }

        [Fact]
        public void StepSizeFallsBackToFiveAndReadsItsXml()
        {
            // An unlisted 3 falls back to Five.
            Assert.Same(StepSize.Five, StepSize.Get(3));
            Assert.Same(StepSize.Ten, StepSize.Get(10));

            var read = new StepSize();
            read.ReadXml(Reader("<S>2</S>"));
            Assert.Equal(StepSize.Two, read);
            Assert.Equal("<V>2</V>", Written(read.WriteXml));
        }

        [Fact]
        public void StimulusEarIgnoresCaseAndWritesTheKey()
        {
            // Keys match regardless of case; "Both" throws.
            Assert.Same(StimulusEar.Contra, StimulusEar.Get("CONTRA"));
            Assert.Equal(OutputType.Ipsi, StimulusEar.Get("ipsi").DgsStimulusEar);
            Assert.Throws<Exception>(() => StimulusEar.Get("Both"));
            Assert.Equal("<V>Contra</V>", Written(StimulusEar.Contra.WriteXml));

            // Passing true lets Activator use the parameterless constructor even when it is not
            // public.
            var read = (StimulusEar)Activator.CreateInstance(typeof(StimulusEar), true);
            read.ReadXml(Reader("<E>Contra</E>"));
            Assert.Equal(OutputType.Contra, read.DgsStimulusEar);
        }

        [Fact]
        public void TestDirectionLookupAndOpposite()
        {
            // An empty key gives null, while an unknown one throws; "NegativeToPositive" maps to
            // Right.
            Assert.Null(TestDirection.Get(""));
            Assert.Same(TestDirection.Right, TestDirection.Get("NegativeToPositive"));
            Assert.Throws<Exception>(() => TestDirection.Get("Up"));
            Assert.Same(TestDirection.Right, TestDirection.Left.Opposite);
            Assert.Same(TestDirection.Left, TestDirection.Right.Opposite);
        }

        [Fact]
        public void UnitsMatchTheLongLabelAndConvertToTheirScale()
        {
            // "sec" matches Seconds, "s" gives None, and "DAPA" still finds Decapascals.
            Assert.Same(Units.Seconds, Units.Get("sec"));
            Assert.Same(Units.None, Units.Get("s"));
            Assert.Same(Units.Decapascals, Units.Get("DAPA"));
            // Multiplying 1500 by Seconds gives 1.5, a scale of one thousandth.
            Assert.Equal(1.5, 1500 * Units.Seconds, 10);
        }

        [Fact]
        public void XYPointPrintsTwoDecimals()
        {
            var previous = CultureInfo.CurrentCulture;
            // Invariant culture fixes the decimal point as "."; the previous culture is restored
            // in finally.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("(1.50,-2.25)", new XYPoint(1.5, -2.25).ToString());
            }
            finally
            {
                CultureInfo.CurrentCulture = previous;
            }
        }
    }
}
