/*
 * Defines the reflex stimuli as static instances: pure tones, noise bands, click, external and
 * non-acoustic. Each has a string key, a localized label, a stimulus type, a frequency and an
 * optional abbreviation. Callers can look stimuli up by key or by type and frequency. CircularList
 * subsets group the instances for different test setups. The cursor lives in each list, so a
 * selection made on one of these static lists is shared by all code that uses it. XML holds only
 * the key, and ReadXml copies the rest from the predefined instance with that key.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IA.Common.GeneralHardware.Impedance;
using Ixtador.Spirit.DataStructures;
using Ixtador.Spirit.DataStructures.Properties;

namespace Ixtador.Imp.Common.DataStructures
{
    public class Stimulus : IXmlSerializable
    {
        /// <summary>
        /// The key is the identity: Equals, both key lookups and the XML form all use it, while
        /// label is the display text taken from resources.
        /// </summary>
        private string key;
        private string label;
        private ReflexStimulusType type;
        /// <summary>
        /// Pure tones hold their own value here; noise, click, external and non-acoustic stimuli
        /// hold 0, and None holds -1.
        /// </summary>
        private int frequency;
        /// <summary>
        /// Only External and NonAcoustic set a non-empty abbreviation; every other stimulus relies
        /// on the fallbacks in Abbreviation.
        /// </summary>
        private string abbr;

        /// <summary>
        /// The three shorter private constructors chain into the full one, supplying frequency 0
        /// and an empty abbreviation where those are not given.
        /// </summary>
        private Stimulus(string key, string label, ReflexStimulusType type) :
            this(key, label, type, 0, string.Empty)
        {}

        private Stimulus(string key, string label, ReflexStimulusType type, string abbr) :
            this(key, label, type, 0, abbr)
        {}

        private Stimulus(string key, string label, ReflexStimulusType type, int frequency) :
            this(key, label, type, frequency, string.Empty)
        {}

        private Stimulus(string key, string label, ReflexStimulusType type, int frequency, string abbr)
        {
            this.key = key;
            this.label = label;
            this.type = type;
            this.frequency = frequency;
            this.abbr = abbr;
        }

        /// <summary>
        /// Leaves every field at its default so XmlSerializer can create an instance; ReadXml then
        /// fills the fields from the key.
        /// </summary>
        public Stimulus()
        {
            
        }

        /// <summary>
        /// None uses frequency -1 and is kept out of every list, so Get by key or by type/frequency
        /// never returns it; ReadXml matches it on its own.
        /// </summary>
        public static readonly Stimulus None = new Stimulus("None", Resources.None, ReflexStimulusType.Frequency, -1);
        public static readonly Stimulus TwoFifty = new Stimulus("PureTone250", Resources.PureTone250Stimulus, ReflexStimulusType.Frequency, frequency: 250);
        public static readonly Stimulus FiveHundred = new Stimulus("PureTone500", Resources.PureTone500Stimulus, ReflexStimulusType.Frequency, frequency: 500);
        public static readonly Stimulus OneThousand = new Stimulus("PureTone1000", Resources.PureTone1000Stimulus, ReflexStimulusType.Frequency, frequency: 1000);
        public static readonly Stimulus TwoThousand = new Stimulus("PureTone2000", Resources.PureTone2000Stimulus, ReflexStimulusType.Frequency, frequency: 2000);
        public static readonly Stimulus FourThousand = new Stimulus("PureTone4000", Resources.PureTone4000Stimulus, ReflexStimulusType.Frequency, frequency: 4000);
        public static readonly Stimulus LowBandNoise = new Stimulus("LowPass", Resources.LowBandNoiseStimulus, ReflexStimulusType.LowPassNoise);
        public static readonly Stimulus HighBandNoise = new Stimulus("HighPass", Resources.HighBandNoiseStimulus, ReflexStimulusType.HighPassNoise);
        public static readonly Stimulus BroadBandNoise = new Stimulus("BroadBand", Resources.BroadBandNoiseStimulus, ReflexStimulusType.BroadbandNoise);
        public static readonly Stimulus ClickNoise = new Stimulus("Click", Resources.ClickStimulus, ReflexStimulusType.ClickStimulus);
        public static readonly Stimulus External = new Stimulus("External", Resources.ExternalStimulus, ReflexStimulusType.ExternalTrigger, Resources.ExternalStimulusShort);
        public static readonly Stimulus NonAcoustic = new Stimulus("Non-Acoustic", Resources.NonAcousticStimulus, ReflexStimulusType.NonAcoustic, Resources.NonAcousticStimulusShort);


        /// <summary>
        /// AllValues is the table that every lookup searches, so a stimulus left out of it cannot
        /// be found by key or by type.
        /// </summary>
        public static readonly CircularList<Stimulus> AllValues = new CircularList<Stimulus>
            { 
                TwoFifty,
                FiveHundred, 
                OneThousand,
                TwoThousand,
                FourThousand,
                BroadBandNoise, 
                LowBandNoise, 
                HighBandNoise,
                ClickNoise,
                External,
                NonAcoustic
            };

        /// <summary>
        /// The autosequence list drops External and NonAcoustic. ScreenerReflexValues keeps 500 to
        /// 4000 plus broadband noise, and FrequenciesOnly keeps just the four tones from 500 to
        /// 4000.
        /// </summary>
        public static readonly CircularList<Stimulus> AutosequenceValues = new CircularList<Stimulus>
            {
                TwoFifty, 
                FiveHundred, 
                OneThousand,
                TwoThousand,
                FourThousand,
                BroadBandNoise, 
                LowBandNoise, 
                HighBandNoise,
                ClickNoise
            };

        public static readonly CircularList<Stimulus> ScreenerReflexValues = new CircularList<Stimulus>
        {
            FiveHundred, 
            OneThousand,
            TwoThousand,
            FourThousand,
            BroadBandNoise, 
        };

        public static readonly CircularList<Stimulus> FrequenciesOnly = new CircularList<Stimulus>
            { 
                FiveHundred, 
                OneThousand,
                TwoThousand,
                FourThousand
            };

        /// <summary>
        /// Matches on the other stimulus's key, so a deserialized copy resolves to the shared
        /// static instance; a key not in AllValues throws.
        /// </summary>
        public static Stimulus Get(Stimulus other)
        {
            foreach (var f in AllValues)
                if (f.Key == other.key)
                    return f;
            throw new Exception("Stimulus " + other.key + " is not defined.");
        }

        public static Stimulus Get(string key)
        {
            foreach (var f in AllValues)
                if (f.Key == key)
                    return f;
            throw new Exception("Stimulus " + key + " is not defined.");
        }

        /// <summary>
        /// For the Frequency type both type and frequency must match: (Frequency, 2000) gives
        /// TwoThousand. For other types the frequency is ignored and the first entry of that type
        /// is returned. No match gives null, unlike the key lookups, which throw.
        /// </summary>
        public static Stimulus Get(ReflexStimulusType reflexStimulusType, int frequency)
        {
            return reflexStimulusType == ReflexStimulusType.Frequency 
                ? AllValues.FirstOrDefault(s => s.DgsStimulusType == reflexStimulusType && s.DgsStimulusFrequency == frequency) 
                : AllValues.FirstOrDefault(s => s.DgsStimulusType == reflexStimulusType);
        }

        public string Key 
        { 
            get { return key; } 
        }

        /// <summary>
        /// Returns the raw frequency field, so noise types give 0 and None gives -1, whereas
        /// DgsStimulusFrequency reports 500 for the 0 case.
        /// </summary>
        public static implicit operator int(Stimulus f)
        {
            return f.frequency;
        }

        public ReflexStimulusType DgsStimulusType
        {
            get { return type; }
        }

        /// <summary>
        /// A frequency of 0 is reported as 500, so noise, click, external and non-acoustic stimuli
        /// all give 500. Tones give their own value and None gives -1.
        /// </summary>
        public int DgsStimulusFrequency
        {
            get 
            {
                if (frequency != 0)
                return frequency;
                return 500;
            }
        }

        /// <summary>
        /// Falls back in order: explicit abbreviation first, then the frequency as an invariant
        /// string for tones (TwoFifty gives "250"), then the label.
        /// </summary>
        public string Abbreviation
        {
            get
            {
                if (!string.IsNullOrEmpty(abbr))
                    return abbr;

                if (type == ReflexStimulusType.Frequency)
                    return frequency.ToString(CultureInfo.InvariantCulture);

                return label;
            }
        }

        public override string ToString()
        {
            return label;
        }

        /// <summary>
        /// Equality is by key only, so copies built by ReadXml compare equal to the static
        /// instances.
        /// </summary>
        public override bool Equals(object obj)
        {
            var that = obj as Stimulus;
            if (that == null)
                return false;
            return Key == that.Key;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Restores every field from the matching predefined stimulus.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // When positioned on an element, its content is read; otherwise the current content,
            // such as an attribute value, is read.
            var e = reader.NodeType == XmlNodeType.Element ? reader.ReadElementContentAsString() : reader.ReadContentAsString();
            // None is checked first because Get searches only AllValues; any other unknown key
            // throws from Get before a field is changed.
            var that = e == None.key ? None : Get(e);
            type = that.type;
            key = that.key;
            frequency = that.frequency;
            label = that.label;
            abbr = that.abbr;
        }

        public void WriteXml(XmlWriter writer)
        {
            // Only the key is written; label, type, frequency and abbreviation are rebuilt from it
            // on read.
            writer.WriteValue(Key);
        }
    }
}
