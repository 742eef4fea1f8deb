/*
 * Exercises the shared core library against the test database: schema migrations, backup and
 * restore, the stored SQL credential, the licence plan and the trial period. Migrate opens a
 * connection on Form1.constring and hands it to DatabaseUpdater. Count turns a scalar query into
 * an int. The credential, licence and trial tests build their paths from CoreConfig.Settings, so
 * they call TestDb.Fresh only when that has not been loaded yet. Those tests write into a
 * machine-wide folder, and their finally blocks delete or restore what they wrote so that later
 * runs start from the same files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Inteliska.Core;
using Xunit;

namespace DentistApplication.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// A per-machine folder under CommonApplicationData, where the credential, licence and
        /// trial files are looked up for every user account.
        /// </summary>
        private static readonly string MachineFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Inteliska");

        private static void Migrate()
        {
            using (SqlConnection con = new SqlConnection(Form1.constring))
                DatabaseUpdater.RunPendingMigrations(con);
        }

        private static int Count(string sql)
        {
            return Convert.ToInt32(TestDb.Scalar(sql));
        }

        [Fact]
        public void MigrationsRunAllFiveStepsOnceBackingUpBeforeThePasswordStep()
        {
            // This database starts before any migration has run. The restore at the end of this
            // test shows that the Users table then has no PasswordHash column.
            TestDb.Fresh(false);
            string storage = Path.Combine(TestDb.Temp, "migrate");
            // The backup taken before the password step is written under this folder, in its
            // DentistApplication-BeforePasswordUpdate subfolder.
            Properties.Settings.Default.StorageLocation = storage;
            Migrate();

            // After one run, all six new Patient columns and the mobile index exist, and AppMode
            // is FullAccess. The admin user has all five screens and a PasswordHash that verifies
            // only "admin", and the Password column no longer holds the plain word.
            Assert.Equal(6, Count("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Patient' AND COLUMN_NAME IN ('P_dob', 'P_bloodGroup', 'P_allergyDetails', 'P_emergencyName', 'P_emergencyPhone', 'P_referral')"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM sys.indexes WHERE name = 'IX_Patient_Mobile' AND object_id = OBJECT_ID('dbo.Patient')"));
            Assert.Equal("FullAccess", TestDb.Scalar("SELECT Value FROM Settings WHERE Parameter = N'AppMode'"));
            DataRow admin = TestDb.Rows("SELECT * FROM Users WHERE Username = 'admin'").Rows[0];
            foreach (string screen in new[] { "AppointmentsScreen", "RegistrationScreen", "OPDScreen", "ReportsScreen", "SettingsScreen" })
                Assert.True(Convert.ToBoolean(admin[screen]), screen);
            string hash = (string)admin["PasswordHash"];
            Assert.True(PasswordHasher.Verify("admin", hash));
            Assert.False(PasswordHasher.Verify("admin1", hash));
            Assert.NotEqual("admin", admin["Password"]);
            // Exactly one .bak file must exist, which means the backup step ran once.
            string[] backups = Directory.GetFiles(Path.Combine(storage, "DentistApplication-BeforePasswordUpdate"), "*.bak");
            Assert.Single(backups);

            // A second run finds every step applied and changes nothing.
            Migrate();
            // The second run adds nothing: SchemaMigrations still has one row per step (5),
            // AppMode is not duplicated, the hash is not recomputed and no second backup is taken.
            Assert.Equal(5, Count("SELECT COUNT(*) FROM SchemaMigrations"));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Settings WHERE Parameter = N'AppMode'"));
            Assert.Equal(hash, TestDb.Scalar("SELECT PasswordHash FROM Users WHERE Username = 'admin'"));
            Assert.Single(Directory.GetFiles(Path.Combine(storage, "DentistApplication-BeforePasswordUpdate"), "*.bak"));

            // The backup was taken before the password step changed anything.
            DatabaseRestore.RestoreStandaloneDatabase(backups[0]);
            // Restoring that backup brings back the plain password and removes the PasswordHash
            // column, which proves the backup was made before the password step touched the Users
            // table.
            Assert.Equal("admin", TestDb.Scalar("SELECT Password FROM Users WHERE Username = 'admin'"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Users' AND COLUMN_NAME = 'PasswordHash'"));
        }

        [Fact]
        public void AFailedStepIsNotRecordedAndRunsAgainNextTime()
        {
            // The migrated database already records steps 1 to 5, so the final count of 7 is those
            // five plus steps 6 and 7.
            TestDb.Fresh();
            int runs6 = 0, runs7 = 0;
            bool fail = true;
            // SortedList orders by key, so step 6 runs before step 7 even though it is listed
            // second.
            var steps = new SortedList<int, Action<SqlConnection>>
            {
                { 7, con => { runs7++; if (fail) throw new InvalidOperationException("step 7 failed"); } },
                { 6, con => runs6++ },
            };
            using (SqlConnection con = new SqlConnection(Form1.constring))
            {
                // On the first run, step 6 succeeds and is recorded, while step 7 throws, the
                // exception propagates and nothing is recorded for 7. On the second run, 6 is
                // skipped (runs6 stays 1) and 7 runs again (runs7 becomes 2).
                Assert.Throws<InvalidOperationException>(() => SchemaMigrator.RunPending(con, steps));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM SchemaMigrations WHERE Step = 7"));
                fail = false;
                SchemaMigrator.RunPending(con, steps);
            }
            Assert.Equal(1, runs6);
            Assert.Equal(2, runs7);
            Assert.Equal(7, Count("SELECT COUNT(*) FROM SchemaMigrations"));
        }

        [Fact]
        public void RestoreBringsBackTheDataOfTheBackup()
        {
            TestDb.Fresh();
            // BackupStandaloneDatabase returns the path of the .bak file it wrote in the given
            // folder, and that file's name starts with the database-specific prefix.
            string file = DatabaseBackup.BackupStandaloneDatabase(Path.Combine(TestDb.Temp, "backups"));
            Assert.True(File.Exists(file));
            Assert.StartsWith("DentistApplication-DentistDB_", Path.GetFileName(file));
            // The database is changed after the backup, so the restore must undo the change and
            // bring back the original username.
            TestDb.Exec("UPDATE Users SET Username = 'changed'");

            DatabaseRestore.RestoreStandaloneDatabase(file);
            Assert.Equal("admin", TestDb.Scalar("SELECT Username FROM Users"));
        }

        [Fact]
        public void StoredCredentialReachesTheMultiPcConnection()
        {
            if (CoreConfig.Settings == null) TestDb.Fresh(false);
            string pcType = Properties.Settings.Default.PCType, server = Properties.Settings.Default.serverPCname;
            string file = Path.Combine(MachineFolder, CoreConfig.Settings.CredentialFileName);
            try
            {
                // Save and Load must round-trip the password, yet the file on disk must not
                // contain it as plain text.
                SqlCredentialStore.Save("s3cret-pw");
                Assert.Equal("s3cret-pw", SqlCredentialStore.Load());
                Assert.DoesNotContain("s3cret-pw", File.ReadAllText(file));

                // With PCType set to Server, CoreConfig.ConnectionString must use serverPCname as
                // the data source and carry the stored password. Both settings are put back, and
                // the file deleted, in finally.
                Properties.Settings.Default.PCType = "Server";
                Properties.Settings.Default.serverPCname = "127.0.0.1,14330";
                SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(CoreConfig.ConnectionString);
                Assert.Equal("127.0.0.1,14330", b.DataSource);
                Assert.Equal("s3cret-pw", b.Password);
            }
            finally
            {
                Properties.Settings.Default.PCType = pcType;
                Properties.Settings.Default.serverPCname = server;
                File.Delete(file);
            }
        }

        [Fact]
        public void WithoutLicenceThePlanIsStarter()
        {
            if (CoreConfig.Settings == null) TestDb.Fresh(false);
            // The test only holds on a machine without a licence file, and the assertion message
            // says so when one is found. Starter is then the lowest plan, so only
            // IsAtLeast("Starter") is true.
            Assert.False(File.Exists(Path.Combine(MachineFolder, CoreConfig.Settings.LicenseFileName)), "a licence is installed on this machine");
            Assert.Equal("Starter", LicenseTier.CurrentPlan);
            Assert.True(LicenseTier.IsAtLeast("Starter"));
            Assert.False(LicenseTier.IsAtLeast("Standard"));
            Assert.False(LicenseTier.IsAtLeast("Pro"));
        }

        [Fact]
        public void TheTrialRunsThirtyDaysFromItsFirstDay()
        {
            if (CoreConfig.Settings == null) TestDb.Fresh(false);
            // The trial file holds the trial's first day as yyyy-MM-dd. Any content it had before
            // the test is kept and written back afterwards.
            string file = Path.Combine(MachineFolder, CoreConfig.Settings.FolderPrefix + "trial.dat");
            string kept = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                Directory.CreateDirectory(MachineFolder);
                // A first day 31 days ago is past the 30-day trial, so MayRun refuses and zero
                // days remain. A first day of today leaves all 30. Text that does not parse as a
                // day is refused as well.
                File.WriteAllText(file, DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd"));
                Assert.False(LicenseTier.MayRun());
                Assert.Equal(0, Properties.Settings.Default.TrialDaysRemaining);
                File.WriteAllText(file, DateTime.Today.ToString("yyyy-MM-dd"));
                Assert.True(LicenseTier.MayRun());
                Assert.Equal(30, Properties.Settings.Default.TrialDaysRemaining);
                File.WriteAllText(file, "not a day");
                Assert.False(LicenseTier.MayRun());
            }
            finally
            {
                if (kept == null) File.Delete(file); else File.WriteAllText(file, kept);
            }
        }
    }
}
