/*
 * Signature for the outcome of deleting sound file folders, as a success flag.
 */
namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public delegate void DeleteSoundFileFoldersDelegate(bool succeeded);
}
