using System;
using System.Data.SqlClient;
using System.IO;

namespace Inteliska.Core
{
    /// <summary>Full backups of the product's database to a new time-stamped .bak file.</summary>
    public static class DatabaseBackup
    {
        public static string BackupStandaloneDatabase(string folder)
        {
            return Backup(CoreConfig.StandaloneConnectionString, folder);
        }

        public static string BackupServerDatabase(string folder)
        {
            return Backup(CoreConfig.MultiPcConnectionString, folder);
        }

        /// <summary>Creates the folder, backs the database up into a file of its own there and returns that file's path.</summary>
        private static string Backup(string connectionString, string folder)
        {
            CoreSettings s = CoreConfig.Settings;
            Directory.CreateDirectory(folder);
            string stem = Path.Combine(folder, s.FolderPrefix + s.DatabaseName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            // A second backup within the same second gets a numbered name rather than joining the first file.
            string path = stem + ".bak";
            for (int n = 2; File.Exists(path); n++) path = stem + "_" + n + ".bak";

            using (SqlConnection con = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand("BACKUP DATABASE [" + s.DatabaseName + "] TO DISK = @path", con))
            {
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@path", path);
                con.Open();
                cmd.ExecuteNonQuery();
            }
            return path;
        }
    }

    /// <summary>Replaces the product's database with the contents of a .bak file.</summary>
    public static class DatabaseRestore
    {
        public static void RestoreStandaloneDatabase(string file)
        {
            Restore(CoreConfig.StandaloneConnectionString, file);
        }

        public static void RestoreServerDatabase(string file)
        {
            Restore(CoreConfig.MultiPcConnectionString, file);
        }

        /// <summary>
        /// Works through master: other connections are dropped, the database is replaced and opened
        /// to all users again (also when the restore fails); then SqlClient's pools are cleared so
        /// the program's next connection sees the restored data.
        /// </summary>
        private static void Restore(string connectionString, string file)
        {
            string db = "[" + CoreConfig.Settings.DatabaseName + "]";
            SqlConnectionStringBuilder master = new SqlConnectionStringBuilder(connectionString) { InitialCatalog = "master" };
            using (SqlConnection con = new SqlConnection(master.ConnectionString))
            {
                con.Open();
                Exec(con, "ALTER DATABASE " + db + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE", null);
                try
                {
                    Exec(con, "RESTORE DATABASE " + db + " FROM DISK = @path WITH REPLACE", file);
                }
                finally
                {
                    Exec(con, "ALTER DATABASE " + db + " SET MULTI_USER", null);
                }
            }
            SqlConnection.ClearAllPools();
        }

        private static void Exec(SqlConnection con, string sql, string path)
        {
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                cmd.CommandTimeout = 0;
                if (path != null) cmd.Parameters.AddWithValue("@path", path);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
