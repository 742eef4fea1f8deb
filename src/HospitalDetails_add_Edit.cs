/*
 * Edits the clinic's single details row. Load fills the boxes from the lowest HospitalId row and
 * remembers its id, and Browse only previews a picked image and holds its path. Save copies that
 * image into the logo folder, then inserts or updates depending on whether an id was loaded. It
 * then reloads, so the next save updates the row it just created.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DentistApplication
{
    /// <summary>
    /// The clinic's one HospitalDetails row: name, address, contact and logo. The logo file is
    /// copied into the HospitalLogo folder beside the exe; only its file name is stored, and the
    /// receipt builds the path from it.
    /// </summary>
    public class HospitalDetails_add_Edit : Form
    {
        /// <summary>
        /// Zero means no row was loaded, which makes Save insert; any other value is the key Save
        /// updates.
        /// </summary>
        private int hospitalId = 0;
        /// <summary>
        /// File name only, as stored in the Logo column; kept across saves so an unchanged logo is
        /// written back as is.
        /// </summary>
        private string logoFile = "";
        /// <summary>
        /// Path of an image picked but not yet saved; null when there is nothing to copy.
        /// </summary>
        private string newLogoPath = null;
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private TextBox txtName;
        private TextBox txtAddress;
        private TextBox txtContact;
        private PictureBox picLogo;
        private Button btnBrowse;
        private Button btnSave;

        public HospitalDetails_add_Edit()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            GrayEffectForm.HideAll();
        }

        private static string LogoFolder
        {
            // Resolved against the application base directory rather than the current working
            // directory, so the folder is the same wherever the process was started from.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HospitalLogo"); }
        }

        private void HospitalDetails_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlDataAdapter adp = new SqlDataAdapter("select HospitalId, HospitalName, Address, ContactNo, Logo from HospitalDetails order by HospitalId", Form1.constring))
                    adp.Fill(dt);
                // With no row the fields stay blank and hospitalId stays zero. Ordering by
                // HospitalId makes the lowest id the row shown when more than one exists.
                if (dt.Rows.Count == 0) return;
                DataRow row = dt.Rows[0];
                hospitalId = Convert.ToInt32(row["HospitalId"]);
                txtName.Text = row["HospitalName"].ToString();
                txtAddress.Text = row["Address"].ToString();
                txtContact.Text = row["ContactNo"].ToString();
                logoFile = row["Logo"].ToString();
                ShowLogo(Path.Combine(LogoFolder, logoFile));
            }
            catch (Exception ex)
            {
                AutoClosingMessageBox.Show(ex.Message, "Error on HospitalDetails_add_Edit Winform - Load", 5000);
            }
        }

        /// <summary>Reads the image into memory so the file stays free to be overwritten.</summary>
        private void ShowLogo(string path)
        {
            if (File.Exists(path))
                picLogo.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog picker = new OpenFileDialog())
            {
                picker.Title = "Choose the clinic logo";
                picker.Filter = "Images (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
                if (picker.ShowDialog() != DialogResult.OK) return;
                newLogoPath = picker.FileName;
                ShowLogo(newLogoPath);
            }
        }

        /// <summary>Inserts the row when none exists yet, otherwise updates it.</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim() == "")
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
                return;
            }
            try
            {
                if (newLogoPath != null)
                {
                    Directory.CreateDirectory(LogoFolder);
                    string target = Path.Combine(LogoFolder, Path.GetFileName(newLogoPath));
                    // Copying a file onto itself throws, so a logo picked from inside the logo
                    // folder is used in place; otherwise a file of the same name there is
                    // overwritten.
                    if (Path.GetFullPath(newLogoPath) != Path.GetFullPath(target))
                        File.Copy(newLogoPath, target, true);
                    logoFile = Path.GetFileName(newLogoPath);
                    // Cleared so a later save without a new pick does not copy again.
                    newLogoPath = null;
                }
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    // The insert selects ISNULL(MAX(HospitalId),0)+1 over the table itself. An
                    // empty table still yields one aggregate row, so the first id is 0+1 = 1.
                    string sql = hospitalId == 0
                        ? "insert into HospitalDetails (HospitalId, HospitalName, Address, ContactNo, Logo) select ISNULL(MAX(HospitalId),0)+1, @Name, @Address, @Contact, @Logo from HospitalDetails"
                        : "update HospitalDetails set HospitalName=@Name, Address=@Address, ContactNo=@Contact, Logo=@Logo where HospitalId=@Id";
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Name", txtName.Text.Trim());
                    cmd.Parameters.AddWithValue("@Address", txtAddress.Text.Trim());
                    cmd.Parameters.AddWithValue("@Contact", txtContact.Text.Trim());
                    cmd.Parameters.AddWithValue("@Logo", logoFile);
                    if (hospitalId != 0) cmd.Parameters.AddWithValue("@Id", hospitalId);
                    cmd.ExecuteNonQuery();
                }
                AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
                // Reloading picks up the id of a row just inserted, so pressing Save again updates
                // it instead of adding a second row.
                HospitalDetails_Load(sender, e);
            }
            catch (Exception ex)
            {
                AutoClosingMessageBox.Show(ex.Message, "Error on HospitalDetails_add_Edit Winform - btnSave_Click()", 5000);
            }
        }

        private void InitializeComponent()
        {
            Font field = Theme.GetFont(10.5F, FontStyle.Regular);
            this.pnlHeader = new Panel { BackColor = Color.White, Dock = DockStyle.Top, Name = "pnlHeader", Size = new Size(620, 52) };
            this.lblFormName = new Label { AutoSize = true, Font = Theme.GetFont(14F, FontStyle.Bold), ForeColor = Color.FromArgb(15, 23, 42), Location = new Point(24, 12), Name = "lblFormName", Text = "Clinic Details" };
            this.btnClose = new Button { BackColor = Color.FromArgb(185, 28, 28), BackgroundImage = Properties.Resources.delete1, BackgroundImageLayout = ImageLayout.Center, Cursor = Cursors.Hand, Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, Name = "btnClose", Size = new Size(52, 52), UseVisualStyleBackColor = false };
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeaderLine = new Panel { BackColor = Theme.Border, Dock = DockStyle.Top, Name = "pnlHeaderLine", Size = new Size(620, 1) };
            this.txtName = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(24, 90), Name = "txtName", Size = new Size(360, 27), TabIndex = 0 };
            this.txtAddress = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(24, 150), Multiline = true, Name = "txtAddress", Size = new Size(360, 70), TabIndex = 1 };
            this.txtContact = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(24, 254), Name = "txtContact", Size = new Size(360, 27), TabIndex = 2 };
            this.picLogo = new PictureBox { BorderStyle = BorderStyle.FixedSingle, Location = new Point(410, 90), Name = "picLogo", Size = new Size(186, 130), SizeMode = PictureBoxSizeMode.Zoom };
            this.btnBrowse = new Button { Cursor = Cursors.Hand, FlatStyle = FlatStyle.Flat, Font = Theme.GetFont(9.5F, FontStyle.Regular), ForeColor = Theme.Primary, Location = new Point(410, 228), Name = "btnBrowse", Size = new Size(186, 32), TabIndex = 3, Text = "Choose Logo..." };
            this.btnBrowse.FlatAppearance.BorderColor = Theme.Border;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnSave = new Button { BackColor = Theme.Primary, Cursor = Cursors.Hand, FlatStyle = FlatStyle.Flat, Font = Theme.GetFont(10F, FontStyle.Bold), ForeColor = Color.White, Location = new Point(426, 310), Name = "btnSave", Size = new Size(170, 40), TabIndex = 4, Text = "Save", UseVisualStyleBackColor = false };
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.AddRange(new Control[] { this.btnSave, this.btnBrowse, this.picLogo, this.txtContact, this.txtAddress, this.txtName,
                Theme.Caption("CLINIC NAME *", 24, 70), Theme.Caption("ADDRESS", 24, 130), Theme.Caption("CONTACT NO", 24, 234), Theme.Caption("LOGO", 410, 70), this.pnlHeaderLine, this.pnlHeader });
            this.BackColor = Color.White;
            this.ClientSize = new Size(620, 370);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "HospitalDetails_add_Edit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Clinic Details";
            this.Load += new EventHandler(this.HospitalDetails_Load);
        }
    }
}
