/*
 * Starts the WinForms dentist app: it hands the shared core library this product's names and file
 * names, plus callbacks that read and save user settings. It then stores a default SQL credential
 * for Server or Client setups and opens the Prerequisites form. If another copy of the app is
 * already running, it exits instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Inteliska.Core;

namespace DentistApplication
{
    static class Program
    {
        /// <summary>
        /// Delegates rather than values, so every call reads the current setting instead of a copy
        /// taken at startup.
        /// </summary>
        private static readonly Func<string> GetPcType = () => Properties.Settings.Default.PCType;
        private static readonly Func<string> GetServerPc = () => Properties.Settings.Default.serverPCname;
        private static readonly Func<string> GetStorageLocation = () => Properties.Settings.Default.StorageLocation;
        /// <summary>
        /// Called from the core when the storage location changes; Save writes it at once so it
        /// survives a restart.
        /// </summary>
        private static readonly Action<string> SaveStorageLocation = (path) =>
        {
            Properties.Settings.Default.StorageLocation = path;
            Properties.Settings.Default.Save();
        };
        private static readonly Action<int> SaveTrialDays = (days) =>
        {
            Properties.Settings.Default.TrialDaysRemaining = days;
            Properties.Settings.Default.Save();
        };

        /// <summary>
        /// WinForms needs a single-threaded apartment for COM-based features such as dialogs and
        /// the clipboard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must run before any window is created; the second throws once a window
            // exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Runs before the credential step and the first form. Each plan entry pairs a feature
            // with its tier: six Starter, one Pro.
            CoreConfig.Initialize(new CoreSettings
            {
                DatabaseName = "DentistDB",
                StandaloneConnectionName = "DentistApplication.Properties.Settings.DentistStandaloneConnectionString",
                MultiPcConnectionName = "DentistApplication.Properties.Settings.DentistMultiplePCConnectionString",
                CredentialFileName = "sqlcred_dentist.dat",
                PcType = GetPcType,
                ServerPcName = GetServerPc,
                StorageLocation = GetStorageLocation,
                SchemaScriptFileName = "dentistdb_script.sql",
                FolderPrefix = "DentistApplication-",
                PlanFeatures = new List<PlanFeatureInfo>
                {
                    new PlanFeatureInfo("Patient Registration & Appointments", "Starter"),
                    new PlanFeatureInfo("Visits, Payments & Receipts", "Starter"),
                    new PlanFeatureInfo("Complaints & Teeth Chart (Full Access mode)", "Starter"),
                    new PlanFeatureInfo("Reports, Trends & Excel Export", "Starter"),
                    new PlanFeatureInfo("Credentials & Permissions", "Starter"),
                    new PlanFeatureInfo("Backup & Restore", "Starter"),
                    new PlanFeatureInfo("Multi-PC (Main + Other Computer)", "Pro"),
                },
                ProductName = "Dentist Application",
                LicenseFileName = "license_dentistapplication.dat",
                StorageLocationChanged = SaveStorageLocation,
                TrialDaysRemainingChanged = SaveTrialDays,
            });

            // Any error here is swallowed, so credential setup never stops startup.
            try
            {
                string pc = Properties.Settings.Default.PCType;
                // Only Server and Client setups get a stored credential; any other PC type is
                // skipped. An existing non-empty credential is never overwritten. The first one
                // comes from the installation's App.config.
                if ((pc == "Server" || pc == "Client") && string.IsNullOrEmpty(SqlCredentialStore.Load()))
                    SqlCredentialStore.Save(Properties.Settings.Default.DefaultSqlPassword);
            }
            catch { }

            // The count includes this process, so more than one means another copy is running.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                // No message loop is running yet, so the return ends Main and the process.
                Application.Exit();
                return;
            }
            Application.Run(new Prerequisites());
        }
    }
}
