/*
 * Runs the startup checks when the form is first shown, in order: the licence tier, then the
 * database, then pending migrations. For the database step, a Client PC only needs a reachable
 * server; any other PC creates the database from the schema script if it is missing. Each step
 * updates its state label before and after it runs. A database failure stops the chain and reveals
 * DB Settings and Exit, and DB Settings reruns the whole chain. Success leads to the modal Login,
 * and only its OK opens the main window.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Inteliska.Core;

namespace DentistApplication
{
    /// <summary>
    /// The first window: checks the licence and the database, brings the database up to date, then
    /// opens the Login and the main window. Closing the main window closes this form and ends the
    /// program.
    /// </summary>
    public class Prerequisites : Form
    {
        private Panel pnlHeader;
        private Label lblFormName;
        private Panel pnlHeaderLine;
        private Label lblLicenceCap;
        private Label lblLicence;
        private Label lblDatabaseCap;
        private Label lblDatabase;
        private Label lblUpdateCap;
        private Label lblUpdate;
        private Label lblMessage;
        private Button btnDbSettings;
        private Button btnExit;

        public Prerequisites()
        {
            InitializeComponent();
        }

        private void Prerequisites_Shown(object sender, EventArgs e)
        {
            RunChecks();
        }

        private void Mark(Label state, string text)
        {
            state.Text = text;
            // Forces a repaint now; the checks block the UI thread, so without it the new text
            // would only appear after RunChecks returns.
            Refresh();
        }

        private void RunChecks()
        {
            lblMessage.Text = "";
            lblUpdate.Text = "Waiting";
            // Hides both buttons again so that a rerun from DB Settings starts with them hidden.
            btnDbSettings.Visible = btnExit.Visible = false;
            Mark(lblLicence, "Checking...");
            if (!LicenseTier.MayRun())
            {
                Mark(lblLicence, "The trial has ended");
                MessageBox.Show("The trial period has ended. Please choose a plan to continue using the application.", "Dentist Application");
                using (PlanFeatures f = new PlanFeatures())
                    f.ShowDialog();
                // The form closes whatever plan the dialog ends with; the licence is not checked
                // again.
                Close();
                return;
            }
            Mark(lblLicence, "OK (" + LicenseTier.CurrentPlan + ")");

            // Set before any connection opens; every connection below uses this static string.
            Form1.constring = CoreConfig.ConnectionString;
            Mark(lblDatabase, "Checking...");
            try
            {
                // A Client PC only checks that the main computer's server answers.
                if (Properties.Settings.Default.PCType == "Client")
                    using (SqlConnection con = new SqlConnection(Form1.constring)) con.Open();
                else
                    EnsureDatabase();
                Mark(lblDatabase, "OK");
                Mark(lblUpdate, "Updating...");
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    DatabaseUpdater.RunPendingMigrations(con);
                }
                Mark(lblUpdate, "OK");
            }
            catch (Exception ex)
            {
                // Picks the step that threw, since lblUpdate reads "Updating..." only once the
                // database check has passed. For example, a failing migration marks Update, while
                // a refused connection marks Database.
                Mark(lblUpdate.Text == "Updating..." ? lblUpdate : lblDatabase, "Failed");
                lblMessage.Text = "The database server can't be reached or the database can't be updated. Check the DB Settings or exit.\n" + ex.Message;
                btnDbSettings.Visible = btnExit.Visible = true;
                return;
            }

            using (Login login = new Login())
                if (login.ShowDialog() != DialogResult.OK) { Close(); return; }
            // Hidden rather than closed so the program keeps running; the FormClosed handler
            // closes this form once the main window closes.
            Hide();
            Form1 main = new Form1();
            main.FormClosed += delegate { Close(); };
            main.Show();
        }

        /// <summary>
        /// Creates the database through master from the schema script beside the exe (batches split
        /// on lines that are just GO) when it does not exist yet.
        /// </summary>
        internal static void EnsureDatabase()
        {
            // Same server and credentials but the master catalog, since the target database may
            // not exist yet.
            SqlConnectionStringBuilder master = new SqlConnectionStringBuilder(CoreConfig.ConnectionString) { InitialCatalog = "master" };
            using (SqlConnection con = new SqlConnection(master.ConnectionString))
            {
                con.Open();
                SqlCommand check = new SqlCommand("SELECT DB_ID(@name)", con);
                check.Parameters.AddWithValue("@name", CoreConfig.Settings.DatabaseName);
                object id = check.ExecuteScalar();
                // DB_ID gives NULL, read back as DBNull, when the database is missing; any id
                // means it exists, and the script is skipped.
                if (id != null && id != DBNull.Value) return;
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CoreConfig.Settings.SchemaScriptFileName));
                // With Multiline, ^ and $ match per line, so only a line holding just GO (any
                // case, padded by whitespace) splits the script. Blank pieces, such as the one
                // after a trailing GO, are skipped. The batches run in order on the master
                // connection.
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (batch.Trim() != "")
                        using (SqlCommand cmd = new SqlCommand(batch, con)) cmd.ExecuteNonQuery();
            }
        }

        private void btnDbSettings_Click(object sender, EventArgs e)
        {
            using (DbSettings f = new DbSettings())
                f.ShowDialog();
            RunChecks();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblFormName = new Label();
            this.pnlHeaderLine = new Panel();
            this.lblLicenceCap = new Label();
            this.lblLicence = new Label();
            this.lblDatabaseCap = new Label();
            this.lblDatabase = new Label();
            this.lblUpdateCap = new Label();
            this.lblUpdate = new Label();
            this.lblMessage = new Label();
            this.btnDbSettings = new Button();
            this.btnExit = new Button();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(520, 52);
            //
            // lblFormName
            //
            this.lblFormName.AutoSize = true;
            this.lblFormName.Font = Theme.GetFont(14F, FontStyle.Bold);
            this.lblFormName.ForeColor = Color.FromArgb(15, 23, 42);
            this.lblFormName.Location = new Point(24, 12);
            this.lblFormName.Name = "lblFormName";
            this.lblFormName.Text = "Starting Dentist Application";
            //
            // pnlHeaderLine
            //
            this.pnlHeaderLine.BackColor = Theme.Border;
            this.pnlHeaderLine.Dock = DockStyle.Top;
            this.pnlHeaderLine.Name = "pnlHeaderLine";
            this.pnlHeaderLine.Size = new Size(520, 1);
            //
            // check captions and states
            //
            Label[] caps = { this.lblLicenceCap, this.lblDatabaseCap, this.lblUpdateCap };
            Label[] states = { this.lblLicence, this.lblDatabase, this.lblUpdate };
            string[] names = { "Licence", "Database", "Update" };
            string[] texts = { "LICENCE AND TRIAL", "DATABASE", "DATABASE UPDATE" };
            for (int i = 0; i < 3; i++)
            {
                caps[i].AutoSize = true;
                caps[i].Font = Theme.GetFont(8.5F, FontStyle.Bold);
                caps[i].ForeColor = Theme.TextMuted;
                caps[i].Location = new Point(24, 76 + i * 36);
                caps[i].Name = "lbl" + names[i] + "Cap";
                caps[i].Text = texts[i];
                states[i].AutoSize = true;
                states[i].Font = Theme.GetFont(10F, FontStyle.Regular);
                states[i].ForeColor = Theme.Primary;
                states[i].Location = new Point(200, 74 + i * 36);
                states[i].Name = "lbl" + names[i];
                states[i].Text = "Waiting";
            }
            //
            // lblMessage
            //
            this.lblMessage.Font = Theme.GetFont(9.5F, FontStyle.Regular);
            this.lblMessage.ForeColor = Color.FromArgb(185, 28, 28);
            this.lblMessage.Location = new Point(24, 186);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(472, 60);
            //
            // btnDbSettings
            //
            this.btnDbSettings.BackColor = Theme.Primary;
            this.btnDbSettings.FlatAppearance.BorderSize = 0;
            this.btnDbSettings.FlatStyle = FlatStyle.Flat;
            this.btnDbSettings.Font = Theme.GetFont(10F, FontStyle.Bold);
            this.btnDbSettings.ForeColor = Color.White;
            this.btnDbSettings.Location = new Point(236, 256);
            this.btnDbSettings.Name = "btnDbSettings";
            this.btnDbSettings.Size = new Size(140, 36);
            this.btnDbSettings.Text = "DB Settings";
            this.btnDbSettings.UseVisualStyleBackColor = false;
            this.btnDbSettings.Visible = false;
            this.btnDbSettings.Click += new EventHandler(this.btnDbSettings_Click);
            //
            // btnExit
            //
            this.btnExit.FlatStyle = FlatStyle.Flat;
            this.btnExit.Font = Theme.GetFont(10F, FontStyle.Regular);
            this.btnExit.Location = new Point(386, 256);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(110, 36);
            this.btnExit.Text = "Exit";
            this.btnExit.Visible = false;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            //
            // Prerequisites
            //
            this.BackColor = Color.White;
            this.ClientSize = new Size(520, 310);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnDbSettings);
            this.Controls.Add(this.lblMessage);
            this.Controls.AddRange(states);
            this.Controls.AddRange(caps);
            this.Controls.Add(this.pnlHeaderLine);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Prerequisites";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dentist Application";
            this.Shown += new EventHandler(this.Prerequisites_Shown);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
