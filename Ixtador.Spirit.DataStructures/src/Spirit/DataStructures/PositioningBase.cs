/*
 * Serializes axis positioning objects to XML by tagging the element with the runtime type's full
 * name. Load restores them by checking that name against the known positioning types. Subclasses
 * call base.Save first and then add their own elements. TympTickPositioning and
 * TympLabelPositioning work out interval, bounds and decimal precision from a value range in their
 * constructors.
 */
using System;
using System.Xml;
using Ixtador.Spirit.XmlTools;

namespace Ixtador.Spirit.DataStructures
{
    public abstract class PositioningBase
    {
        public virtual void Save(XmlElement element)
        {
            // The full type name is the tag, so renaming or moving a positioning class changes
            // what Load recognizes.
            XmlHelper.WriteAttribute(element, "Type", GetType().FullName);
        }

        public static IPositioning Load(XmlElement element)
        {
            return GetPositioning(element);
        }

        private static IPositioning GetPositioning(XmlElement axisElement)
        {
            // A missing Type attribute gives an empty string and throws; a present but
            // unrecognized name falls through and returns null.
            var axisType = XmlHelper.GetAttribute<string>(axisElement, "Type", "");
            if (string.IsNullOrEmpty(axisType))
                throw new Exception("Unable to deserialize IAxisScaling into known type");

            IPositioning scale = null;
            if (axisType == typeof(FixedIntervalPositioning).FullName)
            {
                scale = FixedIntervalPositioning.Load(axisElement);
            }
            else if (axisType == typeof(TympTickPositioning).FullName)
            {
                scale = FixedIntervalPositioning.Load(axisElement);
            }
            else if (axisType == typeof(TympLabelPositioning).FullName)
            {
                scale = FixedIntervalPositioning.Load(axisElement);
            }
            return scale;
        }
    }

    public class TympTickPositioning : FixedIntervalPositioning
    {
        public TympTickPositioning(double minVal, double maxVal)
        {
            var dif = maxVal - minVal;
            // Ranges over 20 use a coarse grid: over 100 the range is divided by 100 and
            // multiplied by 10, otherwise divided by 10. For -400 to 200 the range is 600, so
            // Interval is 60, Min rounds to -420 and Max to 180.
            if (dif > 20)
            {
                var divi = dif > 100 ? 100 : 10;
                var mult = divi == 10 ? 1 : 10;
                this.Interval = Math.Round(dif / divi) * mult;
                // Math.Round uses banker's rounding, so a bound exactly halfway between grid steps
                // goes to the even multiple.
                this.Min = Math.Round(minVal / this.Interval) * this.Interval;
                this.Max = Math.Round(maxVal / this.Interval) * this.Interval;
                this.Precision = 0;
                return;
            }
            this.Min = minVal;
            this.Max = maxVal;
            // Smaller ranges keep the given bounds and step by 0.1, 0.5, 1 or 2 as the range
            // grows; 0 to 4 steps by 0.5.
            this.Interval = dif <= 1 ? 0.1 : dif <= 5 ? 0.5 : dif <= 10 ? 1 : 2;
            // Precision is 0 only when both bounds and the interval are whole numbers; 0 to 4 by
            // 0.5 gets precision 1.
            this.Precision = this.Max % 1 == 0 && this.Min % 1 == 0 && this.Interval % 1 == 0 ? 0 : 1;
        }
    }

    public class TympLabelPositioning : FixedIntervalPositioning
    {
        public TympLabelPositioning(double minVal, double maxVal)
        {
            var dif = maxVal - minVal;

            if (dif > 20)
            {
                var divi = dif > 100 ? 100 : 10;
                var mult = divi == 10 ? 1 : 10;
                this.Interval = Math.Round(dif/divi)*mult;
                this.Min = Math.Round(minVal/this.Interval)*this.Interval;
                this.Max = Math.Round(maxVal/this.Interval)*this.Interval;
                this.Precision = 0;
                return;
            }
            // For small ranges the label steps are coarser than the tick steps: 0.2 up to a range
            // of 1, 0.5 up to 3, then 1 up to 10 and 2 up to 20.
            this.Interval = dif <= 1 ? 0.2 : dif <= 3 ? 0.5 : dif <= 10 ? 1 : dif <= 20 ? 2 : dif/10;
            // Min is raised to the first multiple of the interval at or above minVal, so -0.3 with
            // step 0.2 becomes -0.2; Max keeps the given value.
            this.Min = Math.Ceiling(minVal/this.Interval)*this.Interval;
            this.Max = maxVal;
            this.Precision =this.Max%1==0 && this.Min %1==0 && this.Interval %1==0? 0 : 1;
        }
    }
}
