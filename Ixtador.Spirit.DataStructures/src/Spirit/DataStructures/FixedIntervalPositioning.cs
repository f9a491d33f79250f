/*
 * Describes evenly spaced positions between a minimum and a maximum. The positions are walked
 * upward from Min or downward from Max, depending on the start value. Save and Load carry Min, Max
 * and Interval through XML child elements, with the type name written by the base class. On load
 * the constructor recomputes precision and sets the start value to Min.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ixtador.Spirit.XmlTools;

namespace Ixtador.Spirit.DataStructures
{
    public class FixedIntervalPositioning : PositioningBase, IPositioning
    {
        private double startValue;
        public FixedIntervalPositioning()
        {
            this.startValue=0;
        }
        public FixedIntervalPositioning(double min, double max, double interval)
        {
            this.Min = min;
            this.Max = max;
            this.Interval = interval;
            // Whole intervals get zero decimals and fractional ones get one, so an interval of 0.5
            // gives precision 1.
            this.Precision = this.Interval%1 == 0 ? 0 : 1;
            this.startValue = min;
        }

        public double StartValue
        {
            get
            {
                return startValue;
            }
            set
            {
                // Snaps to Max only when the value equals Max exactly; any other value, including
                // one between the bounds, becomes Min.
                startValue = value == this.Max ? this.Max : this.Min;
            }
        }
        public IEnumerable<double> Positions
        {
            get
            {
                var positions = new List<double>();
                // A zero or negative interval returns an empty list, which keeps the loops below
                // from running forever.
                if (this.Interval <= 0)
                    return positions;
                // A start value equal to Min walks upward; any other start value walks downward
                // from Max.
                if (this.startValue == this.Min)
                {
                    // Each step is rounded to three decimals so repeated additions land exactly on
                    // the bounds; Min -1, Max 1 and Interval 0.5 give -1, -0.5, 0, 0.5 and 1.
                    for (double i = this.Min; i <= this.Max; i = Math.Round(i + this.Interval, 3))
                    {
                        positions.Add(i);
                    }
                }
                else
                {
                    for (double i = this.Max; i >= this.Min; i = Math.Round(i - this.Interval, 3))
                    {
                        positions.Add(i);
                    }
                }
                return positions;
            }
        }

        public int Precision {get; set; }
        public double Min {get; set; }
        public double Max {get; set; }
        public double Interval {get; set; }

        public int Intervals
        {
            // Counts both ends and truncates: -1 to 1 by 0.5 gives 2 / 0.5 + 1 = 5.
            get { return (int)(((this.Max - this.Min) / this.Interval) + 1); }
        }

        public override void Save(XmlElement element)
        {
            base.Save(element);

            XmlHelper.AddElement(element, "Min", XmlConvert.ToString(this.Min));
            XmlHelper.AddElement(element, "Max", XmlConvert.ToString(this.Max));
            XmlHelper.AddElement(element, "Interval", XmlConvert.ToString(this.Interval));
        }

        /// <summary>
        /// All three elements must be present; the constructor then recomputes precision and sets
        /// the start value to Min.
        /// </summary>
        public static FixedIntervalPositioning Load(XmlElement element)
        {
            return new FixedIntervalPositioning(
                XmlConvert.ToDouble(XmlHelper.SelectSingleNode(element, "Min").InnerText),
                XmlConvert.ToDouble(XmlHelper.SelectSingleNode(element, "Max").InnerText),
                XmlConvert.ToDouble(XmlHelper.SelectSingleNode(element, "Interval").InnerText)
            );
        }
    }
}
