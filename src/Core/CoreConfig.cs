using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;

namespace Inteliska.Core
{
    /// <summary>The product's settings and the connection strings the core builds from them.</summary>
    public static class CoreConfig
    {
        public static CoreSettings Settings { get; private set; }

        public static void Initialize(CoreSettings settings)
        {
            Settings = settings;
        }

        /// <summary>The maker's per-machine folder, holding the credential, licence and trial files.</summary>
        internal static string MachineFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Inteliska"); }
        }

        internal static string MachineFile(string name)
        {
            return Path.Combine(MachineFolder, name);
        }

        /// <summary>This PC's connection: Server and Client PCs reach the main computer, any other PC its own database.</summary>
        public static string ConnectionString
        {
            get
            {
                string pc = Settings.PcType();
                return pc == "Server" || pc == "Client" ? MultiPcConnectionString : StandaloneConnectionString;
            }
        }

        internal static string StandaloneConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings[Settings.StandaloneConnectionName].ConnectionString; }
        }

        /// <summary>The multi-PC string from App.config with the main computer's name and the stored SQL password.</summary>
        internal static string MultiPcConnectionString
        {
            get
            {
                SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[Settings.MultiPcConnectionName].ConnectionString);
                b.DataSource = Settings.ServerPcName() ?? "";
                b.Password = SqlCredentialStore.Load() ?? "";
                return b.ConnectionString;
            }
        }
    }
}
