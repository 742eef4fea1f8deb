using System;
using System.Security.Cryptography;

namespace Inteliska.Core
{
    /// <summary>
    /// Salted PBKDF2 (SHA-256) password hashes, stored as "PBKDF2$iterations$salt$hash" (base64),
    /// about 80 characters.
    /// </summary>
    public static class PasswordHasher
    {
        private const int Iterations = 10000;

        public static string Hash(string plain)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            return "PBKDF2$" + Iterations + "$" + Convert.ToBase64String(salt) + "$" + Convert.ToBase64String(Derive(plain, salt, Iterations, 32));
        }

        /// <summary>True when plain matches hash; a missing or malformed hash never matches.</summary>
        public static bool Verify(string plain, string hash)
        {
            try
            {
                string[] parts = (hash ?? "").Split('$');
                if (parts.Length != 4 || parts[0] != "PBKDF2") return false;
                byte[] expected = Convert.FromBase64String(parts[3]);
                byte[] actual = Derive(plain, Convert.FromBase64String(parts[2]), int.Parse(parts[1]), expected.Length);
                // Every byte is compared, so the time taken does not tell where a mismatch is.
                int diff = 0;
                for (int i = 0; i < expected.Length; i++) diff |= expected[i] ^ actual[i];
                return diff == 0 && expected.Length > 0;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
            {
                return false;
            }
        }

        private static byte[] Derive(string plain, byte[] salt, int iterations, int length)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(plain, salt, iterations, HashAlgorithmName.SHA256))
                return kdf.GetBytes(length);
        }
    }
}
