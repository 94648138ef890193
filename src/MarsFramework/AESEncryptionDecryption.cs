/*
 * Decrypts a ciphertext with AES, using a key and IV decoded from base64 appSettings values, and
 * returns the plaintext as a string.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;

namespace MarsFramework.Cryptography
{
    /// <summary>
    /// AES decryption of the stored secrets; key and IV (base64) from the appSettings AESKey and AESIV.
    /// </summary>
    public static class AESEncryptionDecryption
    {
        public static string DecryptStringFromBytes_Aes(byte[] cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(ConfigurationManager.AppSettings["AESKey"]);
                aes.IV = Convert.FromBase64String(ConfigurationManager.AppSettings["AESIV"]);
                // Aes.Create defaults to CBC mode with PKCS7 padding, so the ciphertext must have
                // been made with those settings and the same key and IV, or reading fails or
                // yields wrong text.
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                using (var stream = new CryptoStream(new MemoryStream(cipherText), decryptor, CryptoStreamMode.Read))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
