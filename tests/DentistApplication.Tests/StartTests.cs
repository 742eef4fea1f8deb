/*
 * Drives start-up and the main window through the real forms against a freshly made database.
 * Opd.Main leaves the state a successful login would: one doctor, the admin user and one added
 * patient. The caller disposes the shown window. Opd.Open acts on a dialog from a timer tick,
 * because the click that shows the dialog returns only once that dialog closes.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Inteliska.Core;
using Xunit;

namespace DentistApplication.Tests
{
    /// <summary>The main window as the Login leaves it, and the dialogs it opens.</summary>
    internal static class Opd
    {
        /// <summary>A fresh database with one doctor, admin logged in, and one patient added through Form1.</summary>
        public static Form1 Main()
        {
            TestDb.Fresh();
            TestDb.Exec("INSERT INTO Doctors (DoctorId, DoctorName, Qualification, ContactNo) VALUES (4, N'Dr. Rao', N'BDS', N'999')");
            // Sets the user a Login would, before Form1 is built.
            UserAccess.Username = "admin";
            Form1 main = new Form1();
            main.Show();
            Ui.Find<TextBox>(main, "txtPatientName").Text = "Ravi Kumar";
            Ui.Find<TextBox>(main, "txtMobile").Text = "98765";
            Ui.Click(main, "btnAddPatient");
            return main;
        }

        /// <summary>Clicks the button, and acts on the dialog of type T it opens, then closes the dialog.</summary>
        public static void Open<T>(Form owner, string button, Action<T> inside) where T : Form
        {
            Exception error = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                // A Windows Forms timer ticks only while messages are pumped, as the dialog's
                // modal loop does, and each tick returns at once until a visible T shows.
                timer.Tick += delegate
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog == null) return;
                    // Stopped before inside runs, so no later tick acts on the same dialog while
                    // inside pumps messages of its own.
                    timer.Stop();
                    try { inside(dialog); }
                    catch (Exception e) { error = e; }
                    // Closing ends the modal loop and lets Click return; if no dialog of type T
                    // ever shows, inside never runs.
                    dialog.Close();
                };
                timer.Start();
                Ui.Click(owner, button);
            }
            // An error held from the tick is rethrown here, after the timer is disposed, keeping
            // its original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    public class StartTests
    {
        [Fact]
        public void AnExistingDatabaseIsLeftAsItIs()
        {
            TestDb.Fresh(false);
            TestDb.Exec("INSERT INTO Patient (P_id, P_name, P_contactMob) VALUES (1, N'Kept', N'1')");
            // The kept row shows EnsureDatabase leaves an existing database as it is.
            Prerequisites.EnsureDatabase();
            Assert.Equal("Kept", TestDb.Scalar("SELECT P_name FROM Patient WHERE P_id = 1"));
        }

        [Fact]
        public void LoginTakesTheRightPasswordOnly()
        {
            TestDb.Fresh();
            // Cleared first, so the check after the wrong password proves a failed login sets no
            // user.
            UserAccess.Username = null;
            using (Login login = new Login())
            using (ModalWatcher w = new ModalWatcher())
            {
                Ui.Find<TextBox>(login, "txtUsername").Text = "admin";
                Ui.Find<TextBox>(login, "txtPassword").Text = "admin1";
                Ui.Click(login, "btnLogin");
                Assert.Contains(w.Texts, t => t.Contains("Wrong Username or Password"));
                Assert.Null(UserAccess.Username);

                Ui.Find<TextBox>(login, "txtPassword").Text = "admin";
                Ui.Click(login, "btnLogin");
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal("admin", UserAccess.Username);
            }
        }

        [Fact]
        public void TheAppModeComesFromTheAppModeStep()
        {
            TestDb.Fresh(false);
            // Without the migrations get_appmode throws; once they have run it reads FullAccess.
            Assert.Throws<NullReferenceException>(() => GetAppMode.get_appmode());
            TestDb.Fresh();
            Assert.Equal("FullAccess", GetAppMode.get_appmode());
        }

        [Fact]
        public void TheMainWindowFollowsTheUserAndTheAppMode()
        {
            using (Form1 main = Opd.Main())
            {
                Assert.Equal("Ravi Kumar", TestDb.Scalar("SELECT P_name FROM Patient WHERE P_id = 1"));
                Assert.Equal("1", Properties.Settings.Default.pid);
                Assert.Equal("Ravi Kumar", Properties.Settings.Default.pname);
                Assert.Equal("4", Properties.Settings.Default.selectedDoctorId);
                Assert.True(Ui.Find<Panel>(main, "pnlComplaints").Visible);

                // A doctor added meanwhile appears when OPD shows again; the chosen one stays chosen.
                TestDb.Exec("INSERT INTO Doctors (DoctorId, DoctorName) VALUES (2, N'Dr. Iyer')");
                Ui.Click(main, "btnOPD");
                Assert.Equal("4", Properties.Settings.Default.selectedDoctorId);
                // Index 0 is the newly added doctor 2, and choosing it is written straight to the
                // setting.
                Ui.Find<ComboBox>(main, "cmbDoctor").SelectedIndex = 0;
                Assert.Equal("2", Properties.Settings.Default.selectedDoctorId);

                TestDb.Exec("UPDATE Settings SET Value = N'Basic' WHERE Parameter = N'AppMode'");
                Ui.Click(main, "btnOPD");
                Assert.False(Ui.Find<Panel>(main, "pnlComplaints").Visible);

                Ui.Click(main, "btnSettings");
                Assert.False(Ui.Find<Panel>(main, "pnlOPD").Visible);
                Assert.True(Ui.Find<Panel>(main, "pnlContent").Controls.OfType<Settings>().Single().Visible);
            }
            // Rights are read when a main window is built, so a second Form1 is made to see
            // SettingsScreen = 0 disable Settings while OPD stays enabled.
            TestDb.Exec("UPDATE Users SET SettingsScreen = 0");
            using (Form1 main = new Form1())
            {
                main.Show();
                Assert.True(Ui.Find<Button>(main, "btnOPD").Enabled);
                Assert.False(Ui.Find<Button>(main, "btnSettings").Enabled);
            }
        }
    }
}
