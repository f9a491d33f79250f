/*
 * A fixed set of named application modes, each a shared static instance whose ToString returns its
 * display text. Instances compare by reference, and the protected constructor lets subclasses add
 * more modes.
 */
namespace IXTADOR.Common
{
    public class Mode
    {
        readonly string textString;

        protected Mode(string text)
        {
            this.textString = text;
        }

        public override string ToString()
        {
            return this.textString;
        }

        public static readonly Mode Undefined = new Mode("Undefined");
        public static readonly Mode Login = new Mode("Login");
        public static readonly Mode Configuration = new Mode("Configuration");
        public static readonly Mode Calibration = new Mode("Calibration");
        public static readonly Mode Patient = new Mode("Patient");
        public static readonly Mode PcControl = new Mode("PC Control");
    }
}
