/*
 * Unit for altitude values; Meters is 0 and the default.
 */
namespace Ixtador.Spirit.ClinicInformation
{
    public enum AltitudeUnitType
    {
        Meters = 0,
        Feet
    }
}
