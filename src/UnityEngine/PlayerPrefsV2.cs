/*
 * Wraps Unity's PlayerPrefs with typed helpers, and every setter calls Save at once so the value
 * is flushed immediately. Encrypted strings use AES with a 256-bit key that is the SHA-256 of the
 * password. Each write uses a fresh random IV, stores it ahead of the ciphertext and keeps the
 * whole as Base64 in one string pref. Reading reverses those steps. Any failure gives the default
 * value.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// PlayerPrefs with bools, ints that report a missing key, and strings stored encrypted (AES
    /// with a key derived from the given password).
    public static class PlayerPrefsV2
    {
        public static bool GetBool(string key, bool defaultValue = false)
        {
            // Bools are stored as 0 or 1, but any nonzero int reads as true.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
            PlayerPrefs.Save();
        }

        /// The stored int, or null if the key was never set.
        public static int? GetIntV2(string key)
        {
            return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : (int?)null;
        }

        public static void SetIntV2(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
        }

        public static void SetStringEncrypted(string key, string value, string securityKey)
        {
            // A null value deletes the key, so a later GetStringDecrypted returns its default.
            if (value == null) {
                PlayerPrefs.DeleteKey(key);
                return;
            }
            using (var aes = newAes(securityKey)) {
                // With a new IV each time, storing the same value twice gives different stored
                // text.
                aes.GenerateIV();
                var plain = Encoding.UTF8.GetBytes(value);
                var cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                var all = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, all, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, all, aes.IV.Length, cipher.Length);
                PlayerPrefs.SetString(key, Convert.ToBase64String(all));
            }
            PlayerPrefs.Save();
        }

        /// The decrypted string, or defaultValue if there is none or it can't be decrypted with
        /// this password.
        public static string GetStringDecrypted(string key, string defaultValue, string securityKey)
        {
            if (!PlayerPrefs.HasKey(key)) return defaultValue;
            try {
                var all = Convert.FromBase64String(PlayerPrefs.GetString(key));
                using (var aes = newAes(securityKey)) {
                    // AES's block size is 128 bits, so the IV is 16 bytes, the same length the
                    // writer puts in front.
                    var iv = new byte[aes.BlockSize / 8];
                    Buffer.BlockCopy(all, 0, iv, 0, iv.Length);
                    aes.IV = iv;
                    // Bad Base64, data shorter than the IV, and padding errors from decrypting all
                    // end in the catch below.
                    var plain = aes.CreateDecryptor().TransformFinalBlock(all, iv.Length, all.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            } catch (Exception) {
                return defaultValue;
            }
        }

        private static Aes newAes(string password)
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create()) {
                // The 32-byte hash makes this AES-256. A null password hashes the same as an empty
                // one.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? ""));
            }
            return aes;
        }
    }
}
