/*
 * Reversible, deterministic encryption of short strings: stored keys (wfApplicationParameter names),
 * print and TTN counters, printer drivers sent by the server. Same input, same output.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DalvaTix.AppForestry.Systems
{
    public static class Crypto
    {
        /// <summary>
        /// The key is the 32-byte SHA-256 hash of a fixed string, so every run uses the same key.
        /// </summary>
        private static readonly byte[] _key = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("DalvaTix.AppForestry"));
        /// <summary>
        /// The IV is the 16-byte MD5 hash of that key, so it is fixed too and equal inputs give
        /// equal ciphertexts.
        /// </summary>
        private static readonly byte[] _iv = new MD5CryptoServiceProvider().ComputeHash(_key);

        private static byte[] Transform(byte[] data, bool encrypt)
        {
            using (Rijndael aes = Rijndael.Create())
            using (ICryptoTransform t = encrypt ? aes.CreateEncryptor(_key, _iv) : aes.CreateDecryptor(_key, _iv))
                return t.TransformFinalBlock(data, 0, data.Length);
        }

        public static string EncryptIt(string s)
        {
            // Null is encrypted as the empty string.
            return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(s ?? ""), true));
        }

        public static string DecryptIt(string s)
        {
            // Text that is not valid Base64 makes FromBase64String throw a FormatException.
            return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(s), false));
        }

        public static string EncodeTo64(string s)
        {
            // This only Base64-encodes and URL-escapes, with no encryption.
            return Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(s)));
        }
    }
}
