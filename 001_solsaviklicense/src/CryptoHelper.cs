/*
 * Turns a string into Base64 AES ciphertext and back, using the key from AppConstants and a fixed
 * IV. RegistryUtility stores the license key through this pair, so both directions must keep the
 * same key and IV or stored values can no longer be read.
 */
using System.Security.Cryptography;
using System.Text;

namespace solsavik_license
{
    public static class CryptoHelper
    {
        public static string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(AppConstants.AES_ENCKEY);
                aes.IV = new byte[16]; // IV はゼロで初期化

                using (var memoryStream = new MemoryStream())
                {
                    // The writer and crypto stream must be disposed before ToArray, because
                    // disposal flushes the final padded block; reading the buffer inside this
                    // block would lose it.
                    using (var cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    using (var writer = new StreamWriter(cryptoStream))
                    {
                        writer.Write(plainText);
                    }

                    return Convert.ToBase64String(memoryStream.ToArray()); // Base64 変換
                }
            }
        }

        public static string Decrypt(string cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(AppConstants.AES_ENCKEY);
                aes.IV = new byte[16]; // IV はゼロで初期化

                // Bad Base64 throws FormatException, and a wrong key usually fails on padding with
                // CryptographicException; IsRegisteredGUID catches both.
                using (var memoryStream = new MemoryStream(Convert.FromBase64String(cipherText)))
                using (var cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var reader = new StreamReader(cryptoStream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
