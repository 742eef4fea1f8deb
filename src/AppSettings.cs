/*
 * Reads and writes two rows of the Settings table through SqlClient with Form1.constring. On Load,
 * one query fetches both parameters: the AppMode row checks one radio button and the other row
 * fills the series box. Save checks the series, then opens one connection and updates both rows
 * through SaveValue, which stamps each row with the current time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace DentistApplication
{
    /// <summary>
    /// The app mode (AppMode: FullAccess or Basic) and the receipt series (BillPrintSrNoSeries),
    /// both rows of the Settings table.
    /// </summary>
    public class AppSettings : Form
    {
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private RadioButton rbFullAccess;
        private RadioButton rbBasic;
        private TextBox txtBillSeries;
        private Button btnSave;

        public AppSettings()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            GrayEffectForm.HideAll();
        }

        private void AppSettings_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                using (SqlDataAdapter adp = new SqlDataAdapter("select Parameter, Value from Settings where Parameter in ('AppMode', 'BillPrintSrNoSeries')", Form1.constring))
                    adp.Fill(dt);
                foreach (DataRow row in dt.Rows)
                {
                    // Only the two requested parameters come back, so any row that is not AppMode
                    // is the series. A Value other than Basic, including an empty one, checks Full
                    // Access, and with no AppMode row at all Full Access stays checked from
                    // InitializeComponent.
                    if (row["Parameter"].ToString() == "AppMode")
                        (row["Value"].ToString() == "Basic" ? rbBasic : rbFullAccess).Checked = true;
                    else
                        txtBillSeries.Text = row["Value"].ToString();
                }
            }
            catch (Exception ex)
            {
                AutoClosingMessageBox.Show(ex.Message, "Error on AppSettings Winform - Load", 5000);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The value is trimmed before the check, so a value of only spaces counts as empty: '
            // ' is rejected and ' A1 ' is saved as 'A1'.
            string series = txtBillSeries.Text.Trim();
            // The visit forms number receipts as "<series>-<n>" and split on the dash.
            if (series == "" || series.Contains("-"))
            {
                AutoClosingMessageBox.Show("Enter a receipt series without '-'", "Application", 2000);
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    SaveValue(con, "AppMode", rbBasic.Checked ? "Basic" : "FullAccess");
                    SaveValue(con, "BillPrintSrNoSeries", series);
                }
                AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
            }
            catch (Exception ex)
            {
                AutoClosingMessageBox.Show(ex.Message, "Error on AppSettings Winform - btnSave_Click()", 5000);
            }
        }

        private static void SaveValue(SqlConnection con, string parameter, string value)
        {
            // Changes the existing row for the parameter, and LastUpdateDateTime takes the local
            // clock time from DateTime.Now.
            SqlCommand cmd = new SqlCommand("update Settings set Value=@Value, LastUpdateDateTime=@Time where Parameter=@Parameter", con);
            cmd.Parameters.AddWithValue("@Value", value);
            cmd.Parameters.AddWithValue("@Time", DateTime.Now);
            cmd.Parameters.AddWithValue("@Parameter", parameter);
            cmd.ExecuteNonQuery();
        }

        private void InitializeComponent()
        {
            Font field = Theme.GetFont(10.5F, FontStyle.Regular);
            this.pnlHeader = new Panel { BackColor = Color.White, Dock = DockStyle.Top, Name = "pnlHeader", Size = new Size(460, 52) };
            this.lblFormName = new Label { AutoSize = true, Font = Theme.GetFont(14F, FontStyle.Bold), ForeColor = Color.FromArgb(15, 23, 42), Location = new Point(24, 12), Name = "lblFormName", Text = "App Settings" };
            this.btnClose = new Button { BackColor = Color.FromArgb(185, 28, 28), BackgroundImage = Properties.Resources.delete1, BackgroundImageLayout = ImageLayout.Center, Cursor = Cursors.Hand, Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, Name = "btnClose", Size = new Size(52, 52), UseVisualStyleBackColor = false };
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeaderLine = new Panel { BackColor = Theme.Border, Dock = DockStyle.Top, Name = "pnlHeaderLine", Size = new Size(460, 1) };
            this.rbFullAccess = new RadioButton { AutoSize = true, Checked = true, Cursor = Cursors.Hand, Font = field, Location = new Point(24, 92), Name = "rbFullAccess", TabIndex = 0, Text = "Full Access (complaints with the tooth chart)" };
            this.rbBasic = new RadioButton { AutoSize = true, Cursor = Cursors.Hand, Font = field, Location = new Point(24, 120), Name = "rbBasic", TabIndex = 1, Text = "Basic (visits only)" };
            this.txtBillSeries = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = field, Location = new Point(24, 184), Name = "txtBillSeries", Size = new Size(200, 27), TabIndex = 2 };
            this.btnSave = new Button { BackColor = Theme.Primary, Cursor = Cursors.Hand, FlatStyle = FlatStyle.Flat, Font = Theme.GetFont(10F, FontStyle.Bold), ForeColor = Color.White, Location = new Point(266, 234), Name = "btnSave", Size = new Size(170, 40), TabIndex = 3, Text = "Save", UseVisualStyleBackColor = false };
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.AddRange(new Control[] { this.btnSave, this.txtBillSeries, this.rbBasic, this.rbFullAccess,
                Theme.Caption("APP MODE", 24, 72), Theme.Caption("RECEIPT SERIES", 24, 164), this.pnlHeaderLine, this.pnlHeader });
            this.BackColor = Color.White;
            this.ClientSize = new Size(460, 294);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AppSettings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "App Settings";
            this.Load += new EventHandler(this.AppSettings_Load);
        }
    }
}
