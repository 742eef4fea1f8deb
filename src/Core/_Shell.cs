// TEMPORARY SHELL (lead): compiles only; the Core helper replaces this file with the real src/Core/*.cs and deletes it.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Inteliska.Core
{
    public class PlanFeatureInfo { public PlanFeatureInfo(string feature, string plan) { Feature = feature; Plan = plan; } public string Feature { get; } public string Plan { get; } }
    public class CoreSettings
    {
        public string DatabaseName, StandaloneConnectionName, MultiPcConnectionName, CredentialFileName, SchemaScriptFileName, FolderPrefix, ProductName, LicenseFileName;
        public Func<string> PcType, ServerPcName, StorageLocation;
        public List<PlanFeatureInfo> PlanFeatures;
        public Action<string> StorageLocationChanged;
        public Action<int> TrialDaysRemainingChanged;
    }
    public static class CoreConfig { public static CoreSettings Settings; public static void Initialize(CoreSettings s) { Settings = s; } public static string ConnectionString { get { throw new NotImplementedException(); } } }
    public static class SqlCredentialStore { public static string Load() { return null; } public static void Save(string p) { } }
    public static class PasswordHasher { public static string Hash(string p) { throw new NotImplementedException(); } public static bool Verify(string p, string h) { throw new NotImplementedException(); } }
    public static class SchemaMigrator { public static void RunPending(SqlConnection c, IDictionary<int, Action<SqlConnection>> steps) { throw new NotImplementedException(); } }
    public static class DatabaseBackup { public static string BackupServerDatabase(string f) { throw new NotImplementedException(); } public static string BackupStandaloneDatabase(string f) { throw new NotImplementedException(); } }
    public static class DatabaseRestore { public static void RestoreServerDatabase(string f) { throw new NotImplementedException(); } public static void RestoreStandaloneDatabase(string f) { throw new NotImplementedException(); } }
    public static class LicenseTier { public static bool IsAtLeast(string plan) { return plan == "Starter"; } public static string CurrentPlan { get { return "Starter"; } } public static bool MayRun() { return true; } }
    public static class UserAccess { public static string Username { get; set; } }
    public class PlanFeatures : Form { }
    public class Storage : Form { }
}
