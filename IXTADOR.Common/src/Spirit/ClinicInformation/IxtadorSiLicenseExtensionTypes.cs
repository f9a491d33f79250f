namespace Ixtador.Spirit.ClinicInformation
{
    /// <summary>
    /// CloudUpLoad is the only member, so default(IxtadorSiLicenseExtensionTypes) is CloudUpLoad.
    /// </summary>
    public enum IxtadorSiLicenseExtensionTypes
    {
        CloudUpLoad
    }
}
