/*
 * Records a dental complaint and its per-tooth notes from a borderless WinForms dialog into SQL
 * Server: one Complaint row per complaint, and one Teeth row per saved tooth linked to it by C_id.
 * btnAdd_Click checks the required boxes, gathers teeth through getSelectedCheckbox, inserts the
 * Complaint row when Counter is 0, then inserts the Teeth rows. Counter and the hidden
 * lbl_C_Id_MTDD carry the complaint id between clicks, so in the different-notes mode later clicks
 * add teeth to the same complaint. rb_CheckedChanged and clearAllText reset that state, and
 * clearallCB clears the selections.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DentistApplication.Properties;

namespace DentistApplication
{
    public class Complaint_Add : Form
    {
        /// <summary>
        /// Saves made for the current complaint. At 0 the next save creates a new Complaint row;
        /// above 0 it reuses the id kept in lbl_C_Id_MTDD.
        /// </summary>
        private int Counter = 0;
        /// <summary>
        /// The box left checked in the single-selection modes, so checkBox1_CheckedChanged can
        /// uncheck it when another is checked.
        /// </summary>
        private CheckBox lastChecked;
        private Label lblComplaintCap;
        private RichTextBox txtComplaint;
        private Label lblFeesCap;
        private TextBox txtFees;
        private Label lblDateCap;
        private DateTimePicker dateTimePicker1;
        private CheckBox cbUseCurrentDate;
        private Label lblTeethCap;
        private RadioButton rbSingleTooth;
        private RadioButton rbMTWDD;
        private RadioButton rbMTWSD;
        private Label label13;
        private ToothChart chart;
        private Label lblOeCap;
        private RichTextBox txtOE;
        private Label lblDdCap;
        private RichTextBox txtDD;
        private Label lblPlanCap;
        private RichTextBox txtPlan;
        private Button btnAdd;
        /// <summary>
        /// Hidden label holding the current complaint id as text between clicks, "0" when no
        /// complaint is open.
        /// </summary>
        private Label lbl_C_Id_MTDD;
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private ToolTip toolTip2;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Tooth names gathered for one click, such as "T14" from the chart, consumed by
        /// btnAdd_Click.
        /// </summary>
        ArrayList cbnames = new ArrayList();

        public Complaint_Add()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Closes this dialog, then hides every open form named "GrayEffectForm", scanning the
        /// open-forms list from its end.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }
        private void addComplaint_Load(object sender, EventArgs e)
        {
            // Each time the form loads, the next save starts a new complaint.
            Counter = 0;
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // OE and DD may stay empty. txtFees starts as "0", so the fee check only fails once
            // the user clears that box.
            if (txtComplaint.Text != String.Empty && txtFees.Text != "" && txtPlan.Text != String.Empty)
            {
                getSelectedCheckbox();
                // With no teeth selected, the database is not touched and the input stays as it
                // is.
                if (cbnames.Count == 0)
                {
                    AutoClosingMessageBox.Show("Please select teeth", "Application", 2000);
                }
                else
                {
                    int maxid = 0;
                    SqlConnection con = new SqlConnection(Form1.constring);
                    try
                    {
                        con.Open();
                        // The complaint id is max(C_id) + 1. Example: with rows 1 to 7, count is 7
                        // and max is 7, so the id is 8 and the label shows "8". On an empty table
                        // the count check skips reading max, which would be NULL there, and the id
                        // is 1.
                        if (Counter == 0)
                        {
                            SqlCommand comd = new SqlCommand("select max(C_id) from Complaint", con);
                            SqlCommand comd2 = new SqlCommand("select count(C_id) from Complaint", con);
                            int count = Convert.ToInt32(comd2.ExecuteScalar());
                            if (count > 0)
                            {
                                maxid = Convert.ToInt32(comd.ExecuteScalar());
                            }
                            maxid = maxid + 1;
                            lbl_C_Id_MTDD.Text = maxid.ToString();

                            // @Fees fills both TotalFees and OutstandingAmt, so a new complaint
                            // starts with its whole fee outstanding.
                            SqlCommand comdi = new SqlCommand("insert into Complaint (C_id,C_date,ChiefComplaint,TotalFees,P_id,OutstandingAmt,DoctorId) Values(@C_id,@C_date,@Chief,@Fees,@P_id,@Fees,@DoctorId)", con);
                            comdi.Parameters.AddWithValue("@C_id", maxid);

                            // Only the date part is stored, as a yyyy-MM-dd string.
                            comdi.Parameters.AddWithValue("@C_date", dateTimePicker1.Value.ToString("yyyy-MM-dd"));
                            comdi.Parameters.AddWithValue("@Chief", txtComplaint.Text);
                            comdi.Parameters.AddWithValue("@Fees", txtFees.Text);
                            // Patient and doctor ids come from application settings. A value that
                            // is not numeric throws here and is reported by the catch below.
                            comdi.Parameters.AddWithValue("@P_id", Convert.ToInt32(Properties.Settings.Default.pid));
                            comdi.Parameters.AddWithValue("@DoctorId", Convert.ToInt32(Properties.Settings.Default.selectedDoctorId));
                            comdi.ExecuteNonQuery();
                        }
                        else
                        {
                            // A later save for the same complaint. Example: after complaint 8 got
                            // its first tooth, this reads "8" back from the label.
                            maxid = Convert.ToInt32(lbl_C_Id_MTDD.Text);
                        }

                        //Single Tooth
                        if (rbSingleTooth.Checked || rbMTWDD.Checked)
                        {
                            // In the single-tooth and different-notes modes only cbnames[0] is
                            // saved, since the chart then allows one selection. The Teeth id is
                            // found the same way as the complaint id, max + 1, or 1 on an empty
                            // table.
                            int maxid2 = 0;
                            SqlCommand comd3 = new SqlCommand("select max(Id) from Teeth", con);
                            SqlCommand comd4 = new SqlCommand("select count(Id) from Teeth", con);
                            int count2 = Convert.ToInt32(comd4.ExecuteScalar());
                            if (count2 > 0)
                            {
                                maxid2 = Convert.ToInt32(comd3.ExecuteScalar());
                            }
                            maxid2 = maxid2 + 1;

                            SqlCommand comdi3 = new SqlCommand("insert into Teeth (Id,TeethNo,OE,DD,TreatmentPlan,C_id) Values(@Id,@TeethNo,@OE,@DD,@Plan,@C_id)", con);
                            comdi3.Parameters.AddWithValue("@Id", maxid2);
                            comdi3.Parameters.AddWithValue("@TeethNo", cbnames[0].ToString());
                            comdi3.Parameters.AddWithValue("@OE", txtOE.Text);
                            comdi3.Parameters.AddWithValue("@DD", txtDD.Text);
                            comdi3.Parameters.AddWithValue("@Plan", txtPlan.Text);
                            comdi3.Parameters.AddWithValue("@C_id", maxid);
                            comdi3.ExecuteNonQuery();
                            AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
                        }
                        //All Teeth
                        if (rbMTWSD.Checked)
                        {
                            // Same-notes mode writes one row per tooth. max(Id) is read again on
                            // each pass, so each insert sees the one before it. Example: with T11
                            // and T12 selected and max 41, the rows get ids 42 and 43.
                            for (int i = 0; i < cbnames.Count; i++)
                            {
                                int maxid2 = 0;
                                SqlCommand comd3 = new SqlCommand("select max(Id) from Teeth", con);
                                SqlCommand comd4 = new SqlCommand("select count(Id) from Teeth", con);
                                int count2 = Convert.ToInt32(comd4.ExecuteScalar());
                                if (count2 > 0)
                                {
                                    maxid2 = Convert.ToInt32(comd3.ExecuteScalar());
                                }
                                maxid2 = maxid2 + 1;

                                SqlCommand comdi3 = new SqlCommand("insert into Teeth (Id,TeethNo,OE,DD,TreatmentPlan,C_id) Values(@Id,@TeethNo,@OE,@DD,@Plan,@C_id)", con);
                                comdi3.Parameters.AddWithValue("@Id", maxid2);
                                comdi3.Parameters.AddWithValue("@TeethNo", cbnames[i].ToString());
                                comdi3.Parameters.AddWithValue("@OE", txtOE.Text);
                                comdi3.Parameters.AddWithValue("@DD", txtDD.Text);
                                comdi3.Parameters.AddWithValue("@Plan", txtPlan.Text);
                                comdi3.Parameters.AddWithValue("@C_id", maxid);
                                comdi3.ExecuteNonQuery();
                                AutoClosingMessageBox.Show(cbnames[i] + " Saved Successfully", "Application", 1000);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Shows the exception text for five seconds.
                        AutoClosingMessageBox.Show(ex.Message, "Error on Complaint_Add Winform - btnAdd_Click()", 5000);
                        // The input and Counter stay for another try.
                        return;
                    }
                    finally
                    {
                        // The finally block also runs on the return in the catch, so the
                        // connection is closed on both paths.
                        con.Close();
                        // The teeth list is read again at each click, saved or not.
                        cbnames.Clear();
                    }


                    // This cleanup runs after the finally block, once the inserts succeeded.
                    Counter++;
                    // Clearing the teeth also re-checks the current-date box. In every mode except
                    // different-notes, clearAllText sets Counter back to 0 just after the
                    // increment above.
                    clearallCB();
                    clearAllText();
                }



            }
            else
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
            }
        }
        /// <summary>
        /// Checked pins the visit date to now and locks the picker. Unchecked lets the user pick a
        /// date.
        /// </summary>
        private void cbUseCurrentDate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUseCurrentDate.Checked)
            {
                dateTimePicker1.Value = DateTime.Now;
                dateTimePicker1.Enabled = false;
            }
            else
            {
                dateTimePicker1.Enabled = true;
            }
        }
        /// <summary>
        /// Keeps one box checked in the single-selection modes. Example: with A checked, checking B
        /// unchecks A. That change re-enters here with A as sender and sets lastChecked to null;
        /// the outer call then sets it to B.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSingleTooth.Checked || rbMTWDD.Checked)
            {
                CheckBox cb = sender as CheckBox;
                if (cb != lastChecked && lastChecked != null) lastChecked.Checked = false;
                lastChecked = cb.Checked ? cb : null;
            }
        }
        /// <summary>
        /// Wired to all three mode buttons. Besides setting the hint text, it resets the complaint
        /// state on each switch.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // The chart allows several teeth only in the same-notes mode.
            if (chart != null) chart.SingleSelect = !rbMTWSD.Checked;
            // A new mode starts a new complaint, even after a tooth of the different-notes mode.
            Counter = 0;
            clearallCB();
            if (sender == rbSingleTooth)
            {
                label13.Text = "Select the tooth which you want to enter the information.";
            }
            if (sender == rbMTWDD)
            {
                label13.Text = "Select the single tooth, Add its information and repeat the same steps for the remaining teeth.";
            }
            if (sender == rbMTWSD)
            {
                label13.Text = "Select all the teeth which you want to enter the same information.";
            }
        }

        /// <summary>
        /// Clears the chart and unchecks each CheckBox placed directly on the form, including the
        /// current-date box. Re-checking that box afterwards fires its handler, which resets the
        /// date to now and locks the picker again.
        /// </summary>
        public void clearallCB()
        {
            if (chart != null) chart.Clear();
            foreach (Control c in this.Controls)
            {
                if (c.GetType() == typeof(CheckBox))
                {
                    ((CheckBox)c).Checked = false;
                }
            }
            cbUseCurrentDate.Checked = true;
        }
        /// <summary>
        /// Appends to cbnames without clearing it; btnAdd_Click empties the list in its finally
        /// block. Without a chart, it uses the names of the checked boxes on the form and skips the
        /// date box.
        /// </summary>
        public void getSelectedCheckbox()
        {
            if (chart != null)
            {
                foreach (int num in chart.SelectedTeeth) cbnames.Add("T" + num);
            }
            else
            {
                foreach (Control c in this.Controls)
                {
                    if (c.GetType() == typeof(CheckBox))
                    {
                        if (((CheckBox)c).Checked)
                        {
                            if (((CheckBox)c).Name != "cbUseCurrentDate")
                            {
                                cbnames.Add(((CheckBox)c).Name);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets through control keys such as Backspace, digits, and a point. Example: with "12.5"
        /// already typed, a second '.' is dropped.
        /// </summary>
        private void txtFees_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsControl(e.KeyChar)) && (!char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }


            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the flag in the in-memory settings each time the form closes. Nothing here calls
        /// Save.
        /// </summary>
        private void addComplaint_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.Settings.Default.isAddComplaintVisit = true;
        }

        /// <summary>
        /// In the different-notes mode, the complaint text, fees, id and Counter stay, so the next
        /// tooth joins the same complaint. Otherwise everything is wiped, including fees to empty
        /// rather than "0", so the next complaint needs a fee typed in.
        /// </summary>
        public void clearAllText()
        {
            if (rbMTWDD.Checked)
            {
                txtDD.Text = "";
                txtOE.Text = "";
                txtPlan.Text = "";
            }
            else
            {
                Counter = 0;
                lbl_C_Id_MTDD.Text = "0";
                txtComplaint.Text = "";
                txtDD.Text = "";
                txtFees.Text = "";
                txtOE.Text = "";
                txtPlan.Text = "";
            }

        }

        /// <summary>
        /// Frees the components container, which owns the tooltip, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the dialog. It starts in single-tooth mode with the current-date box checked and
        /// the picker locked, and the id label is hidden. All inputs are added directly to the
        /// form's Controls, where clearallCB and getSelectedCheckbox look for check boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblComplaintCap = new System.Windows.Forms.Label();
            this.txtComplaint = new System.Windows.Forms.RichTextBox();
            this.lblFeesCap = new System.Windows.Forms.Label();
            this.txtFees = new System.Windows.Forms.TextBox();
            this.lblDateCap = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cbUseCurrentDate = new System.Windows.Forms.CheckBox();
            this.lblTeethCap = new System.Windows.Forms.Label();
            this.rbSingleTooth = new System.Windows.Forms.RadioButton();
            this.rbMTWDD = new System.Windows.Forms.RadioButton();
            this.rbMTWSD = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.chart = new DentistApplication.ToothChart();
            this.lblOeCap = new System.Windows.Forms.Label();
            this.txtOE = new System.Windows.Forms.RichTextBox();
            this.lblDdCap = new System.Windows.Forms.Label();
            this.txtDD = new System.Windows.Forms.RichTextBox();
            this.lblPlanCap = new System.Windows.Forms.Label();
            this.txtPlan = new System.Windows.Forms.RichTextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbl_C_Id_MTDD = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblFormName = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlHeaderLine = new System.Windows.Forms.Panel();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1000, 52);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblFormName
            // 
            this.lblFormName.AutoSize = true;
            this.lblFormName.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormName.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.lblFormName.Location = new System.Drawing.Point(24, 12);
            this.lblFormName.Name = "lblFormName";
            this.lblFormName.Text = "New Complaint";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(185, 28, 28);
            this.btnClose.BackgroundImage = global::DentistApplication.Properties.Resources.delete1;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(52, 52);
            this.btnClose.TabIndex = 0;
            this.toolTip2.SetToolTip(this.btnClose, "Cancel");
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlHeaderLine
            // 
            this.pnlHeaderLine.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.pnlHeaderLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeaderLine.Name = "pnlHeaderLine";
            this.pnlHeaderLine.Size = new System.Drawing.Size(1000, 1);
            this.pnlHeaderLine.TabIndex = 1;
            //
            // lblComplaintCap
            //
            this.lblComplaintCap.AutoSize = true;
            this.lblComplaintCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComplaintCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblComplaintCap.Location = new System.Drawing.Point(24, 70);
            this.lblComplaintCap.Name = "lblComplaintCap";
            this.lblComplaintCap.Text = "COMPLAINT *";
            //
            // txtComplaint
            //
            this.txtComplaint.BackColor = System.Drawing.Color.White;
            this.txtComplaint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtComplaint.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtComplaint.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtComplaint.Location = new System.Drawing.Point(24, 90);
            this.txtComplaint.Name = "txtComplaint";
            this.txtComplaint.Size = new System.Drawing.Size(440, 60);
            this.txtComplaint.TabIndex = 0;
            this.txtComplaint.Text = "";
            //
            // lblFeesCap
            //
            this.lblFeesCap.AutoSize = true;
            this.lblFeesCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFeesCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblFeesCap.Location = new System.Drawing.Point(24, 164);
            this.lblFeesCap.Name = "lblFeesCap";
            this.lblFeesCap.Text = "TOTAL FEES (₹) *";
            //
            // txtFees
            //
            this.txtFees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFees.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFees.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtFees.Location = new System.Drawing.Point(24, 184);
            this.txtFees.Name = "txtFees";
            this.txtFees.Size = new System.Drawing.Size(120, 27);
            this.txtFees.TabIndex = 1;
            this.txtFees.Text = "0";
            this.txtFees.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFees_KeyPress);
            //
            // lblDateCap
            //
            this.lblDateCap.AutoSize = true;
            this.lblDateCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblDateCap.Location = new System.Drawing.Point(160, 164);
            this.lblDateCap.Name = "lblDateCap";
            this.lblDateCap.Text = "VISIT DATE";
            //
            // dateTimePicker1
            //
            this.dateTimePicker1.CustomFormat = "dd/MM/yyyy";
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker1.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(160, 184);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(140, 27);
            this.dateTimePicker1.TabIndex = 2;
            //
            // cbUseCurrentDate
            //
            this.cbUseCurrentDate.AutoSize = true;
            this.cbUseCurrentDate.Checked = true;
            this.cbUseCurrentDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseCurrentDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbUseCurrentDate.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUseCurrentDate.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.cbUseCurrentDate.Location = new System.Drawing.Point(310, 188);
            this.cbUseCurrentDate.Name = "cbUseCurrentDate";
            this.cbUseCurrentDate.TabIndex = 3;
            this.cbUseCurrentDate.Text = "Use current date";
            this.cbUseCurrentDate.UseVisualStyleBackColor = true;
            this.cbUseCurrentDate.CheckedChanged += new System.EventHandler(this.cbUseCurrentDate_CheckedChanged);
            //
            // lblTeethCap
            //
            this.lblTeethCap.AutoSize = true;
            this.lblTeethCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTeethCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblTeethCap.Location = new System.Drawing.Point(490, 70);
            this.lblTeethCap.Name = "lblTeethCap";
            this.lblTeethCap.Text = "SELECT TEETH";
            //
            // rbSingleTooth
            //
            this.rbSingleTooth.AutoSize = true;
            this.rbSingleTooth.Checked = true;
            this.rbSingleTooth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbSingleTooth.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSingleTooth.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.rbSingleTooth.Location = new System.Drawing.Point(490, 90);
            this.rbSingleTooth.Name = "rbSingleTooth";
            this.rbSingleTooth.TabIndex = 4;
            this.rbSingleTooth.TabStop = true;
            this.rbSingleTooth.Text = "Single Tooth";
            this.rbSingleTooth.UseVisualStyleBackColor = true;
            this.rbSingleTooth.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            //
            // rbMTWDD
            //
            this.rbMTWDD.AutoSize = true;
            this.rbMTWDD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbMTWDD.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMTWDD.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.rbMTWDD.Location = new System.Drawing.Point(490, 114);
            this.rbMTWDD.Name = "rbMTWDD";
            this.rbMTWDD.TabIndex = 5;
            this.rbMTWDD.TabStop = true;
            this.rbMTWDD.Text = "Multiple Teeth (Different O/E, D/D)";
            this.rbMTWDD.UseVisualStyleBackColor = true;
            this.rbMTWDD.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            //
            // rbMTWSD
            //
            this.rbMTWSD.AutoSize = true;
            this.rbMTWSD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbMTWSD.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMTWSD.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.rbMTWSD.Location = new System.Drawing.Point(490, 138);
            this.rbMTWSD.Name = "rbMTWSD";
            this.rbMTWSD.TabIndex = 6;
            this.rbMTWSD.TabStop = true;
            this.rbMTWSD.Text = "Multiple Teeth (Same O/E, D/D)";
            this.rbMTWSD.UseVisualStyleBackColor = true;
            this.rbMTWSD.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.MaximumSize = new System.Drawing.Size(486, 0);
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.label13.Location = new System.Drawing.Point(490, 166);
            this.label13.Name = "label13";
            this.label13.Text = "Select the tooth which you want to enter the information.";
            //
            // chart (tooth chart control)
            //
            this.chart.BackColor = System.Drawing.Color.White;
            this.chart.Location = new System.Drawing.Point(490, 206);
            this.chart.Name = "chart";
            this.chart.Size = new System.Drawing.Size(486, 270);
            this.chart.TabIndex = 7;
            //
            // lblOeCap
            //
            this.lblOeCap.AutoSize = true;
            this.lblOeCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOeCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblOeCap.Location = new System.Drawing.Point(24, 226);
            this.lblOeCap.Name = "lblOeCap";
            this.lblOeCap.Text = "EXAMINATION (O/E)";
            //
            // txtOE
            //
            this.txtOE.BackColor = System.Drawing.Color.White;
            this.txtOE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOE.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOE.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtOE.Location = new System.Drawing.Point(24, 246);
            this.txtOE.Name = "txtOE";
            this.txtOE.Size = new System.Drawing.Size(440, 60);
            this.txtOE.TabIndex = 8;
            this.txtOE.Text = "";
            //
            // lblDdCap
            //
            this.lblDdCap.AutoSize = true;
            this.lblDdCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDdCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblDdCap.Location = new System.Drawing.Point(24, 320);
            this.lblDdCap.Name = "lblDdCap";
            this.lblDdCap.Text = "DIAGNOSIS (D/D)";
            //
            // txtDD
            //
            this.txtDD.BackColor = System.Drawing.Color.White;
            this.txtDD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDD.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDD.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtDD.Location = new System.Drawing.Point(24, 340);
            this.txtDD.Name = "txtDD";
            this.txtDD.Size = new System.Drawing.Size(440, 60);
            this.txtDD.TabIndex = 9;
            this.txtDD.Text = "";
            //
            // lblPlanCap
            //
            this.lblPlanCap.AutoSize = true;
            this.lblPlanCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlanCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblPlanCap.Location = new System.Drawing.Point(24, 414);
            this.lblPlanCap.Name = "lblPlanCap";
            this.lblPlanCap.Text = "TREATMENT PLAN *";
            //
            // txtPlan
            //
            this.txtPlan.BackColor = System.Drawing.Color.White;
            this.txtPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPlan.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPlan.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtPlan.Location = new System.Drawing.Point(24, 434);
            this.txtPlan.Name = "txtPlan";
            this.txtPlan.Size = new System.Drawing.Size(440, 60);
            this.txtPlan.TabIndex = 10;
            this.txtPlan.Text = "";
            //
            // btnAdd
            //
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(806, 520);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(170, 40);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "Add Complaint";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // lbl_C_Id_MTDD
            //
            this.lbl_C_Id_MTDD.AutoSize = true;
            this.lbl_C_Id_MTDD.Location = new System.Drawing.Point(0, 0);
            this.lbl_C_Id_MTDD.Name = "lbl_C_Id_MTDD";
            this.lbl_C_Id_MTDD.Text = "0";
            this.lbl_C_Id_MTDD.Visible = false;
            //
            // Complaint_Add
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 580);
            this.Controls.Add(this.lbl_C_Id_MTDD);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtPlan);
            this.Controls.Add(this.lblPlanCap);
            this.Controls.Add(this.txtDD);
            this.Controls.Add(this.lblDdCap);
            this.Controls.Add(this.txtOE);
            this.Controls.Add(this.lblOeCap);
            this.Controls.Add(this.chart);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.rbMTWSD);
            this.Controls.Add(this.rbMTWDD);
            this.Controls.Add(this.rbSingleTooth);
            this.Controls.Add(this.lblTeethCap);
            this.Controls.Add(this.cbUseCurrentDate);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.lblDateCap);
            this.Controls.Add(this.txtFees);
            this.Controls.Add(this.lblFeesCap);
            this.Controls.Add(this.txtComplaint);
            this.Controls.Add(this.lblComplaintCap);
            this.Controls.Add(this.pnlHeaderLine);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Complaint_Add";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Complaint_Add";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.addComplaint_FormClosing);
            this.Load += new System.EventHandler(this.addComplaint_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
