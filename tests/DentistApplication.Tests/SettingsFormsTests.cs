/*
 * Drives the settings dialogs against a fresh test database: clinic details, doctors, users and
 * login, formatting the data, the app settings, the About box, and the buttons of the Settings
 * screen that only admin may use. Each test shows a form, sets its controls by name through
 * Ui.Find, clicks, and then reads the tables back through Row or TestDb. ModalWatcher keeps
 * message boxes from blocking and records their text. When it is given a DialogResult, it answers
 * confirmation prompts with that result.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inteliska.Core;
using Xunit;

namespace DentistApplication.Tests
{
    public class SettingsFormsTests
    {
        /// <summary>
        /// Joins the first row's values with " | ". The query must return at least one row, or
        /// indexing Rows[0] throws.
        /// </summary>
        private static string Row(string sql)
        {
            return string.Join(" | ", TestDb.Rows(sql).Rows[0].ItemArray);
        }

        [Fact]
        public void ClinicDetailsAreInsertedOnceThenUpdatedWithTheLogo()
        {
            TestDb.Fresh();
            Directory.CreateDirectory(TestDb.Temp);
            string logo = Path.Combine(TestDb.Temp, "clinic-logo.png");
            // An 8 by 8 bitmap saved to disk gives the clinic form a real image file to copy as
            // its logo.
            using (Bitmap bmp = new Bitmap(8, 8)) bmp.Save(logo);
            using (ModalWatcher w = new ModalWatcher())
            {
                using (HospitalDetails_add_Edit f = new HospitalDetails_add_Edit())
                {
                    f.Show();
                    Ui.Find<TextBox>(f, "txtName").Text = "Smile Dental";
                    Ui.Find<TextBox>(f, "txtAddress").Text = "12 Main Road";
                    Ui.Find<TextBox>(f, "txtContact").Text = "98765";
                    // What the file picker hands back.
                    typeof(HospitalDetails_add_Edit).GetField("newLogoPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, logo);
                    Ui.Click(f, "btnSave");
                }
                // Saving copies the logo into HospitalLogo under the base directory, while the
                // table stores only the file name. The test deletes the copy so later runs start
                // without it.
                string copied = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HospitalLogo", "clinic-logo.png");
                Assert.True(File.Exists(copied));
                File.Delete(copied);
                Assert.Equal("1 | Smile Dental | 12 Main Road | 98765 | clinic-logo.png", Row("SELECT HospitalId, HospitalName, Address, ContactNo, Logo FROM HospitalDetails"));

                // Reopening the form loads the saved row. Saving again must update that row rather
                // than insert a second one, so the count stays 1, the name changes and the logo is
                // kept even though no new file was picked.
                using (HospitalDetails_add_Edit f = new HospitalDetails_add_Edit())
                {
                    f.Show();
                    Assert.Equal("Smile Dental", Ui.Find<TextBox>(f, "txtName").Text);
                    Ui.Find<TextBox>(f, "txtName").Text = "Smile Dental Care";
                    Ui.Click(f, "btnSave");
                }
                Assert.Equal("1 | Smile Dental Care | clinic-logo.png", Row("SELECT COUNT(*), MAX(HospitalName), MAX(Logo) FROM HospitalDetails"));
            }
        }

        [Fact]
        public void DoctorsAreAddedAndTheSelectedOneEdited()
        {
            TestDb.Fresh();
            using (ModalWatcher w = new ModalWatcher())
            using (DoctorDetails_Add_Edit f = new DoctorDetails_Add_Edit())
            {
                f.Show();
                // The two doctors are added in order, which gives them ids 1 and 2.
                foreach (string[] d in new[] { new[] { "Dr. Rao", "BDS", "111" }, new[] { "Dr. Iyer", "MDS", "222" } })
                {
                    Ui.Find<TextBox>(f, "txtName").Text = d[0];
                    Ui.Find<TextBox>(f, "txtQualification").Text = d[1];
                    Ui.Find<TextBox>(f, "txtContact").Text = d[2];
                    Ui.Click(f, "btnAdd");
                }
                DataGridView grid = Ui.Find<DataGridView>(f, "dgvDoctors");
                Assert.Equal(2, grid.Rows.Count);
                // Selecting the second row loads Dr. Iyer into the boxes. Only the qualification
                // is changed, so the update must rewrite that doctor alone.
                grid.CurrentCell = grid.Rows[1].Cells[1];
                Assert.Equal("Dr. Iyer", Ui.Find<TextBox>(f, "txtName").Text);
                Ui.Find<TextBox>(f, "txtQualification").Text = "MDS, PhD";
                Ui.Click(f, "btnUpdate");
            }
            Assert.Equal(new[] { "1 Dr. Rao BDS 111", "2 Dr. Iyer MDS, PhD 222" },
                TestDb.Rows("SELECT DoctorId, DoctorName, Qualification, ContactNo FROM Doctors ORDER BY DoctorId").Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        [Fact]
        public void ANewUserLogsInWithItsPasswordAndKeepsItsScreens()
        {
            TestDb.Fresh();
            const string screens = "SELECT AppointmentsScreen, RegistrationScreen, OPDScreen, ReportsScreen, SettingsScreen FROM Users WHERE Username = N'reception'";
            using (ModalWatcher w = new ModalWatcher())
            {
                using (Credentials_Add_Edit f = new Credentials_Add_Edit())
                {
                    f.Show();
                    Ui.Find<TextBox>(f, "txtUsername").Text = "reception";
                    Ui.Find<TextBox>(f, "txtPassword").Text = "r123";
                    // Only the reports and settings boxes are cleared, so the new user keeps the
                    // other three screens: True, True, True, False, False.
                    Ui.Find<CheckBox>(f, "cbReports").Checked = false;
                    Ui.Find<CheckBox>(f, "cbSettings").Checked = false;
                    Ui.Click(f, "btnAdd");
                    // The reload selects the first user; the same name again is turned away.
                    Ui.Find<TextBox>(f, "txtUsername").Text = "reception";
                    Ui.Find<TextBox>(f, "txtPassword").Text = "other";
                    Ui.Click(f, "btnAdd");
                    Assert.Contains(w.Texts, t => t.Contains("This username already exists"));
                }
                Assert.Equal("True | True | True | False | False", Row(screens));
                DataRow user = TestDb.Rows("SELECT UId, Password, PasswordHash FROM Users WHERE Username = N'reception'").Rows[0];
                // admin holds UId 1, so the new user gets 2. The Password column holds a
                // 16-character value rather than the typed four characters, while the hash
                // verifies "r123".
                Assert.Equal(2, Convert.ToInt32(user["UId"]));
                Assert.Equal(16, user["Password"].ToString().Length);
                Assert.True(PasswordHasher.Verify("r123", (string)user["PasswordHash"]));

                // A successful login closes the dialog with OK and records the user name in the
                // static UserAccess.
                using (Login login = new Login())
                {
                    Ui.Find<TextBox>(login, "txtUsername").Text = "reception";
                    Ui.Find<TextBox>(login, "txtPassword").Text = "r123";
                    Ui.Click(login, "btnLogin");
                    Assert.Equal(DialogResult.OK, login.DialogResult);
                    Assert.Equal("reception", UserAccess.Username);
                }

                // Editing with an empty password box keeps the password.
                using (Credentials_Add_Edit f = new Credentials_Add_Edit())
                {
                    f.Show();
                    DataGridView grid = Ui.Find<DataGridView>(f, "dgvUsers");
                    // The second grid row is the new user. The password box is left empty and only
                    // OPD is unchecked, so the screens change but the stored hash must stay
                    // identical.
                    grid.CurrentCell = grid.Rows[1].Cells[1];
                    Ui.Find<CheckBox>(f, "cbOPD").Checked = false;
                    Ui.Click(f, "btnUpdate");
                }
                Assert.Equal("True | True | False | False | False", Row(screens));
                Assert.Equal(user["PasswordHash"], TestDb.Scalar("SELECT PasswordHash FROM Users WHERE Username = N'reception'"));
            }
        }

        [Fact]
        public void FormatDeletesPatientDataOnlyAfterYes()
        {
            TestDb.Fresh();
            // Each patient table gets one linked row, so the test can show which tables the format
            // clears and which it keeps.
            TestDb.Exec("INSERT INTO Patient (P_id, P_name) VALUES (1, N'Ravi'); INSERT INTO Complaint (C_id, P_id) VALUES (1, 1); INSERT INTO Teeth (Id, C_id) VALUES (1, 1); INSERT INTO Visit (V_Id, C_id) VALUES (1, 1)");
            TestDb.Exec("INSERT INTO Doctors (DoctorId, DoctorName) VALUES (1, N'Dr. Rao'); INSERT INTO HospitalDetails (HospitalId, HospitalName) VALUES (1, N'Smile')");
            const string counts = "SELECT (SELECT COUNT(*) FROM Patient), (SELECT COUNT(*) FROM Complaint), (SELECT COUNT(*) FROM Teeth), (SELECT COUNT(*) FROM Visit), (SELECT COUNT(*) FROM Users), (SELECT COUNT(*) FROM Doctors), (SELECT COUNT(*) FROM HospitalDetails), (SELECT COUNT(*) FROM Settings)";
            using (FormatData f = new FormatData())
            {
                // Answering No to the confirmation deletes nothing. Answering Yes empties Patient,
                // Complaint, Teeth and Visit but keeps Users, Doctors, HospitalDetails and both
                // Settings rows.
                using (new ModalWatcher(DialogResult.No))
                    Ui.Click(f, "btnFormat");
                Assert.Equal("1 | 1 | 1 | 1 | 1 | 1 | 1 | 2", Row(counts));
                using (new ModalWatcher(DialogResult.Yes))
                    Ui.Click(f, "btnFormat");
            }
            Assert.Equal("0 | 0 | 0 | 0 | 1 | 1 | 1 | 2", Row(counts));
        }

        [Fact]
        public void AppSettingsSwitchTheModeAndTheReceiptSeries()
        {
            TestDb.Fresh();
            using (ModalWatcher w = new ModalWatcher())
            using (AppSettings f = new AppSettings())
            {
                f.Show();
                // A fresh database starts in FullAccess with receipt series "A".
                Assert.True(Ui.Find<RadioButton>(f, "rbFullAccess").Checked);
                Assert.Equal("A", Ui.Find<TextBox>(f, "txtBillSeries").Text);
                Ui.Find<RadioButton>(f, "rbBasic").Checked = true;
                Ui.Find<TextBox>(f, "txtBillSeries").Text = "R-1";
                // A series containing '-' is refused with a message, and the mode is not saved
                // either, so the radio change only takes effect with a valid series.
                Ui.Click(f, "btnSave");
                Assert.Contains(w.Texts, t => t.Contains("without '-'"));
                Assert.Equal("FullAccess", GetAppMode.get_appmode());

                Ui.Find<TextBox>(f, "txtBillSeries").Text = "R";
                Ui.Click(f, "btnSave");
            }
            Assert.Equal("Basic", GetAppMode.get_appmode());
            Assert.Equal("R", TestDb.Scalar("SELECT Value FROM Settings WHERE Parameter = 'BillPrintSrNoSeries'"));
            // Saving stamps LastUpdateDateTime on the AppMode row.
            Assert.True(Convert.ToDateTime(TestDb.Scalar("SELECT LastUpdateDateTime FROM Settings WHERE Parameter = 'AppMode'")) > new DateTime(2025, 1, 2));
        }

        [Fact]
        public void AboutUsNamesTheProductVersionAndMaker()
        {
            TestDb.Fresh(false);
            using (AboutUs f = new AboutUs())
            {
                f.Show();
                Assert.Equal("Dentist Application", Ui.Find<Label>(f, "lblProduct").Text);
                // The version label is built from the assembly's own version, so it follows every
                // version bump.
                Assert.Equal("Version " + typeof(AboutUs).Assembly.GetName().Version, Ui.Find<Label>(f, "lblVersion").Text);
                Assert.Contains("Inteliska", Ui.Find<Label>(f, "lblMaker").Text);
            }
        }

        /// <summary>
        /// UserAccess.Username is static and is set before the Settings screen is built. admin gets
        /// the format, restore, credentials and database-settings buttons enabled, any other user
        /// gets them disabled, and backup is enabled for both.
        /// </summary>
        [Theory]
        [InlineData("admin", true)]
        [InlineData("reception", false)]
        public void SettingsKeepsTheSensitiveButtonsForAdmin(string user, bool enabled)
        {
            TestDb.Fresh(false);
            UserAccess.Username = user;
            using (Settings s = new Settings())
            {
                s.Show();
                foreach (string b in new[] { "btnFormat", "btnRestore", "btnCredentials", "btnDBsettings" })
                    Assert.Equal(enabled, Ui.Find<Button>(s, b).Enabled);
                Assert.True(Ui.Find<Button>(s, "btnBackup").Enabled);
            }
        }
    }
}
