/*
 * Parameterless signature for handlers told that the configuration was updated.
 */
namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public delegate void ConfigurationUpdatededDelegate();
}
