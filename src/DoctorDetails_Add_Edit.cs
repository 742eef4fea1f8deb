/*
 * Lists every doctor in a read-only grid, loaded when the form loads, and keeps three text boxes
 * in step with the selected row. Add and Update both go through Save. Save requires a name, runs
 * the SQL it is given with the boxes' trimmed text as parameters, and then reloads the grid.
 * Errors from loading or saving appear in an auto-closing message and are not rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace DentistApplication
{
    /// <summary>
    /// The doctors list. Selecting a row fills the boxes; Add saves the boxes as a new doctor and
    /// Update writes them over the selected one.
    /// </summary>
    public class DoctorDetails_Add_Edit : Form
    {
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private DataGridView dgvDoctors;
        private TextBox txtName;
        private TextBox txtQualification;
        private TextBox txtContact;
        private Button btnAdd;
        private Button btnUpdate;

        public DoctorDetails_Add_Edit()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Besides closing this form, it hides any dimming overlays through
            // GrayEffectForm.HideAll.
            GrayEffectForm.HideAll();
        }

        /// <summary>
        /// Has an event-handler signature so it can serve as the Load handler and also as the
        /// refresh that Save calls with null.
        /// </summary>
        private void LoadDoctors(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlDataAdapter adp = new SqlDataAdapter("select DoctorId, DoctorName, Qualification, ContactNo from Doctors order by DoctorId", Form1.constring))
                    adp.Fill(dt);
                // Rebinding resets the grid's rows, and the SelectionChanged that follows refills
                // the boxes.
                dgvDoctors.DataSource = dt;
            }
            catch (Exception ex)
            {
                AutoClosingMessageBox.Show(ex.Message, "Error on DoctorDetails_Add_Edit Winform - Load", 5000);
            }
        }

        private void dgvDoctors_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty.
            if (dgvDoctors.CurrentRow == null) return;
            // A DBNull cell becomes an empty string through ToString.
            txtName.Text = dgvDoctors.CurrentRow.Cells["DoctorName"].Value.ToString();
            txtQualification.Text = dgvDoctors.CurrentRow.Cells["Qualification"].Value.ToString();
            txtContact.Text = dgvDoctors.CurrentRow.Cells["ContactNo"].Value.ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The id is computed inside the same statement as MAX + 1, so 7 gives 8. An aggregate
            // with no GROUP BY still returns one row on an empty table, so the first doctor gets
            // ISNULL(NULL, 0) + 1 = 1. Passing 0 tells Save to add no @Id.
            Save("insert into Doctors (DoctorId, DoctorName, Qualification, ContactNo) select ISNULL(MAX(DoctorId),0)+1, @Name, @Qualification, @Contact from Doctors", 0);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (dgvDoctors.CurrentRow == null)
            {
                AutoClosingMessageBox.Show("Please select a doctor", "Application", 2000);
                return;
            }
            // Targets the selected row by its DoctorId, so edits to the boxes go over that doctor.
            Save("update Doctors set DoctorName=@Name, Qualification=@Qualification, ContactNo=@Contact where DoctorId=@Id",
                Convert.ToInt32(dgvDoctors.CurrentRow.Cells["DoctorId"].Value));
        }

        private void Save(string sql, int doctorId)
        {
            // Only the name is required; qualification and contact may be empty.
            if (txtName.Text.Trim() == "")
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand(sql, con);
                    cmd.Parameters.AddWithValue("@Name", txtName.Text.Trim());
                    cmd.Parameters.AddWithValue("@Qualification", txtQualification.Text.Trim());
                    cmd.Parameters.AddWithValue("@Contact", txtContact.Text.Trim());
                    if (doctorId != 0) cmd.Parameters.AddWithValue("@Id", doctorId);
                    cmd.ExecuteNonQuery();
                }
                AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
                // Reloads the grid so the new or changed row appears.
                LoadDoctors(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                AutoClosingMessageBox.Show(ex.Message, "Error on DoctorDetails_Add_Edit Winform - Save()", 5000);
            }
        }

        /// <summary>
        /// Builds the controls in code. pnlHeader comes last in the AddRange list, so it docks at
        /// the very top and pnlHeaderLine docks just below it.
        /// </summary>
        private void InitializeComponent()
        {
            Font field = Theme.GetFont(10.5F, FontStyle.Regular);
            this.pnlHeader = new Panel { BackColor = Color.White, Dock = DockStyle.Top, Name = "pnlHeader", Size = new Size(760, 52) };
            this.lblFormName = new Label { AutoSize = true, Font = Theme.GetFont(14F, FontStyle.Bold), ForeColor = Color.FromArgb(15, 23, 42), Location = new Point(24, 12), Name = "lblFormName", Text = "Doctors" };
            this.btnClose = new Button { BackColor = Color.FromArgb(185, 28, 28), BackgroundImage = Properties.Resources.delete1, BackgroundImageLayout = ImageLayout.Center, Cursor = Cursors.Hand, Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, Name = "btnClose", Size = new Size(52, 52), UseVisualStyleBackColor = false };
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeaderLine = new Panel { BackColor = Theme.Border, Dock = DockStyle.Top, Name = "pnlHeaderLine", Size = new Size(760, 1) };
            this.dgvDoctors = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White, BorderStyle = BorderStyle.FixedSingle, Location = new Point(24, 72), MultiSelect = false, Name = "dgvDoctors", ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, Size = new Size(440, 330) };
            this.dgvDoctors.SelectionChanged += new EventHandler(this.dgvDoctors_SelectionChanged);
            this.txtName = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(488, 92), Name = "txtName", Size = new Size(250, 27), TabIndex = 0 };
            this.txtQualification = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(488, 152), Name = "txtQualification", Size = new Size(250, 27), TabIndex = 1 };
            this.txtContact = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(488, 212), Name = "txtContact", Size = new Size(250, 27), TabIndex = 2 };
            this.btnAdd = Theme.ActionButton("btnAdd", "Add", 488, 362);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnUpdate = Theme.ActionButton("btnUpdate", "Update", 618, 362);
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.Controls.AddRange(new Control[] { this.btnUpdate, this.btnAdd, this.txtContact, this.txtQualification, this.txtName, this.dgvDoctors,
                Theme.Caption("DOCTOR NAME *", 488, 72), Theme.Caption("QUALIFICATION", 488, 132), Theme.Caption("CONTACT NO", 488, 192), this.pnlHeaderLine, this.pnlHeader });
            this.BackColor = Color.White;
            this.ClientSize = new Size(760, 424);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "DoctorDetails_Add_Edit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Doctors";
            this.Load += new EventHandler(this.LoadDoctors);
        }
    }
}
