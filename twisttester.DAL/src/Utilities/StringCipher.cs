using System;
using System.Security.Cryptography;
using System.Text;

namespace twisttester.Utilities
{
    /// <summary>
    /// Encrypts the stored text fields as Base64. Key and IV are fixed, so the same text always
    /// gives the same stored text, which the searches and the DISTINCT lists compare. Empty text
    /// stays empty both ways.
    /// </summary>
    public class StringCipher
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("twisttester.StringCipher.Key.256");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("twisttester.IV16");

        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return plainText;
            }
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(Transform(plainBytes, true));
        }

        /// <summary>
        /// Throws where the text is not Base64 or not encrypted with this key.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            return Encoding.UTF8.GetString(Transform(cipherBytes, false));
        }

        private static byte[] Transform(byte[] input, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor(Key, IV) : aes.CreateDecryptor(Key, IV))
            {
                return transform.TransformFinalBlock(input, 0, input.Length);
            }
        }
    }
}
