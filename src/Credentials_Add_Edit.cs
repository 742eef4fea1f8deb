/*
 * Manages the Users table over SqlClient with Form1.constring. LoadUsers fills a read-only grid on
 * Load and after every save. Selecting a row copies its name and screen flags into the edit
 * controls and clears the password box. Add and Update both go through Save, which rejects
 * duplicate names, builds either an insert or an update, and stores a PasswordHasher hash only
 * when a password was typed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Inteliska.Core;

namespace DentistApplication
{
    /// <summary>
    /// The users list with their screen permissions. Passwords are kept only as PasswordHasher
    /// hashes; the plain Password column gets a random filler, as DatabaseUpdater's step 5 leaves it.
    /// </summary>
    public class Credentials_Add_Edit : Form
    {
        /// <summary>
        /// Index i names both a Users column and its SQL parameter, and pairs with cbScreens[i].
        /// The insert text in Save lists these parameters by hand in this same order.
        /// </summary>
        private static readonly string[] ScreenColumns = { "AppointmentsScreen", "RegistrationScreen", "OPDScreen", "ReportsScreen", "SettingsScreen" };
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private DataGridView dgvUsers;
        private TextBox txtUsername;
        private TextBox txtPassword;
        private CheckBox[] cbScreens;
        private Button btnAdd;
        private Button btnUpdate;

        public Credentials_Add_Edit()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            GrayEffectForm.HideAll();
        }

        private void LoadUsers(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlDataAdapter adp = new SqlDataAdapter("select UId, Username, " + string.Join(", ", ScreenColumns) + " from Users order by UId", Form1.constring))
                    adp.Fill(dt);
                dgvUsers.DataSource = dt;
                // Headers drop the word Screen, so OPDScreen shows as OPD, while UId and Username
                // stay unchanged.
                foreach (DataGridViewColumn col in dgvUsers.Columns) col.HeaderText = col.Name.Replace("Screen", "");
            }
            catch (Exception ex)
            {
                AutoClosingMessageBox.Show(ex.Message, "Error on Credentials_Add_Edit Winform - Load", 5000);
            }
        }

        private void dgvUsers_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvUsers.CurrentRow == null) return;
            txtUsername.Text = dgvUsers.CurrentRow.Cells["Username"].Value.ToString();
            txtPassword.Text = "";
            for (int i = 0; i < ScreenColumns.Length; i++)
            {
                object v = dgvUsers.CurrentRow.Cells[ScreenColumns[i]].Value;
                // A null or DBNull flag reads as unchecked.
                cbScreens[i].Checked = v != null && v != DBNull.Value && Convert.ToBoolean(v);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Add requires a password here and leaves the empty-username check to Save.
            if (txtPassword.Text == "")
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
                return;
            }
            Save(0);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (dgvUsers.CurrentRow == null)
            {
                AutoClosingMessageBox.Show("Please select a user", "Application", 2000);
                return;
            }
            Save(Convert.ToInt32(dgvUsers.CurrentRow.Cells["UId"].Value));
        }

        /// <summary>
        /// userId 0 adds a user. On update an empty password box keeps the stored hash.
        /// </summary>
        private void Save(int userId)
        {
            string username = txtUsername.Text.Trim();
            if (username == "")
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    // Login finds the user by name, so a name may belong to one user only.
                    SqlCommand dup = new SqlCommand("select count(*) from Users where Username=@Username and UId<>@Id", con);
                    dup.Parameters.AddWithValue("@Username", username);
                    // On insert userId is 0, so UId<>0 checks every existing user. On update the
                    // edited user's own row is excluded, so keeping the same name passes.
                    dup.Parameters.AddWithValue("@Id", userId);
                    if (Convert.ToInt32(dup.ExecuteScalar()) > 0)
                    {
                        AutoClosingMessageBox.Show("This username already exists", "Application", 2000);
                        return;
                    }
                    bool setPassword = txtPassword.Text != "";
                    // The new UId is MAX(UId)+1, worked out inside the same statement. With users
                    // 1, 2 and 5 the new one gets 6, and on an empty table ISNULL turns the NULL
                    // maximum into 0, giving 1.
                    string sql = userId == 0
                        ? "insert into Users (UId, Username, Password, PasswordHash, " + string.Join(", ", ScreenColumns) + ") select ISNULL(MAX(UId),0)+1, @Username, @Password, @PasswordHash, @AppointmentsScreen, @RegistrationScreen, @OPDScreen, @ReportsScreen, @SettingsScreen from Users"
                        : "update Users set Username=@Username, AppointmentsScreen=@AppointmentsScreen, RegistrationScreen=@RegistrationScreen, OPDScreen=@OPDScreen, ReportsScreen=@ReportsScreen, SettingsScreen=@SettingsScreen"
                          + (setPassword ? ", Password=@Password, PasswordHash=@PasswordHash" : "") + " where UId=@Id";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Username", username);
                    for (int i = 0; i < ScreenColumns.Length; i++)
                        cmd.Parameters.AddWithValue("@" + ScreenColumns[i], cbScreens[i].Checked);
                    if (setPassword)
                    {
                        // The Guid 'N' format gives 32 hex digits, and the first 16 go into the
                        // Password column.
                        cmd.Parameters.AddWithValue("@Password", Guid.NewGuid().ToString("N").Substring(0, 16));
                        cmd.Parameters.AddWithValue("@PasswordHash", PasswordHasher.Hash(txtPassword.Text));
                    }
                    // @Id is added only for updates, because only the update text has a where
                    // clause.
                    if (userId != 0) cmd.Parameters.AddWithValue("@Id", userId);
                    cmd.ExecuteNonQuery();
                }
                AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
                LoadUsers(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                AutoClosingMessageBox.Show(ex.Message, "Error on Credentials_Add_Edit Winform - Save()", 5000);
            }
        }

        /// <summary>
        /// The screen checkboxes start checked and sit 26 px apart from y=232, so the fifth is at
        /// 232+104=336. Their TabIndex values continue from 2, after the two text boxes.
        /// </summary>
        private void InitializeComponent()
        {
            Font field = Theme.GetFont(10.5F, FontStyle.Regular);
            this.pnlHeader = new Panel { BackColor = Color.White, Dock = DockStyle.Top, Name = "pnlHeader", Size = new Size(900, 52) };
            this.lblFormName = new Label { AutoSize = true, Font = Theme.GetFont(14F, FontStyle.Bold), ForeColor = Color.FromArgb(15, 23, 42), Location = new Point(24, 12), Name = "lblFormName", Text = "Credentials" };
            this.btnClose = new Button { BackColor = Color.FromArgb(185, 28, 28), BackgroundImage = Properties.Resources.delete1, BackgroundImageLayout = ImageLayout.Center, Cursor = Cursors.Hand, Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, Name = "btnClose", Size = new Size(52, 52), UseVisualStyleBackColor = false };
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeaderLine = new Panel { BackColor = Theme.Border, Dock = DockStyle.Top, Name = "pnlHeaderLine", Size = new Size(900, 1) };
            this.dgvUsers = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White, BorderStyle = BorderStyle.FixedSingle, Location = new Point(24, 72), MultiSelect = false, Name = "dgvUsers", ReadOnly = true, RowHeadersVisible = false, ScrollBars = ScrollBars.Vertical, SelectionMode = DataGridViewSelectionMode.FullRowSelect, Size = new Size(580, 380) };
            this.dgvUsers.SelectionChanged += new EventHandler(this.dgvUsers_SelectionChanged);
            this.txtUsername = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(628, 92), Name = "txtUsername", Size = new Size(250, 27), TabIndex = 0 };
            this.txtPassword = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(628, 152), Name = "txtPassword", Size = new Size(250, 27), TabIndex = 1, UseSystemPasswordChar = true };
            string[] screenNames = { "Appointments", "Registration", "OPD", "Reports", "Settings" };
            this.cbScreens = new CheckBox[screenNames.Length];
            for (int i = 0; i < screenNames.Length; i++)
                this.cbScreens[i] = new CheckBox { AutoSize = true, Checked = true, Cursor = Cursors.Hand, Font = Theme.GetFont(9.5F, FontStyle.Regular), Location = new Point(628, 232 + 26 * i), Name = "cb" + screenNames[i], TabIndex = 2 + i, Text = screenNames[i] };
            this.btnAdd = Theme.ActionButton("btnAdd", "Add", 628, 412);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnUpdate = Theme.ActionButton("btnUpdate", "Update", 758, 412);
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.Controls.AddRange(this.cbScreens);
            this.Controls.AddRange(new Control[] { this.btnUpdate, this.btnAdd, this.txtPassword, this.txtUsername, this.dgvUsers,
                Theme.Caption("USERNAME *", 628, 72), Theme.Caption("PASSWORD (empty keeps it on update)", 628, 132), Theme.Caption("SCREENS", 628, 208), this.pnlHeaderLine, this.pnlHeader });
            this.BackColor = Color.White;
            this.ClientSize = new Size(900, 474);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Credentials_Add_Edit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Credentials";
            this.Load += new EventHandler(this.LoadUsers);
        }
    }
}
