/*
 * Covers the Settings screen and the dialogs it opens. Backup needs a storage location and then
 * writes a .bak file there, the Storage dialog saves the typed folder, PlanFeatures marks what the
 * Starter plan lacks, DbSettings saves the PC settings and offers a restart, and copyDirectory
 * overwrites files. Properties.Settings.Default is shared by every test, so each test that changes
 * a setting puts it back in finally or at its end.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Inteliska.Core;
using Xunit;

namespace DentistApplication.Tests
{
    public class SettingsScreenTests
    {
        [Fact]
        public void BackupNeedsAStorageLocationThenSavesABackupThere()
        {
            TestDb.Fresh(false);
            UserAccess.Username = "admin";
            string storage = Properties.Settings.Default.StorageLocation;
            try
            {
                using (Settings s = new Settings())
                using (ModalWatcher w = new ModalWatcher())
                {
                    // With an empty location, the backup stops with a message. w.Texts.Last() is
                    // the most recent message box.
                    Properties.Settings.Default.StorageLocation = "";
                    Ui.Click(s, "btnBackup");
                    Assert.Contains("Choose storage location from setting", w.Texts.Last());

                    Properties.Settings.Default.StorageLocation = Path.Combine(TestDb.Temp, "backup-storage");
                    Ui.Click(s, "btnBackup");
                    Assert.Contains("Database Backup done successfully", w.Texts.Last());
                    // Backups go into a DentistApplication-Backups subfolder of the storage
                    // location, one .bak file per click.
                    Assert.Single(Directory.GetFiles(Path.Combine(TestDb.Temp, "backup-storage", "DentistApplication-Backups"), "*.bak"));
                }
            }
            finally
            {
                Properties.Settings.Default.StorageLocation = storage;
            }
        }

        [Fact]
        public void StorageLocationHandsTheChosenFolderToTheProgram()
        {
            TestDb.Fresh(false);
            UserAccess.Username = "admin";
            string storage = Properties.Settings.Default.StorageLocation;
            try
            {
                // The dialog is captured so that, after Opd.Open returns, the test can check it
                // was disposed.
                Storage shown = null;
                using (Settings s = new Settings())
                    Opd.Open<Storage>(s, "btnStorage", f =>
                    {
                        shown = f;
                        // The path is typed straight into the box, so the folder browser never
                        // opens.
                        Ui.Find<TextBox>(f, "txtLocation").Text = "/srv/clinic";
                        using (new ModalWatcher())
                            Ui.Click(f, "btnSave");
                    });
                Assert.Equal("/srv/clinic", Properties.Settings.Default.StorageLocation);
                // Under Mono a dialog that showed a message box and is left undisposed ends the
                // program at a later garbage collection.
                Assert.True(shown.IsDisposed);
            }
            finally
            {
                Properties.Settings.Default.StorageLocation = storage;
            }
        }

        [Fact]
        public void PlanFeaturesMarksWhatTheStarterPlanLacks()
        {
            TestDb.Fresh(false);
            using (PlanFeatures f = new PlanFeatures())
            {
                f.Show();
                // Single requires exactly one Multi-PC row. Its sub-items must name the Pro plan
                // and offer an upgrade, because no licence leaves this machine on Starter.
                ListViewItem multiPc = Ui.Find<ListView>(f, "lvFeatures").Items.Cast<ListViewItem>()
                    .Single(i => i.Text.StartsWith("Multi-PC"));
                Assert.Contains("Pro", string.Join(" ", multiPc.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(si => si.Text)));
                Assert.Contains("Upgrade", string.Join(" ", multiPc.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(si => si.Text)));
            }
        }

        [Fact]
        public void DbSettingsSavesThePcAndOffersARestart()
        {
            TestDb.Fresh(false);
            using (DbSettings f = new DbSettings())
            using (ModalWatcher w = new ModalWatcher(DialogResult.No))
            {
                f.Show();
                Ui.Find<TextBox>(f, "txtServerName").Text = "CLINIC-MAIN";
                Ui.Click(f, "btnSave");
                Assert.Contains("Restart now?", w.Texts.Last());
            }
            Assert.Equal("Standalone", Properties.Settings.Default.PCType);
            Assert.Equal("CLINIC-MAIN", Properties.Settings.Default.serverPCname);
            Properties.Settings.Default.serverPCname = "";
        }

        [Fact]
        public void CopyDirectoryCopiesTheFolderFiles()
        {
            // The target already holds a logo.png with other content, so the copy must overwrite
            // it. The subfolder in the source must not stop the files from being copied.
            string src = Directory.CreateDirectory(Path.Combine(TestDb.Temp, "copy-src")).FullName;
            string dst = Directory.CreateDirectory(Path.Combine(TestDb.Temp, "copy-dst")).FullName;
            File.WriteAllText(Path.Combine(src, "logo.png"), "new");
            File.WriteAllText(Path.Combine(dst, "logo.png"), "old");
            Directory.CreateDirectory(Path.Combine(src, "old-logos"));

            Settings.copyDirectory(src, dst);

            Assert.Equal("new", File.ReadAllText(Path.Combine(dst, "logo.png")));
        }
    }
}
