/*
 * Gives the tests a database they can reset and a way to work forms as a user would. TestDb.Fresh
 * configures the core and builds the database on its first call, backing it up before any
 * migration. Every later call restores that backup, so each test starts alike and may then run the
 * migrations. Ui finds controls and raises Click, and ModalWatcher answers the message boxes those
 * clicks open so the clicks still return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inteliska.Core;
using Xunit;

// The tests share one database and the forms' static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DentistApplication.Tests
{
    /// <summary>The database of the SQL Server stand-in that the test command starts.</summary>
    internal static class TestDb
    {
        /// <summary>
        /// Path of the unmigrated backup; null until the first Fresh, which is how Fresh tells
        /// whether to build or to restore.
        /// </summary>
        private static string pristine;
        /// <summary>
        /// A new folder per test run, so separate runs don't share storage or backups.
        /// </summary>
        public static readonly string Temp = Path.Combine(Path.GetTempPath(), "dentist-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>A brand-new DentistDB made from the schema script, with DatabaseUpdater's steps run when migrated.</summary>
        public static void Fresh(bool migrated = true)
        {
            if (pristine == null)
            {
                // The core as Program.Main sets it up, with the user settings the tests change.
                Properties.Settings.Default.PCType = "Standalone";
                Properties.Settings.Default.StorageLocation = Path.Combine(Temp, "storage");
                CoreConfig.Initialize(new CoreSettings
                {
                    DatabaseName = "DentistDB",
                    StandaloneConnectionName = "DentistApplication.Properties.Settings.DentistStandaloneConnectionString",
                    MultiPcConnectionName = "DentistApplication.Properties.Settings.DentistMultiplePCConnectionString",
                    CredentialFileName = "sqlcred_dentist_tests.dat",
                    PcType = () => Properties.Settings.Default.PCType,
                    ServerPcName = () => Properties.Settings.Default.serverPCname,
                    StorageLocation = () => Properties.Settings.Default.StorageLocation,
                    SchemaScriptFileName = "dentistdb_script.sql",
                    FolderPrefix = "DentistApplication-",
                    PlanFeatures = new List<PlanFeatureInfo> { new PlanFeatureInfo("Multi-PC (Main + Other Computer)", "Pro") },
                    ProductName = "Dentist Application",
                    LicenseFileName = "license_dentistapplication.dat",
                    StorageLocationChanged = path => Properties.Settings.Default.StorageLocation = path,
                    TrialDaysRemainingChanged = days => Properties.Settings.Default.TrialDaysRemaining = days,
                });
                // Copied once the core is set up, since TestDb's helpers and the forms all connect
                // through Form1.constring.
                Form1.constring = CoreConfig.ConnectionString;
                Prerequisites.EnsureDatabase();
                // Backed up before any migration, so Fresh(false) gives the database exactly as
                // the schema script makes it.
                pristine = DatabaseBackup.BackupStandaloneDatabase(Path.Combine(Temp, "pristine"));
            }
            else
                DatabaseRestore.RestoreStandaloneDatabase(pristine);
            if (migrated)
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    // Migrations run on every restored copy, since the backup holds none of them.
                    DatabaseUpdater.RunPendingMigrations(con);
                }
        }

        public static DataTable Rows(string sql)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter adap = new SqlDataAdapter(sql, Form1.constring))
                adap.Fill(dt);
            return dt;
        }

        public static object Scalar(string sql)
        {
            using (SqlConnection con = new SqlConnection(Form1.constring))
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                con.Open();
                // ExecuteScalar returns the first column of the first row, or null when the query
                // returns no rows.
                return cmd.ExecuteScalar();
            }
        }

        public static void Exec(string sql)
        {
            using (SqlConnection con = new SqlConnection(Form1.constring))
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>Finds a form's controls by name and clicks its buttons as a user would.</summary>
    internal static class Ui
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants, and the first match wins when names repeat; a wrong T
            // fails the cast.
            Control[] found = root.Controls.Find(name, true);
            Assert.True(found.Length > 0, "no control " + name);
            return (T)found[0];
        }

        public static void Click(Form form, string buttonName)
        {
            // Showing the form first raises its Load event, whose set-up a click handler may
            // depend on.
            if (!form.Visible) form.Show();
            Control button = Find<Control>(form, buttonName);
            // OnClick is protected, so it is reached through reflection; it raises Click on any
            // control, not only on buttons.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(button, new object[] { EventArgs.Empty });
        }
    }

    /// <summary>
    /// Answers every modal window (message boxes, dialogs) that opens while it lives, and keeps
    /// the texts each one showed.
    /// </summary>
    internal sealed class ModalWatcher : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public ModalWatcher(DialogResult answer = DialogResult.OK)
        {
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (!f.Modal || !f.Visible) continue;
                    Texts.Add(TextOf(f));
                    // Setting DialogResult on a modal form ends its ShowDialog with that answer,
                    // letting the code that opened it go on.
                    f.DialogResult = answer;
                }
            };
            timer.Start();
        }

        private static string TextOf(Control c)
        {
            string text = c.Text;
            // Mono's message box paints its message itself rather than through a label.
            FieldInfo message = c.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (message != null) text += "\n" + message.GetValue(c);
            // Recurses into every child, so the texts of labels and buttons inside the window are
            // kept too.
            foreach (Control child in c.Controls) text += "\n" + TextOf(child);
            return text;
        }

        public void Dispose()
        {
            // Disposing stops the timer, so modals opened afterwards stay unanswered.
            timer.Dispose();
        }
    }
}
