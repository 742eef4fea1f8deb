using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Inteliska.Core
{
    /// <summary>The SQL password of the multi-PC connection, kept DPAPI-protected for this machine.</summary>
    public static class SqlCredentialStore
    {
        private static string FilePath
        {
            get { return CoreConfig.MachineFile(CoreConfig.Settings.CredentialFileName); }
        }

        /// <summary>The stored password, or null when none is stored.</summary>
        public static string Load()
        {
            if (!File.Exists(FilePath)) return null;
            byte[] plain = ProtectedData.Unprotect(File.ReadAllBytes(FilePath), null, DataProtectionScope.LocalMachine);
            return Encoding.UTF8.GetString(plain);
        }

        public static void Save(string password)
        {
            Directory.CreateDirectory(CoreConfig.MachineFolder);
            byte[] plain = Encoding.UTF8.GetBytes(password ?? "");
            File.WriteAllBytes(FilePath, ProtectedData.Protect(plain, null, DataProtectionScope.LocalMachine));
        }
    }
}
