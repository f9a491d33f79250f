/*
 * Provides On and Off as static instances with localized labels, obtainable from a bool or from
 * label text.
 */
using System.Linq;
using Resources = Ixtador.Spirit.DataStructures.Properties.Resources;

namespace Ixtador.Spirit.DataStructures
{
    public class OnOffSwitch
    {
        public static readonly OnOffSwitch Off = new OnOffSwitch(Resources.Off);
        public static readonly OnOffSwitch On = new OnOffSwitch(Resources.On);

        public static readonly CircularList<OnOffSwitch> AllValues = new CircularList<OnOffSwitch>
            { 
                Off,
                On
            };

        private readonly string label;

        /// <summary>
        /// Leaves the label null, so ToString on such an instance returns null.
        /// </summary>
        public OnOffSwitch() { }

        private OnOffSwitch(string label)
        {
            this.label = label;
        }

        public override string ToString()
        {
            return label;
        }

        public static OnOffSwitch FromBool(bool b)
        {
            return b ? On : Off;
        }

        public static OnOffSwitch FromString(string s)
        {
            // Matches the localized label exactly, so the text must come from the same resources;
            // any unmatched string, including null, returns Off.
            foreach (var v in AllValues.Where(val => val.ToString() == s))
                return v;
            return Off;
        }

    }
}
