/*
 * Hashes a password with a fresh random 16-byte salt and PBKDF2, and checks a password by deriving
 * the key again with the stored salt and comparing the base64 text.
 */
using System;
using System.Security.Cryptography;

namespace Ads_Post.Services
{
    // The passwords of Users and Admins are kept as "salt:hash" (base64), the hash being PBKDF2 with SHA-256.
    public static class Password_Hash
    {
        public static string Hash(string password)
        {
            // Because each call draws a new salt, hashing the same password twice gives different
            // stored strings.
            byte[] salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            return Convert.ToBase64String(salt) + ":" + Derive(password, salt);
        }

        public static bool Verify(string password, string stored)
        {
            // A null stored value becomes empty, which splits into one part, so Verify returns
            // false.
            string[] parts = (stored ?? "").Split(':');
            return parts.Length == 2 && Derive(password, Convert.FromBase64String(parts[0])) == parts[1];
        }

        static string Derive(string password, byte[] salt)
        {
            // Uses 100000 iterations and a 32-byte key, and treats a null password as empty.
            using (var key = new Rfc2898DeriveBytes(password ?? "", salt, 100000, HashAlgorithmName.SHA256))
                return Convert.ToBase64String(key.GetBytes(32));
        }
    }
}
