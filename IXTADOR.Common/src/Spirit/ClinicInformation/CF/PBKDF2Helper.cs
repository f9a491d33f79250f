using System.Security.Cryptography;

namespace Ixtador.Spirit.ClinicInformation.CF
{
    public static class PBKDF2Helper
    {
        /// <summary>
        /// One cryptographic random number generator shared by every caller.
        /// </summary>
        public static readonly RandomNumberGenerator StaticRandomCryptoNumberGenerator = RandomNumberGenerator.Create();
    }
}
