/*
 * Hosts the settings screen, whose buttons open the clinic, data and application dialogs and whose
 * header card shows the licensed plan. On load, Settings_Load scales every button icon, disables
 * backup and restore on a computer whose PCType is "Client", then ApplySettingsAccess disables the
 * sensitive buttons for anyone who is not an admin account, then the plan card is filled and
 * aligned. Backup and restore both read PCType and StorageLocation from the application settings
 * and share the "DentistApplication-Backups" subfolder name. Most other buttons open one modal
 * dialog and dispose it afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using Inteliska.Core;

namespace DentistApplication
{
    public partial class Settings : Form
    {
  /// <summary>
  /// The same string is both launched and shown as text in the fallback message, so changing it
  /// here changes both.
  /// </summary>
  internal const string UserManualUrl =
                "https://vendor.example/products/dentist/Dentist_User_Manual.pdf";
        public Settings()
        {
            InitializeComponent();
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            Close();
        }





        /// <summary>
        /// Any PCType other than "Client" or "Server" (for example an empty value) takes the
        /// standalone backup path. An empty StorageLocation stops the backup before anything is
        /// written.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            string pcType = Properties.Settings.Default.PCType;
            if (pcType == "Client")
            {
                MessageBox.Show("Please take the backup on the Main Computer.");
                return;
            }

            string storageLocation = Properties.Settings.Default.StorageLocation;
            if (string.IsNullOrEmpty(storageLocation))
            {
                AutoClosingMessageBox.Show("Choose storage location from setting", "Application", 5000);
                return;
            }

            // The backup runs synchronously on the UI thread; the finally block re-enables the
            // button on success and on failure alike.
            btnBackup.Enabled = false;
            try
            {
                // This folder name must match the one used in btnRestore_Click, or the restore
                // picker will no longer open where backups are saved.
                string backupDirectory = Path.Combine(storageLocation, "DentistApplication-Backups");
                string backupFilePath = pcType == "Server"
                    ? DatabaseBackup.BackupServerDatabase(backupDirectory)
                    : DatabaseBackup.BackupStandaloneDatabase(backupDirectory);

                MessageBox.Show("Database Backup done successfully.\n\nSaved as:\n" + backupFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Backup failed.\n\n" + ex.Message);
            }
            finally
            {
                btnBackup.Enabled = true;
            }
        }

        /// <summary>
        /// Runs in order: refuse on a Client, pick a .bak file, confirm, restore for Server or
        /// standalone, then restart. Cancelling the picker or answering No returns with nothing
        /// changed.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            string pcType = Properties.Settings.Default.PCType;
            if (pcType == "Client")
            {
                MessageBox.Show("Please restore on the Main Computer.");
                return;
            }

            string storageLocation = Properties.Settings.Default.StorageLocation;

            // Let the user pick the backup file (.bak) to restore from.
            using (OpenFileDialog picker = new OpenFileDialog())
            {
                picker.Title = "Choose a backup file to restore";
                picker.Filter = "Database backup (*.bak)|*.bak";
                picker.CheckFileExists = true;
                // With no storage location, or no backup folder yet, the picker opens at its own
                // default folder instead.
                if (!string.IsNullOrEmpty(storageLocation))
                {
                    string backupDirectory = Path.Combine(storageLocation, "DentistApplication-Backups");
                    if (Directory.Exists(backupDirectory))
                        picker.InitialDirectory = backupDirectory;
                }

                if (picker.ShowDialog() != DialogResult.OK)
                    return;

                DialogResult confirm = MessageBox.Show(
                    "Restoring will REPLACE all current data on this computer with the data in:\n\n" + picker.FileName +
                    "\n\nThis cannot be undone. Continue?",
                    "Restore Database", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (confirm != DialogResult.Yes)
                    return;

                // On success the button is left disabled because the application restarts; only
                // the failure path turns it back on.
                btnRestore.Enabled = false;
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (pcType == "Server")
                        DatabaseRestore.RestoreServerDatabase(picker.FileName);
                    else
                        DatabaseRestore.RestoreStandaloneDatabase(picker.FileName);

                    // The cursor is reset before each message box so the wait cursor does not stay
                    // up while the user reads it.
                    Cursor = Cursors.Default;
                    MessageBox.Show("Restore completed successfully. The application will restart now.",
                        "Restore Database", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DbSettings.RestartApplication();
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;
                    btnRestore.Enabled = true;
                    MessageBox.Show("Restore failed.\n\n" + ex.Message, "Restore Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Copies each file directly inside Src into Dst under the same file name, overwriting
        /// files that already exist there. Only the top level of Src is walked.
        /// </summary>
        public static void copyDirectory(string Src, string Dst)
        {
            String[] Files;

            Files = Directory.GetFiles(Src);
            foreach (string Element in Files)
            {
                    // File.Copy throws if Dst does not exist, so the caller must create the target
                    // folder first.
                    File.Copy(Element, Dst + "\\" + Path.GetFileName(Element), true);
            }
        }

        private void btnAboutUS_Click(object sender, EventArgs e)
        {
            AboutUs dialog = new AboutUs();
            dialog.ShowDialog();
            dialog.Dispose();


        }

        /// <summary>
        /// UseShellExecute must be true so the operating system hands the address to the default
        /// handler; without it, starting a URL fails on current .NET. Any failure falls back to
        /// showing the address for the user to open by hand.
        /// </summary>
        internal static void OpenUserManual()
        {
            try
            {
                Process.Start(new ProcessStartInfo(UserManualUrl) { UseShellExecute = true });
            }
            catch (Exception)
            {
                MessageBox.Show("The User Manual could not be opened automatically.\n\n" +
                    "Please open this link in your web browser:\n" + UserManualUrl,
                    "User Manual", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Settings.OpenUserManual();
        }

        /// <summary>
        /// The client check and ApplySettingsAccess only ever disable buttons, so whichever runs
        /// first, a button either one disables stays disabled.
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            Button[] toolButtons = { btnHospital, btnDoctors, btnCredentials, btnBackup, btnRestore, btnStorage, btnDBsettings, btnFormat, btnHelp, btnAboutUS, btnAppSettings };
            foreach (Button b in toolButtons)
            {
                if (b.Image == null) continue;
                // ScaleIcon is given a clone, so it works on a copy rather than on the image the
                // button currently holds.
                Image scaled = (Image)b.Image.Clone();
                b.Image = Theme.ScaleIcon(scaled, 32, 0);
            }
            // Backup and restore are only run on the main computer.
            if (Properties.Settings.Default.PCType == "Client")
            { btnBackup.Enabled = false; btnRestore.Enabled = false; }
            // Sensitive operations are reserved for the admin account.
            ApplySettingsAccess();
            ShowCurrentPlanCard();
        }

        /// <summary>
        /// A null username is treated as empty and so is not admin. The name is trimmed and
        /// compared case-insensitively against two fixed account names, so " Admin " counts as
        /// admin. Non-admins keep every other button.
        /// </summary>
        private void ApplySettingsAccess()
        {
            string u = (UserAccess.Username ?? "").Trim();
            bool isAdmin = u.Equals("admin", StringComparison.OrdinalIgnoreCase)
                        || u.Equals("melvalix_admin", StringComparison.OrdinalIgnoreCase);
            if (isAdmin) return;
            btnFormat.Enabled = false;
            btnRestore.Enabled = false;
            btnCredentials.Enabled = false;
            btnDBsettings.Enabled = false;
        }

        // Shows the active plan (read from the installed license) in the header card,
        // and keeps it pinned to the right edge so a longer name never runs off the panel.
        private void ShowCurrentPlanCard()
        {
            // Pro is tested before Standard so that a license passing both checks is shown as Pro;
            // anything that passes neither is shown as Starter.
            bool isPro = LicenseTier.IsAtLeast("Pro");
            bool isStandard = LicenseTier.IsAtLeast("Standard");
            if (isPro)
            {
                lblPlanCardValue.Text = "Pro";
                lblPlanCardValue.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
                lblPlanCardSub.Text = "Full access to every feature.";
            }
            else if (isStandard)
            {
                lblPlanCardValue.Text = "Standard";
                lblPlanCardValue.ForeColor = System.Drawing.Color.FromArgb(180, 83, 9);
                lblPlanCardSub.Text = "Multi-PC (Main + Other Computer) needs an upgrade to Pro.";
            }
            else
            {
                lblPlanCardValue.Text = "Starter";
                lblPlanCardValue.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
                lblPlanCardSub.Text = "Multi-PC (Main + Other Computer) needs an upgrade to Pro.";
            }
            // Re-aligned after the text changes so the card lines up with the button from the
            // first paint.
            PositionPlanCard();
        }

        /// <summary>
        /// Right-aligns the button 28 px from the panel edge and places the three labels 16 px to
        /// its left. With a panel width of 1116, right = 1088, the button's Left = 1088 - 190 =
        /// 898, and the labels' Left = 898 - 16 - 320 = 562, which matches the designer positions.
        /// </summary>
        private void PositionPlanCard()
        {
            int right = panel1.ClientSize.Width - 28;
            btnViewPlans.Left = right - btnViewPlans.Width;
            int cx = btnViewPlans.Left - 16 - lblPlanCardValue.Width;
            lblPlanCardCaption.Left = cx;
            lblPlanCardValue.Left = cx;
            lblPlanCardSub.Left = cx;
        }

        /// <summary>
        /// Keeps the card pinned to the right edge whenever the header panel changes width.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            PositionPlanCard();
        }

        /// <summary>
        /// The using block disposes the dialog after it closes.
        /// </summary>
        private void btnViewPlans_Click(object sender, EventArgs e)
        {
            using (PlanFeatures f = new PlanFeatures())
                f.ShowDialog();
        }

        /// <summary>
        /// A form shown with ShowDialog is not disposed when it closes, so each handler here
        /// disposes its dialog explicitly once ShowDialog returns.
        /// </summary>
        private void btnStorage_Click(object sender, EventArgs e)
        {
            Storage dialog = new Storage();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        private void btnDBsettings_Click(object sender, EventArgs e)
        {
            DbSettings dialog = new DbSettings();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// A GrayEffectForm overlay is shown and its opacity stepped up before the modal dialog
        /// opens; all of it runs on the UI thread before ShowDialog blocks.
        /// </summary>
        private void btnHospital_Click(object sender, EventArgs e)
        {

            GrayEffectForm overlay = new GrayEffectForm();
            overlay.Opacity = 0.00;
            overlay.Show();
            string sfade, sfade1;

            int Duration = 10; //A higher value will increase the fade delay
            for (int r = 0; r < Duration; r++)
            {
                sfade = "0." + r;
                sfade1 = sfade.Replace("/", ",");
                overlay.Opacity = System.Convert.ToDouble(sfade1);
            }
            HospitalDetails_add_Edit dialog = new HospitalDetails_add_Edit();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// For non-admins this button is disabled at load, so only admin accounts reach this
        /// dialog.
        /// </summary>
        private void btnCredentials_Click(object sender, EventArgs e)
        {
            GrayEffectForm overlay = new GrayEffectForm();
            overlay.Opacity = 0.00;
            overlay.Show();
            string sfade, sfade1;

            int Duration = 10; //A higher value will increase the fade delay
            for (int r = 0; r < Duration; r++)
            {
                sfade = "0." + r;
                sfade1 = sfade.Replace("/", ",");
                overlay.Opacity = System.Convert.ToDouble(sfade1);
            }
            Credentials_Add_Edit dialog = new Credentials_Add_Edit();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// Like Credentials, this button is left enabled only for admin accounts by
        /// ApplySettingsAccess.
        /// </summary>
        private void btnFormat_Click(object sender, EventArgs e)
        {


            GrayEffectForm overlay = new GrayEffectForm();
            overlay.Opacity = 0.00;
            overlay.Show();
            string sfade, sfade1;

            int Duration = 10; //A higher value will increase the fade delay
            for (int r = 0; r < Duration; r++)
            {
                sfade = "0." + r;
                sfade1 = sfade.Replace("/", ",");
                overlay.Opacity = System.Convert.ToDouble(sfade1);
            }

            FormatData dialog = new FormatData();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// This opens without the overlay, as Storage and DB Settings do.
        /// </summary>
        private void btnAppSettings_Click(object sender, EventArgs e)
        {
            AppSettings dialog = new AppSettings();
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// Follows the same overlay-then-modal-dialog pattern as btnHospital_Click.
        /// </summary>
        private void btnDoctors_Click(object sender, EventArgs e)
        {
            GrayEffectForm overlay = new GrayEffectForm();
            overlay.Opacity = 0.00;
            overlay.Show();
            string sfade, sfade1;
            int Duration = 10; //A higher value will increase the fade delay
            for (int r = 0; r < Duration; r++)
            {
                sfade = "0." + r;
                sfade1 = sfade.Replace("/", ",");
                overlay.Opacity = System.Convert.ToDouble(sfade1);
            }
            DoctorDetails_Add_Edit dialog = new DoctorDetails_Add_Edit();
            dialog.ShowDialog();
            dialog.Dispose();
        }
    }
}
