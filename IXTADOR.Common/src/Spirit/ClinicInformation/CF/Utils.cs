/*
 * Byte helpers: big-endian encoding of a uint, and random bytes from PBKDF2Helper's shared
 * generator.
 */
using System;

namespace Ixtador.Spirit.ClinicInformation.CF
{
    public static class Utils
    {
        public static byte[] Int(uint i)
        {
            byte[] bytes = BitConverter.GetBytes(i);
            // Reversed order, so on a little-endian machine 1 becomes 00 00 00 01; on big-endian
            // machines bytes is already in that order.
            byte[] littleEndian = new byte[4] { bytes[3], bytes[2], bytes[1], bytes[0] };
            if (!BitConverter.IsLittleEndian)
            {
                return bytes;
            }

            return littleEndian;
        }

        public static byte[] GenerateRandom(int keySize)
        {
            byte[] buffer = new byte[keySize];
            PBKDF2Helper.StaticRandomCryptoNumberGenerator.GetBytes(buffer);
            return buffer;
        }
    }
}
