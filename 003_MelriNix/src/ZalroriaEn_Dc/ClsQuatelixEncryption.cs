/*
 * Turns text into Base64 of a random IV followed by AES ciphertext, and reverses it. Both methods
 * build their cipher through CreateAes, so the same pass phrase always yields the same key, and
 * Decrypt must get the exact string Encrypt returned.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZalroriaEn_Dc
{
    /// <summary>
    /// Encrypts text with AES under a key made from a pass phrase (SHA-256); the result is Base64
    /// with the random IV in front. Empty text stays empty both ways.
    /// </summary>
    public class ClsQuatelixEncryption
    {
        public string Encrypt(string strText, string strKey)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }
            using (Aes aes = CreateAes(strKey))
            using (MemoryStream ms = new MemoryStream())
            {
                // A fresh IV on each call means the same text and key give a different result
                // every time. The IV is written to the stream before any ciphertext, so it leads
                // the output.
                aes.GenerateIV();
                ms.Write(aes.IV, 0, aes.IV.Length);
                // Disposing the CryptoStream flushes the final padded block into ms. ToArray must
                // therefore run after this block closes, or the output loses its last block.
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(strText);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string Decrypt(string strText, string strKey)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }
            byte[] data = Convert.FromBase64String(strText);
            using (Aes aes = CreateAes(strKey))
            {
                // AES has a 128-bit block, so the first 16 bytes are the IV and the ciphertext
                // starts at offset 16.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string strKey)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 gives 32 bytes, so the key is always AES-256 whatever the phrase length.
                // A null phrase is hashed the same as empty text.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(strKey ?? ""));
            }
            return aes;
        }
    }
}
