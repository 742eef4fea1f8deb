/*
 * Wipes the clinic's patient records from the database in a borderless dialog. The Format button
 * asks for a Yes, then deletes four tables inside one transaction and reports the outcome in a
 * self-closing message. The close button dismisses the form.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace DentistApplication
{
    /// <summary>
    /// Deletes all patient data (visits, teeth, complaints, patients) after a confirmation. Users,
    /// doctors, clinic details and settings stay.
    /// </summary>
    public class FormatData : Form
    {
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private Label lblWarning;
        private Button btnFormat;

        public FormatData()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            GrayEffectForm.HideAll();
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes, including closing the box, leaves every table untouched.
            if (MessageBox.Show("All patients, complaints, teeth and visits will be deleted.\n\nThis cannot be undone. Continue?",
                    "Format Data", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            try
            {
                using (SqlConnection con = new SqlConnection(Form1.constring))
                {
                    con.Open();
                    // Children first; one transaction, so either all patient data goes or none.
                    using (SqlTransaction tx = con.BeginTransaction())
                    {
                        // The table names are fixed literals, so the concatenated SQL never
                        // carries user text; if any delete throws, disposing the uncommitted
                        // transaction rolls back the earlier ones.
                        foreach (string table in new[] { "Visit", "Teeth", "Complaint", "Patient" })
                            new SqlCommand("delete from " + table, con, tx).ExecuteNonQuery();
                        tx.Commit();
                    }
                }
                AutoClosingMessageBox.Show("All patient data deleted", "Format Data", 2000);
            }
            catch (Exception ex)
            {
                // Connection, delete and commit failures all land here, shown for five seconds
                // instead of the two used for success.
                AutoClosingMessageBox.Show(ex.Message, "Error on FormatData Winform - btnFormat_Click()", 5000);
            }
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel { BackColor = Color.White, Dock = DockStyle.Top, Name = "pnlHeader", Size = new Size(520, 52) };
            this.lblFormName = new Label { AutoSize = true, Font = Theme.GetFont(14F, FontStyle.Bold), ForeColor = Color.FromArgb(15, 23, 42), Location = new Point(24, 12), Name = "lblFormName", Text = "Format Data" };
            this.btnClose = new Button { BackColor = Color.FromArgb(185, 28, 28), BackgroundImage = Properties.Resources.delete1, BackgroundImageLayout = ImageLayout.Center, Cursor = Cursors.Hand, Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, Name = "btnClose", Size = new Size(52, 52), UseVisualStyleBackColor = false };
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeaderLine = new Panel { BackColor = Theme.Border, Dock = DockStyle.Top, Name = "pnlHeaderLine", Size = new Size(520, 1) };
            this.lblWarning = new Label { Font = Theme.GetFont(10.5F, FontStyle.Regular), ForeColor = Color.FromArgb(15, 23, 42), Location = new Point(24, 76), Name = "lblWarning", Size = new Size(472, 100),
                Text = "Format deletes all patient data: patients, complaints, teeth, visits and payments. Users, doctors, clinic details and settings are kept.\n\nTake a backup first: this cannot be undone." };
            this.btnFormat = new Button { BackColor = Color.FromArgb(220, 38, 38), Cursor = Cursors.Hand, FlatStyle = FlatStyle.Flat, Font = Theme.GetFont(10F, FontStyle.Bold), ForeColor = Color.White, Location = new Point(326, 190), Name = "btnFormat", Size = new Size(170, 40), TabIndex = 0, Text = "Format", UseVisualStyleBackColor = false };
            this.btnFormat.FlatAppearance.BorderSize = 0;
            this.btnFormat.Click += new EventHandler(this.btnFormat_Click);
            this.Controls.AddRange(new Control[] { this.btnFormat, this.lblWarning, this.pnlHeaderLine, this.pnlHeader });
            this.BackColor = Color.White;
            this.ClientSize = new Size(520, 250);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormatData";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Format Data";
        }
    }
}
