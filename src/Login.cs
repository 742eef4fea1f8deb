/*
 * Runs as a dialog: the close button ends it with Cancel, while Enter or the Login button runs the
 * check. The check reads one PasswordHash by user name and passes it, with the typed password, to
 * PasswordHasher.Verify. Only a match records the user and ends the dialog with OK.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Inteliska.Core;

namespace DentistApplication
{
    /// <summary>
    /// Checks the user name and password against the Users table's PasswordHash. On success it
    /// sets UserAccess.Username and returns DialogResult.OK; otherwise it says so and stays open.
    /// </summary>
    public class Login : Form
    {
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private Label lblUsernameCap;
        private TextBox txtUsername;
        private Label lblPasswordCap;
        private TextBox txtPassword;
        private Button btnLogin;

        public Login()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and returns that value to the caller.
            DialogResult = DialogResult.Cancel;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            string user = txtUsername.Text.Trim();
            // The user name is trimmed, but the password is checked exactly as typed, so spaces
            // around it count.
            if (user == "" || txtPassword.Text == "")
            {
                AutoClosingMessageBox.Show("Please Enter Username and Password", "Application", 2000);
                return;
            }
            object hash;
            using (SqlConnection con = new SqlConnection(Form1.constring))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("SELECT PasswordHash FROM Users WHERE Username=@Username", con);
                cmd.Parameters.AddWithValue("@Username", user);
                hash = cmd.ExecuteScalar();
            }
            // The type test rejects both a missing user, where ExecuteScalar yields null, and a
            // NULL hash column, which comes back as DBNull. Both get the same message as a wrong
            // password.
            if (!(hash is string) || !PasswordHasher.Verify(txtPassword.Text, (string)hash))
            {
                AutoClosingMessageBox.Show("Wrong Username or Password", "Application", 2000);
                txtPassword.Text = "";
                txtPassword.Focus();
                return;
            }
            UserAccess.Username = user;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblFormName = new Label();
            this.btnClose = new Button();
            this.pnlHeaderLine = new Panel();
            this.lblUsernameCap = new Label();
            this.txtUsername = new TextBox();
            this.lblPasswordCap = new Label();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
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
            this.pnlHeader.Size = new Size(380, 52);
            //
            // lblFormName
            //
            this.lblFormName.AutoSize = true;
            this.lblFormName.Font = Theme.GetFont(14F, FontStyle.Bold);
            this.lblFormName.ForeColor = Color.FromArgb(15, 23, 42);
            this.lblFormName.Location = new Point(24, 12);
            this.lblFormName.Name = "lblFormName";
            this.lblFormName.Text = "Login";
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
            this.pnlHeaderLine.Size = new Size(380, 1);
            //
            // lblUsernameCap
            //
            this.lblUsernameCap.AutoSize = true;
            this.lblUsernameCap.Font = Theme.GetFont(8.5F, FontStyle.Bold);
            this.lblUsernameCap.ForeColor = Theme.TextMuted;
            this.lblUsernameCap.Location = new Point(24, 72);
            this.lblUsernameCap.Name = "lblUsernameCap";
            this.lblUsernameCap.Text = "USERNAME";
            //
            // txtUsername
            //
            this.txtUsername.BorderStyle = BorderStyle.FixedSingle;
            this.txtUsername.Font = Theme.GetFont(10.5F, FontStyle.Regular);
            this.txtUsername.Location = new Point(24, 92);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(332, 27);
            this.txtUsername.TabIndex = 0;
            //
            // lblPasswordCap
            //
            this.lblPasswordCap.AutoSize = true;
            this.lblPasswordCap.Font = Theme.GetFont(8.5F, FontStyle.Bold);
            this.lblPasswordCap.ForeColor = Theme.TextMuted;
            this.lblPasswordCap.Location = new Point(24, 132);
            this.lblPasswordCap.Name = "lblPasswordCap";
            this.lblPasswordCap.Text = "PASSWORD";
            //
            // txtPassword
            //
            this.txtPassword.BorderStyle = BorderStyle.FixedSingle;
            this.txtPassword.Font = Theme.GetFont(10.5F, FontStyle.Regular);
            this.txtPassword.Location = new Point(24, 152);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(332, 27);
            this.txtPassword.TabIndex = 1;
            //
            // btnLogin
            //
            this.btnLogin.BackColor = Theme.Primary;
            this.btnLogin.Cursor = Cursors.Hand;
            this.btnLogin.FlatAppearance.BorderSize = 0;
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.Font = Theme.GetFont(10F, FontStyle.Bold);
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.Location = new Point(236, 200);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(120, 38);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            //
            // Login
            //
            this.AcceptButton = this.btnLogin;
            this.BackColor = Color.White;
            this.ClientSize = new Size(380, 260);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPasswordCap);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblUsernameCap);
            this.Controls.Add(this.pnlHeaderLine);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Login";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
