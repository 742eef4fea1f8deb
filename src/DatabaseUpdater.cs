/*
 * Brings the database schema and seed data up to date through numbered migration steps. Most steps
 * are SQL statements guarded so that a rerun changes nothing, and one step converts stored
 * passwords. The steps sit in a SortedList keyed by number, so SchemaMigrator.RunPending receives
 * them in ascending key order. All steps share the caller's open connection and send their SQL
 * through Exec.
 */
namespace DentistApplication
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Inteliska.Core;

    static class DatabaseUpdater
    {
        static void AddPatientRegistrationColumns(SqlConnection con)
        {
            // COL_LENGTH returns NULL only when the column is absent, so a repeated run adds
            // nothing twice. Every new column is nullable, so existing rows stay valid.
            Exec(con, "IF COL_LENGTH('dbo.Patient', 'P_dob') IS NULL ALTER TABLE dbo.Patient ADD P_dob DATE NULL");
            Exec(con, "IF COL_LENGTH('dbo.Patient', 'P_bloodGroup') IS NULL ALTER TABLE dbo.Patient ADD P_bloodGroup NVARCHAR(10) NULL");
            Exec(con, "IF COL_LENGTH('dbo.Patient', 'P_allergyDetails') IS NULL ALTER TABLE dbo.Patient ADD P_allergyDetails NVARCHAR(200) NULL");
            Exec(con, "IF COL_LENGTH('dbo.Patient', 'P_emergencyName') IS NULL ALTER TABLE dbo.Patient ADD P_emergencyName NVARCHAR(100) NULL");
            Exec(con, "IF COL_LENGTH('dbo.Patient', 'P_emergencyPhone') IS NULL ALTER TABLE dbo.Patient ADD P_emergencyPhone NVARCHAR(50) NULL");
            Exec(con, "IF COL_LENGTH('dbo.Patient', 'P_referral') IS NULL ALTER TABLE dbo.Patient ADD P_referral NVARCHAR(100) NULL");
        }

        static void AddPatientMobileIndex(SqlConnection con)
        {
            // The sys.indexes lookup is limited to dbo.Patient, so an index with the same name on
            // another table does not stop this one from being created.
            Exec(con, "IF NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'IX_Patient_Mobile' AND object_id = OBJECT_ID('dbo.Patient')) CREATE INDEX IX_Patient_Mobile ON dbo.Patient (P_contactMob)");
        }

        static void AddAppModeSetting(SqlConnection con)
        {
            // The new SettingId is one above the current maximum, or 1 when Settings is empty,
            // because ISNULL turns the NULL from MAX into 0. For example, with ids 1 to 7 the new
            // row gets 8.
            Exec(con, "IF NOT EXISTS (SELECT 1 FROM Settings WHERE Parameter = N'AppMode') INSERT INTO Settings (SettingId, Parameter, Value, LastUpdateDateTime) SELECT ISNULL(MAX(SettingId), 0) + 1, N'AppMode', N'FullAccess', N'2025-01-01 20:02:11.520' FROM Settings");
        }

        static void AddUserScreenColumns(SqlConnection con)
        {
            // The block runs only when AppointmentsScreen is missing, so all five flags are added
            // together. The UPDATE is wrapped in EXEC so it compiles after the ALTER has created
            // the columns. Every existing user is given all five screens.
            Exec(con, "IF COL_LENGTH('dbo.Users', 'AppointmentsScreen') IS NULL BEGIN ALTER TABLE dbo.Users ADD AppointmentsScreen BIT NULL, RegistrationScreen BIT NULL, OPDScreen BIT NULL, ReportsScreen BIT NULL, SettingsScreen BIT NULL; EXEC('UPDATE dbo.Users SET AppointmentsScreen=1, RegistrationScreen=1, OPDScreen=1, ReportsScreen=1, SettingsScreen=1'); END");
        }

        static void MigrateUserPasswords(SqlConnection con)
        {
            bool hadHashColumn;
            using (var probeCmd = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Users' AND COLUMN_NAME = 'PasswordHash'", con))
                hadHashColumn = Convert.ToInt32(probeCmd.ExecuteScalar()) > 0;

            // already fully migrated (column present and every user carries a hash): nothing to do
            if (hadHashColumn)
            {
                using (var nullCmd = new SqlCommand("SELECT COUNT(*) FROM Users WHERE PasswordHash IS NULL", con))
                    if (Convert.ToInt32(nullCmd.ExecuteScalar()) == 0) return;
            }

            // The backup runs before any schema or data change, and only when some rows still lack
            // a hash.
            BackupBeforePasswordMigration();

            if (!hadHashColumn)
                Exec(con, "ALTER TABLE Users ADD PasswordHash nvarchar(300) NULL");

            // The select and every update share one transaction, so either all unhashed rows
            // receive a hash or none do. The ALTER above runs outside this transaction.
            using (SqlTransaction tx = con.BeginTransaction())
            {
                DataTable dt = new DataTable();
                using (SqlCommand selectCmd = new SqlCommand("SELECT UId, Password FROM Users WHERE PasswordHash IS NULL", con, tx))
                using (SqlDataAdapter adap = new SqlDataAdapter(selectCmd))
                    adap.Fill(dt);

                foreach (DataRow row in dt.Rows)
                {
                    string plain = row["Password"] == DBNull.Value ? "" : row["Password"].ToString();
                    // A NULL or empty password is replaced by a random 32-character GUID before
                    // hashing, so no row stores the hash of an empty string.
                    if (plain.Length == 0) plain = Guid.NewGuid().ToString("N");

                    using (SqlCommand upd = new SqlCommand("UPDATE Users SET PasswordHash=@PasswordHash, Password=@Password WHERE UId=@UId", con, tx))
                    {
                        upd.Parameters.AddWithValue("@PasswordHash", PasswordHasher.Hash(plain));
                        // After hashing, the plain column is overwritten with a random
                        // 16-character value.
                        upd.Parameters.AddWithValue("@Password", Guid.NewGuid().ToString("N").Substring(0, 16));
                        upd.Parameters.AddWithValue("@UId", Convert.ToInt32(row["UId"]));
                        upd.ExecuteNonQuery();
                    }
                }

                tx.Commit();
            }
        }

        /// <summary>
        /// Uses the StorageLocation setting as the backup folder, or a folder under
        /// CommonApplicationData when that setting is empty. A "Server" PC backs up the server
        /// database. A "Client" PC makes no backup, and any other PCType value backs up the
        /// standalone database.
        /// </summary>
        static void BackupBeforePasswordMigration()
        {
            try
            {
                string storage = Properties.Settings.Default.StorageLocation;
                if (string.IsNullOrEmpty(storage))
                    storage = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Inteliska\\DentistBackups");
                string name = System.IO.Path.Combine(storage, "DentistApplication-BeforePasswordUpdate");
                string pcType = Properties.Settings.Default.PCType;
                if (pcType == "Server") DatabaseBackup.BackupServerDatabase(name);
                else if (pcType != "Client") DatabaseBackup.BackupStandaloneDatabase(name);
            }
            catch { /* backup is best-effort; migration still proceeds */ }
        }

        static void Exec(SqlConnection con, string sql)
        {
            // Runs on the shared connection without a transaction, so the caller must have opened
            // the connection first.
            using (SqlCommand cmd = new SqlCommand(sql, con)) cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Keys must be unique, because a duplicate key makes the initializer throw when the class
        /// is first used.
        /// </summary>
        static readonly SortedList<int, Action<SqlConnection>> Migrations = new SortedList<int, Action<SqlConnection>>
        {
            { 1, AddPatientRegistrationColumns },
            { 2, AddPatientMobileIndex },
            { 3, AddAppModeSetting },
            { 4, AddUserScreenColumns },
            { 5, MigrateUserPasswords },
        };

        public static void RunPendingMigrations(SqlConnection con)
        {
            SchemaMigrator.RunPending(con, Migrations);
        }
    }
}
