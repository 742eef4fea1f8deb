/*
 * Main window: a left nav switches between the OPD panel and an embedded Settings form. Each nav
 * button is enabled by the current user's flags in the Users table. OPD shows doctors and patients
 * and, in FullAccess mode, complaints with a tooth chart and notes. Visits are listed per
 * complaint in FullAccess mode and otherwise per patient with C_id = 0. The chosen pid, cid and
 * doctor live in Properties.Settings.Default, which lets a reload reselect them. Selection
 * handlers cascade from patients to complaints to visits. Dialogs open over a gray overlay and
 * report a save through isAddComplaintVisit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Inteliska.Core;

namespace DentistApplication
{
    /// <summary>
    /// The main window: OPD (patients, doctor, complaints with their teeth, visits) and Settings,
    /// each shown when the user's OPDScreen / SettingsScreen allows it.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Every query in this window and in the doctors form reads this string, so it must hold a
        /// connection string before any of them runs.
        /// </summary>
        public static string constring;

        /// <summary>
        /// Set each time OPD is shown; decides whether visits hang off complaints or directly off
        /// the patient.
        /// </summary>
        private bool fullAccess;
        private Settings settings;
        private Panel pnlNav;
        private Label lblAppName;
        private Button btnOPD;
        private Button btnSettings;
        private Panel pnlContent;
        private Panel pnlOPD;
        private Label lblDoctorCap;
        private ComboBox cmbDoctor;
        private Label lblPatientsCap;
        private DataGridView dgvPatients;
        private Label lblNameCap;
        private TextBox txtPatientName;
        private Label lblMobileCap;
        private TextBox txtMobile;
        private Button btnAddPatient;
        private Panel pnlComplaints;
        private Label lblComplaintsCap;
        private Button btnNewComplaint;
        private DataGridView dgvComplaints;
        private ToothChart chart;
        private RichTextBox txtNotes;
        private Panel pnlVisits;
        private Label lblVisitsCap;
        private Button btnAddVisit;
        private Button btnEditVisit;
        private DataGridView dgvVisits;

        public Form1()
        {
            InitializeComponent();
        }

        private static DataTable Query(string sql, params object[] nameValues)
        {
            DataTable dt = new DataTable();
            using (SqlConnection con = new SqlConnection(constring))
            using (SqlDataAdapter adap = new SqlDataAdapter(sql, con))
            {
                for (int i = 0; i < nameValues.Length; i += 2)
                    adap.SelectCommand.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                adap.Fill(dt);
            }
            return dt;
        }

        /// <summary>The id held in a setting, or -1 when none is chosen.</summary>
        private static int Id(string setting)
        {
            int id;
            // For example, "12" gives 12, while "" or "abc" gives -1. An id of -1 matches no row,
            // so the dependent list comes back empty.
            return int.TryParse(setting, out id) ? id : -1;
        }

        private static bool Allowed(DataTable user, string column)
        {
            // False when the user has no row, the column is NULL, or the flag is false.
            return user.Rows.Count > 0 && user.Rows[0][column] != DBNull.Value && Convert.ToBoolean(user.Rows[0][column]);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // A null username is replaced with "" so the parameter always has a value.
            DataTable user = Query("SELECT OPDScreen, SettingsScreen FROM Users WHERE Username=@Username", "@Username", UserAccess.Username ?? "");
            btnOPD.Enabled = Allowed(user, "OPDScreen");
            btnSettings.Enabled = Allowed(user, "SettingsScreen");
            // OPD wins when both are allowed; when neither is, pnlOPD stays hidden and nothing is
            // shown.
            if (btnOPD.Enabled) ShowOPD();
            else if (btnSettings.Enabled) ShowSettings();
        }

        private void btnOPD_Click(object sender, EventArgs e)
        {
            ShowOPD();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            ShowSettings();
        }

        private void ShowOPD()
        {
            if (settings != null) settings.Hide();
            fullAccess = GetAppMode.get_appmode() == "FullAccess";
            pnlComplaints.Visible = fullAccess;
            // Without complaints, the visits panel moves up into their place: top 314 (complaints
            // bottom 306 + 8) in FullAccess mode, and 16 otherwise.
            pnlVisits.Top = fullAccess ? pnlComplaints.Bottom + 8 : pnlComplaints.Top;
            pnlOPD.Visible = true;
            // Doctors may have changed in Settings; the doctor chosen before stays chosen.
            int doctor = Id(Properties.Settings.Default.selectedDoctorId);
            cmbDoctor.DataSource = Query("SELECT DoctorId, DoctorName FROM Doctors ORDER BY DoctorId");
            // If the stored doctor no longer exists, the first doctor stays selected.
            foreach (DataRowView r in cmbDoctor.Items)
                if (Convert.ToInt32(r["DoctorId"]) == doctor) cmbDoctor.SelectedItem = r;
            LoadPatients();
        }

        private void ShowSettings()
        {
            pnlOPD.Visible = false;
            // Recreated when the hosted form has been disposed, for example after it closed
            // itself.
            if (settings == null || settings.IsDisposed)
            {
                // TopLevel must be false for a Form to sit inside a panel.
                settings = new Settings { TopLevel = false, Dock = DockStyle.Fill };
                pnlContent.Controls.Add(settings);
            }
            settings.Show();
            settings.BringToFront();
        }

        private void cmbDoctor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While binding, SelectedValue can briefly be the DataRowView itself, and that must
            // not be stored as an id.
            if (cmbDoctor.SelectedValue != null && !(cmbDoctor.SelectedValue is DataRowView))
                Properties.Settings.Default.selectedDoctorId = cmbDoctor.SelectedValue.ToString();
        }

        /// <summary>Binds the grid and moves its current row to the one whose column holds value, if any.</summary>
        private static void Bind(DataGridView grid, DataTable dt, string column, string value)
        {
            grid.DataSource = dt;
            // Values are compared as strings, so "" or a missing id leaves the grid's default
            // current row.
            foreach (DataGridViewRow row in grid.Rows)
                if (row.Cells[column].Value.ToString() == value)
                    grid.CurrentCell = row.Cells[column];
        }

        private static DataRow Current(DataGridView grid)
        {
            // Every grid here is bound to a DataTable, so each bound item is a DataRowView.
            return grid.CurrentRow == null ? null : ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
        }

        private void LoadPatients()
        {
            Bind(dgvPatients, Query("SELECT P_id, P_name, P_contactMob FROM Patient ORDER BY P_id"), "P_id", Properties.Settings.Default.pid);
            // Called directly so the settings and lower lists update even when binding raises no
            // SelectionChanged, as with an empty table.
            dgvPatients_SelectionChanged(null, null);
        }

        private void dgvPatients_SelectionChanged(object sender, EventArgs e)
        {
            DataRow row = Current(dgvPatients);
            // No patient stores "", which Id later turns into -1.
            Properties.Settings.Default.pid = row == null ? "" : row["P_id"].ToString();
            Properties.Settings.Default.pname = row == null ? "" : row["P_name"].ToString();
            btnNewComplaint.Enabled = row != null;
            // Continues the cascade into the level below, which depends on the mode.
            if (fullAccess) LoadComplaints();
            else LoadVisits();
        }

        private void btnAddPatient_Click(object sender, EventArgs e)
        {
            if (txtPatientName.Text.Trim() == "" || txtMobile.Text.Trim() == "")
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
                return;
            }
            using (SqlConnection con = new SqlConnection(constring))
            {
                con.Open();
                // The next id is MAX + 1, so 41 gives 42, and an empty table gives 1.
                int id = Convert.ToInt32(new SqlCommand("SELECT ISNULL(MAX(P_id),0) FROM Patient", con).ExecuteScalar()) + 1;
                SqlCommand cmd = new SqlCommand("INSERT INTO Patient (P_id,P_name,P_contactMob) VALUES (@P_id,@P_name,@P_contactMob)", con);
                cmd.Parameters.AddWithValue("@P_id", id);
                cmd.Parameters.AddWithValue("@P_name", txtPatientName.Text.Trim());
                cmd.Parameters.AddWithValue("@P_contactMob", txtMobile.Text.Trim());
                cmd.ExecuteNonQuery();
                // Stored before LoadPatients so Bind makes the new patient the current row.
                Properties.Settings.Default.pid = id.ToString();
            }
            txtPatientName.Text = txtMobile.Text = "";
            LoadPatients();
        }

        private void LoadComplaints()
        {
            // Complaints belong to the stored patient, and the stored cid is reselected if it is
            // still in the list.
            Bind(dgvComplaints, Query("SELECT C_id, C_date, ChiefComplaint, TotalFees, OutstandingAmt FROM Complaint WHERE P_id=@P_id ORDER BY C_id",
                "@P_id", Id(Properties.Settings.Default.pid)), "C_id", Properties.Settings.Default.cid);
            dgvComplaints_SelectionChanged(null, null);
        }

        /// <summary>Sets cid and complaint, marks the complaint's teeth and shows their notes.</summary>
        private void dgvComplaints_SelectionChanged(object sender, EventArgs e)
        {
            DataRow row = Current(dgvComplaints);
            Properties.Settings.Default.cid = row == null ? "" : row["C_id"].ToString();
            Properties.Settings.Default.complaint = row == null ? "" : row["ChiefComplaint"].ToString();
            List<int> teeth = new List<int>();
            txtNotes.Text = "";
            if (row != null)
                foreach (DataRow t in Query("SELECT TeethNo, OE, DD, TreatmentPlan FROM Teeth WHERE C_id=@C_id ORDER BY Id", "@C_id", row["C_id"]).Rows)
                {
                    int n;
                    // A TeethNo such as "T18" marks tooth 18. A value that is not a number after
                    // stripping 'T' is left off the chart but still listed in the notes.
                    if (int.TryParse(t["TeethNo"].ToString().TrimStart('T'), out n)) teeth.Add(n);
                    txtNotes.AppendText(t["TeethNo"] + "   O/E: " + t["OE"] + "   D/D: " + t["DD"] + "   Plan: " + t["TreatmentPlan"] + "\n");
                }
            // Gets an empty list when no complaint is selected or the complaint has no teeth.
            chart.SetMarked(teeth);
            LoadVisits();
        }

        private void LoadVisits()
        {
            // The trailing WHERE is completed by whichever branch runs below.
            string sql = "SELECT V_Id, V_date, WorkDone, Payment, PaymentMode, Remark, BillSeriesSrNo FROM Visit WHERE ";
            dgvVisits.DataSource = fullAccess
                ? Query(sql + "C_id=@C_id ORDER BY V_Id", "@C_id", Id(Properties.Settings.Default.cid))
                : Query(sql + "P_id=@P_id AND C_id=0 ORDER BY V_Id", "@P_id", Id(Properties.Settings.Default.pid));
            // Adding a visit needs a chosen complaint in FullAccess mode, or a chosen patient
            // otherwise.
            btnAddVisit.Enabled = (fullAccess ? Properties.Settings.Default.cid : Properties.Settings.Default.pid) != "";
            btnEditVisit.Enabled = dgvVisits.Rows.Count > 0;
        }

        /// <summary>Opens the dialog over a dimming overlay; reloads the lists when it saved something.</summary>
        private void ShowOver(Form dialog)
        {
            // The overlay is shown first so that it sits behind the modal dialog.
            GrayEffectForm gray = new GrayEffectForm { Opacity = 0.5 };
            gray.Show();
            dialog.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            dialog.Dispose();
            gray.Close();
            if (Properties.Settings.Default.isAddComplaintVisit)
            {
                // Cleared before reloading so the next dialog starts from false.
                Properties.Settings.Default.isAddComplaintVisit = false;
                if (fullAccess) LoadComplaints();
                else LoadVisits();
            }
        }

        private void btnNewComplaint_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when the Doctors table is empty.
            if (cmbDoctor.SelectedValue == null)
            {
                AutoClosingMessageBox.Show("Please add a doctor in Settings first", "Application", 3000);
                return;
            }
            ShowOver(new Complaint_Add());
        }

        private void btnAddVisit_Click(object sender, EventArgs e)
        {
            // The cast gives both branches of the conditional a common type.
            ShowOver(fullAccess ? (Form)new Complaint_Visits_Add_Edit() : new Complaint_Visits_Add_Edit_Basic());
        }

        private void btnEditVisit_Click(object sender, EventArgs e)
        {
            DataRow v = Current(dgvVisits);
            if (v == null) return;
            if (fullAccess)
            {
                Complaint_Visits_Add_Edit f = new Complaint_Visits_Add_Edit();
                Fill(v, f.lblVisitId, f.lblOldAmount, f.lblbillseriesrno, f.dateTimePicker1, f.txtPayment, f.cmbPaymentMode, f.txtWorkDone, f.txtRemark);
                ShowOver(f);
            }
            else
            {
                Complaint_Visits_Add_Edit_Basic f = new Complaint_Visits_Add_Edit_Basic();
                Fill(v, f.lblVisitId, f.lblOldAmount, f.lblbillseriesrno, f.dateTimePicker1, f.txtPayment, f.cmbPaymentMode, f.txtWorkDone, f.txtRemark);
                ShowOver(f);
            }
        }

        /// <summary>
        /// Fills a visit form's public fields from the visit: a visit id switches it to update
        /// mode, and the old payment is given back to the balance before the new one is taken.
        /// </summary>
        private static void Fill(DataRow v, Label visitId, Label oldAmount, Label billNo, DateTimePicker date, TextBox payment, ComboBox mode, TextBox workDone, TextBox remark)
        {
            visitId.Text = v["V_Id"].ToString();
            // Invariant culture keeps the number's text independent of the PC's regional settings.
            // The old amount and the editable payment start out equal.
            oldAmount.Text = payment.Text = Convert.ToString(v["Payment"], CultureInfo.InvariantCulture);
            billNo.Text = v["BillSeriesSrNo"].ToString();
            date.Value = Convert.ToDateTime(v["V_date"], CultureInfo.InvariantCulture);
            // PaymentMode is stored as the index of the item in the form's payment-mode list.
            mode.SelectedIndex = Convert.ToInt32(v["PaymentMode"]);
            workDone.Text = v["WorkDone"].ToString();
            remark.Text = v["Remark"].ToString();
        }

        private static Label Caption(string name, string text, int x, int y)
        {
            return new Label { AutoSize = true, Font = Theme.GetFont(8.5F, FontStyle.Bold), ForeColor = Theme.TextMuted, Location = new Point(x, y), Name = name, Text = text };
        }

        private static Button ActionButton(string name, string text, int x, int y, int width, EventHandler click)
        {
            Button b = new Button { BackColor = Theme.Primary, Cursor = Cursors.Hand, FlatStyle = FlatStyle.Flat, Font = Theme.GetFont(9.5F, FontStyle.Bold), ForeColor = Color.White, Location = new Point(x, y), Name = name, Size = new Size(width, 30), Text = text, UseVisualStyleBackColor = false };
            b.FlatAppearance.BorderSize = 0;
            b.Click += click;
            return b;
        }

        private static DataGridView Grid(string name, int x, int y, int width, int height)
        {
            return new DataGridView
            {
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, MultiSelect = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = Color.White, BorderStyle = BorderStyle.FixedSingle, Font = Theme.GetFont(9.5F, FontStyle.Regular),
                Location = new Point(x, y), Name = name, Size = new Size(width, height)
            };
        }

        /// <summary>
        /// pnlOPD starts hidden until Form1_Load chooses a screen. pnlContent is added before
        /// pnlNav, so the nav docks left first and the content fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlNav = new Panel();
            this.lblAppName = new Label();
            this.btnOPD = new Button();
            this.btnSettings = new Button();
            this.pnlContent = new Panel();
            this.pnlOPD = new Panel();
            this.lblDoctorCap = Caption("lblDoctorCap", "DOCTOR", 24, 16);
            this.cmbDoctor = new ComboBox();
            this.lblPatientsCap = Caption("lblPatientsCap", "PATIENTS", 24, 72);
            this.dgvPatients = Grid("dgvPatients", 24, 92, 340, 400);
            this.lblNameCap = Caption("lblNameCap", "NEW PATIENT: NAME", 24, 504);
            this.txtPatientName = new TextBox();
            this.lblMobileCap = Caption("lblMobileCap", "MOBILE", 24, 554);
            this.txtMobile = new TextBox();
            this.btnAddPatient = ActionButton("btnAddPatient", "Add Patient", 234, 572, 130, this.btnAddPatient_Click);
            this.pnlComplaints = new Panel();
            this.lblComplaintsCap = Caption("lblComplaintsCap", "COMPLAINTS", 0, 8);
            this.btnNewComplaint = ActionButton("btnNewComplaint", "New Complaint", 250, 0, 130, this.btnNewComplaint_Click);
            this.dgvComplaints = Grid("dgvComplaints", 0, 36, 380, 250);
            this.chart = new ToothChart();
            this.txtNotes = new RichTextBox();
            this.pnlVisits = new Panel();
            this.lblVisitsCap = Caption("lblVisitsCap", "VISITS", 0, 8);
            this.btnAddVisit = ActionButton("btnAddVisit", "Add Visit", 524, 0, 120, this.btnAddVisit_Click);
            this.btnEditVisit = ActionButton("btnEditVisit", "Edit Visit", 654, 0, 120, this.btnEditVisit_Click);
            this.dgvVisits = Grid("dgvVisits", 0, 36, 774, 220);
            this.SuspendLayout();
            //
            // pnlNav
            //
            this.pnlNav.BackColor = Theme.PrimaryDark;
            this.pnlNav.Controls.Add(this.btnSettings);
            this.pnlNav.Controls.Add(this.btnOPD);
            this.pnlNav.Controls.Add(this.lblAppName);
            this.pnlNav.Dock = DockStyle.Left;
            this.pnlNav.Name = "pnlNav";
            this.pnlNav.Size = new Size(170, 700);
            this.lblAppName.Font = Theme.GetFont(12F, FontStyle.Bold);
            this.lblAppName.ForeColor = Color.White;
            this.lblAppName.Location = new Point(16, 16);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new Size(150, 50);
            this.lblAppName.Text = "Dentist Application";
            Button[] nav = { this.btnOPD, this.btnSettings };
            string[] navNames = { "btnOPD", "btnSettings" };
            for (int i = 0; i < 2; i++)
            {
                nav[i].BackColor = Theme.Primary;
                nav[i].Cursor = Cursors.Hand;
                nav[i].FlatAppearance.BorderSize = 0;
                nav[i].FlatStyle = FlatStyle.Flat;
                nav[i].Font = Theme.GetFont(10.5F, FontStyle.Bold);
                nav[i].ForeColor = Color.White;
                nav[i].Location = new Point(12, 80 + i * 52);
                nav[i].Name = navNames[i];
                nav[i].Size = new Size(146, 42);
                nav[i].Text = i == 0 ? "OPD" : "Settings";
                nav[i].UseVisualStyleBackColor = false;
            }
            this.btnOPD.Click += new EventHandler(this.btnOPD_Click);
            this.btnSettings.Click += new EventHandler(this.btnSettings_Click);
            //
            // pnlContent, pnlOPD
            //
            this.pnlContent.BackColor = Color.White;
            this.pnlContent.Controls.Add(this.pnlOPD);
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Name = "pnlContent";
            this.pnlOPD.AutoScroll = true;
            this.pnlOPD.Controls.AddRange(new Control[] { this.lblDoctorCap, this.cmbDoctor, this.lblPatientsCap, this.dgvPatients, this.lblNameCap, this.txtPatientName, this.lblMobileCap, this.txtMobile, this.btnAddPatient, this.pnlComplaints, this.pnlVisits });
            this.pnlOPD.Dock = DockStyle.Fill;
            this.pnlOPD.Name = "pnlOPD";
            this.pnlOPD.Visible = false;
            //
            // cmbDoctor, patients
            //
            this.cmbDoctor.DisplayMember = "DoctorName";
            this.cmbDoctor.ValueMember = "DoctorId";
            this.cmbDoctor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDoctor.Font = Theme.GetFont(10F, FontStyle.Regular);
            this.cmbDoctor.Location = new Point(24, 36);
            this.cmbDoctor.Name = "cmbDoctor";
            this.cmbDoctor.Size = new Size(340, 27);
            this.cmbDoctor.SelectedIndexChanged += new EventHandler(this.cmbDoctor_SelectedIndexChanged);
            this.dgvPatients.SelectionChanged += new EventHandler(this.dgvPatients_SelectionChanged);
            this.txtPatientName.BorderStyle = BorderStyle.FixedSingle;
            this.txtPatientName.Font = Theme.GetFont(10F, FontStyle.Regular);
            this.txtPatientName.Location = new Point(24, 524);
            this.txtPatientName.Name = "txtPatientName";
            this.txtPatientName.Size = new Size(340, 25);
            this.txtMobile.BorderStyle = BorderStyle.FixedSingle;
            this.txtMobile.Font = Theme.GetFont(10F, FontStyle.Regular);
            this.txtMobile.Location = new Point(24, 574);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new Size(200, 25);
            //
            // pnlComplaints: the list, the read-only tooth chart and the teeth's notes
            //
            this.pnlComplaints.Controls.AddRange(new Control[] { this.lblComplaintsCap, this.btnNewComplaint, this.dgvComplaints, this.chart, this.txtNotes });
            this.pnlComplaints.Location = new Point(390, 16);
            this.pnlComplaints.Name = "pnlComplaints";
            this.pnlComplaints.Size = new Size(780, 290);
            this.dgvComplaints.SelectionChanged += new EventHandler(this.dgvComplaints_SelectionChanged);
            this.chart.Enabled = false;
            this.chart.Location = new Point(394, 0);
            this.chart.Name = "chart";
            this.chart.Size = new Size(380, 200);
            this.txtNotes.BackColor = Color.White;
            this.txtNotes.BorderStyle = BorderStyle.FixedSingle;
            this.txtNotes.Font = Theme.GetFont(9F, FontStyle.Regular);
            this.txtNotes.Location = new Point(394, 206);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ReadOnly = true;
            this.txtNotes.Size = new Size(380, 80);
            //
            // pnlVisits
            //
            this.pnlVisits.Controls.AddRange(new Control[] { this.lblVisitsCap, this.btnAddVisit, this.btnEditVisit, this.dgvVisits });
            this.pnlVisits.Location = new Point(390, 314);
            this.pnlVisits.Name = "pnlVisits";
            this.pnlVisits.Size = new Size(780, 260);
            //
            // Form1
            //
            this.BackColor = Color.White;
            this.ClientSize = new Size(1360, 700);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlNav);
            this.Name = "Form1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dentist Application";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
    }
}
