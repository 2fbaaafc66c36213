// Small working replacement for AvoEx.AesEncryptor: an int is AES-encrypted under a fixed key with a
// fresh IV, and the IV and cipher text are written together as Base64.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace AvoEx
{
    public static class AesEncryptor
    {
        static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("AesEncryptor records"));

        public static string Encrypt(int value)
        {
            using var aes = Aes.Create();
            aes.Key = key;
            byte[] cipher = aes.EncryptCbc(BitConverter.GetBytes(value), aes.IV);
            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }

        public static int DecryptInt(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using var aes = Aes.Create();
            aes.Key = key;
            return BitConverter.ToInt32(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
        }
    }
}
