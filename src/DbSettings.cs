/*
 * Lets the user choose whether this PC works alone, as the main computer or as another computer,
 * and give the main computer's name, and keeps both in the application settings. On load the radio
 * buttons show the stored PCType. The two networked roles are enabled only at the Pro tier. Save
 * checks that a name is given for a networked role, then writes and persists both values, and
 * offers a restart through RestartApplication.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Inteliska.Core;

namespace DentistApplication
{
    /// <summary>
    /// This PC's role (Standalone, Main Computer = "Server", Other Computer = "Client") and the
    /// server's name; the connection string is built from them at the next start.
    /// </summary>
    public class DbSettings : Form
    {
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private Label lblPcTypeCap;
        private RadioButton rbStandalone;
        private RadioButton rbServer;
        private RadioButton rbClient;
        private Label lblServerCap;
        private TextBox txtServerName;
        private Button btnSave;

        public DbSettings()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DbSettings_Load(object sender, EventArgs e)
        {
            string pc = Properties.Settings.Default.PCType;
            rbServer.Checked = pc == "Server";
            rbClient.Checked = pc == "Client";
            // Standalone is the fallback for any stored value other than "Server" or "Client", so
            // an empty setting shows Standalone.
            rbStandalone.Checked = !rbServer.Checked && !rbClient.Checked;
            // Multi-PC (Main + Other Computer) is a Pro feature.
            rbServer.Enabled = rbClient.Enabled = LicenseTier.IsAtLeast("Pro");
            txtServerName.Text = Properties.Settings.Default.serverPCname;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the networked roles need a server name, and a name of only spaces counts as
            // empty.
            if (!rbStandalone.Checked && txtServerName.Text.Trim() == "")
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
                return;
            }
            // These strings must match the ones compared in DbSettings_Load, or the role would
            // read back as Standalone.
            Properties.Settings.Default.PCType = rbServer.Checked ? "Server" : rbClient.Checked ? "Client" : "Standalone";
            // The trimmed name is stored in every role, even Standalone, where it may be empty.
            Properties.Settings.Default.serverPCname = txtServerName.Text.Trim();
            // Without Save the new values would last only until this process ends.
            Properties.Settings.Default.Save();
            if (MessageBox.Show("Saved Successfully. The new settings apply after a restart. Restart now?", "DB Settings", MessageBoxButtons.YesNo) == DialogResult.Yes)
                RestartApplication();
            // Reached only after a "No" answer, because RestartApplication ends the process.
            Close();
        }

        /// <summary>
        /// Starts a new copy once this process has ended (so it passes Program.Main's one-copy
        /// check), then ends this one. Under Mono it starts, as start.sh does, through the copy of
        /// Mono named after the program beside the exe.
        /// </summary>
        public static void RestartApplication()
        {
            string exe = Assembly.GetEntryAssembly().Location;
            int pid = Process.GetCurrentProcess().Id;
            // The check finds a type only under Mono. That branch polls the pid with kill -0 every
            // 0.2 s until it is gone. The Windows branch cannot see the pid, so it waits a fixed
            // time by pinging the local machine, then starts the exe.
            if (Type.GetType("Mono.Runtime") != null)
                Process.Start(new ProcessStartInfo("/bin/sh", "-c \"while kill -0 " + pid + " 2>/dev/null; do sleep 0.2; done; exec '" + System.IO.Path.ChangeExtension(exe, null) + "' '" + exe + "'\"") { UseShellExecute = false });
            else
                Process.Start(new ProcessStartInfo("cmd.exe", "/c ping -n 4 127.0.0.1 >nul & start \"\" \"" + exe + "\"") { UseShellExecute = false, CreateNoWindow = true });
            Application.Exit();
            // Environment.Exit ends the process even if other threads remain, so the Mono wait
            // loop sees the pid disappear.
            Environment.Exit(0);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblFormName = new Label();
            this.btnClose = new Button();
            this.pnlHeaderLine = new Panel();
            this.lblPcTypeCap = new Label();
            this.rbStandalone = new RadioButton();
            this.rbServer = new RadioButton();
            this.rbClient = new RadioButton();
            this.lblServerCap = new Label();
            this.txtServerName = new TextBox();
            this.btnSave = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(420, 52);
            //
            // lblFormName
            //
            this.lblFormName.AutoSize = true;
            this.lblFormName.Font = Theme.GetFont(14F, FontStyle.Bold);
            this.lblFormName.ForeColor = Color.FromArgb(15, 23, 42);
            this.lblFormName.Location = new Point(24, 12);
            this.lblFormName.Name = "lblFormName";
            this.lblFormName.Text = "DB Settings";
            //
            // btnClose
            //
            this.btnClose.BackColor = Color.FromArgb(185, 28, 28);
            this.btnClose.BackgroundImage = Properties.Resources.delete1;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(52, 52);
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // pnlHeaderLine
            //
            this.pnlHeaderLine.BackColor = Theme.Border;
            this.pnlHeaderLine.Dock = DockStyle.Top;
            this.pnlHeaderLine.Name = "pnlHeaderLine";
            this.pnlHeaderLine.Size = new Size(420, 1);
            //
            // lblPcTypeCap
            //
            this.lblPcTypeCap.AutoSize = true;
            this.lblPcTypeCap.Font = Theme.GetFont(8.5F, FontStyle.Bold);
            this.lblPcTypeCap.ForeColor = Theme.TextMuted;
            this.lblPcTypeCap.Location = new Point(24, 72);
            this.lblPcTypeCap.Name = "lblPcTypeCap";
            this.lblPcTypeCap.Text = "THIS COMPUTER IS";
            //
            // rbStandalone, rbServer, rbClient
            //
            RadioButton[] radios = { this.rbStandalone, this.rbServer, this.rbClient };
            string[] names = { "rbStandalone", "rbServer", "rbClient" };
            string[] texts = { "Standalone", "Main Computer", "Other Computer" };
            for (int i = 0; i < 3; i++)
            {
                radios[i].AutoSize = true;
                radios[i].Cursor = Cursors.Hand;
                radios[i].Font = Theme.GetFont(9.5F, FontStyle.Regular);
                radios[i].Location = new Point(24, 94 + i * 26);
                radios[i].Name = names[i];
                radios[i].Text = texts[i];
            }
            //
            // lblServerCap
            //
            this.lblServerCap.AutoSize = true;
            this.lblServerCap.Font = Theme.GetFont(8.5F, FontStyle.Bold);
            this.lblServerCap.ForeColor = Theme.TextMuted;
            this.lblServerCap.Location = new Point(24, 180);
            this.lblServerCap.Name = "lblServerCap";
            this.lblServerCap.Text = "MAIN COMPUTER'S NAME (SQL SERVER)";
            //
            // txtServerName
            //
            this.txtServerName.BorderStyle = BorderStyle.FixedSingle;
            this.txtServerName.Font = Theme.GetFont(10.5F, FontStyle.Regular);
            this.txtServerName.Location = new Point(24, 200);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new Size(372, 27);
            //
            // btnSave
            //
            this.btnSave.BackColor = Theme.Primary;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = Theme.GetFont(10F, FontStyle.Bold);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(276, 246);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(120, 38);
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            //
            // DbSettings
            //
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 306);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.lblServerCap);
            this.Controls.AddRange(radios);
            this.Controls.Add(this.lblPcTypeCap);
            this.Controls.Add(this.pnlHeaderLine);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DbSettings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DB Settings";
            this.Load += new EventHandler(this.DbSettings_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
