// Stand-in for the device hardware library (IA.Common.GeneralHardware), which is outside code that
// can't be had here. It holds only the two enums and the members that Ixtador.Spirit.DataStructures
// names.
namespace IA.Common.GeneralHardware.Impedance
{
    public enum ReflexStimulusType
    {
        Frequency,
        LowPassNoise,
        HighPassNoise,
        BroadbandNoise,
        ClickStimulus,
        ExternalTrigger,
        NonAcoustic
    }

    public enum OutputType
    {
        Ipsi,
        Contra
    }
}
