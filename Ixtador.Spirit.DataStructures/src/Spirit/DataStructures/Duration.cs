/*
 * Represents a test duration as a whole number with a unit, seconds for every predefined step, and
 * a localized label. Steps from 10 to 60 are grouped into CircularLists. GetTestDuration looks a
 * number up in AllValues and builds a "custom" instance when it is not listed. XML stores the
 * number in a "value" attribute, and ReadXml resolves it through GetTestDuration, so listed values
 * come back with their predefined label.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Globalization;
using Resources = Ixtador.Spirit.DataStructures.Properties.Resources;

namespace Ixtador.Spirit.DataStructures
{
    public class Duration : IXmlSerializable
    {
        public static readonly Duration Sixty = new Duration("60 " + Resources.Seconds, 60);
        public static readonly Duration Fifty = new Duration("50 " + Resources.Seconds, 50);
        public static readonly Duration Fourty = new Duration("40 " + Resources.Seconds, 40);
        public static readonly Duration Thirty = new Duration("30 " + Resources.Seconds, 30);
        public static readonly Duration Twenty = new Duration("20 " + Resources.Seconds, 20);
        public static readonly Duration Ten = new Duration("10 " + Resources.Seconds, 10);
        /// <summary>
        /// Zero is not in AllValues, so Get(0) returns null and GetTestDuration(0) builds a custom
        /// instance.
        /// </summary>
        public static readonly Duration Zero = new Duration("0 " + Resources.Seconds, 0);

        public static readonly CircularList<Duration> AllValues = new CircularList<Duration>
            { 
                Sixty,
                Fifty,
                Fourty,
                Thirty,
                Twenty,
                Ten
            };

        /// <summary>
        /// ETFPerforatedValues keeps only the steps from 30 to 60.
        /// </summary>
        public static readonly CircularList<Duration> ETFPerforatedValues = new CircularList<Duration>
            { 
                Sixty,
                Fifty,
                Fourty,
                Thirty
            };

        private string label;
        private int time = 0;
        private Units currentDurationUnit;

        public Duration() { }

        /// <summary>
        /// Every predefined duration uses seconds; the unit can be set otherwise only through the
        /// three-argument constructor.
        /// </summary>
        private Duration(string label, int time) : this(label, time, Units.Seconds) { }

        private Duration(string label, int time, Units durationUnit)
        {
            this.label = label;
            this.time = time;
            this.currentDurationUnit = durationUnit;
        }

        /// <summary>
        /// Compares through the implicit int conversion and returns null for any number not in
        /// AllValues, such as 45 or 0.
        /// </summary>
        public static Duration Get(int key)
        {
            return AllValues.Where(dur => dur == key).
                FirstOrDefault();
        }

        public static implicit operator int(Duration p)
        {
            return p.time;
        }

        public override string ToString()
        {
            return label;
        }

        public Units CurrentDurationUnit
        {
            get { return currentDurationUnit; }
        }

        /// <summary>
        /// Seconds are scaled by 1000, so Thirty gives 30000; milliseconds pass through unchanged;
        /// any other unit throws NotImplementedException.
        /// </summary>
        public int Milliseconds
        {
            get
            {
                if (this.currentDurationUnit == Units.Seconds)
                {
                    return this.time * 1000;
                }
                else if (this.currentDurationUnit == Units.Milliseconds)
                {
                    return this.time;
                }

                throw new NotImplementedException(
                    string.Format("conversion from {0} to milliseconds is not implemented yet", this.currentDurationUnit));
            }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            string sweepDuration = reader.GetAttribute("value");
            // A missing or empty attribute falls back to Fifty's value, 50.
            if (string.IsNullOrEmpty(sweepDuration))
            {
                sweepDuration = ((int)Fifty).ToString(CultureInfo.InvariantCulture);
            }
            // Parsing is culture-invariant. Non-numeric text throws FormatException, while a
            // number outside AllValues, such as 45, yields a custom duration.
            var that = GetTestDuration(int.Parse(sweepDuration, CultureInfo.InvariantCulture));
            this.time = that.time;
            this.currentDurationUnit = that.CurrentDurationUnit;
            this.label = that.label;
        }

        public static Duration GetTestDuration(int durationValue)
        {
            // Unlisted values get a new instance labelled "custom" in seconds, so 45 gives a
            // 45-second duration with the label "custom".
            return AllValues.FirstOrDefault(sp => sp.time.Equals(durationValue)) ?? new Duration("custom", durationValue);
        }

        public override bool Equals(object obj)
        {
            var that = obj as Duration;
            if (that == null)
                return false;
            // Time, upper-cased label and unit must all match, so two durations with the same time
            // but different labels are not equal.
            return this.time == that.time && this.label.ToUpper() == that.label.ToUpper() && this.currentDurationUnit.Equals(that.currentDurationUnit);
        }

        public void WriteXml(XmlWriter writer)
        {
            // Only the number is written, via the int conversion; the label and unit come back
            // from the lookup on read.
            writer.WriteAttributeString("value", ((int)this).ToString(CultureInfo.InvariantCulture));
        }
    }
}
