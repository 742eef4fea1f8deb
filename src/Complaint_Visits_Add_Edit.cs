/*
 * Records a patient's payment visit against a complaint, or edits one, and can print a payment
 * receipt for it. Load picks add or update mode by whether the hidden lblVisitId still holds its
 * placeholder text "visitid". Adding checks the amount against the complaint's OutstandingAmt,
 * takes the next V_Id and a bill number, then inserts the visit and lowers the balance in one
 * transaction. Updating first gives back the payment held in lblOldAmount and then applies the new
 * amount. Both paths read cid, pid and other values from Properties.Settings.Default, set
 * isAddComplaintVisit after a save, and may hand off to print, which fills the hidden ReportViewer
 * from the form's current controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Microsoft.Reporting.WinForms;

namespace DentistApplication
{
    public class Complaint_Visits_Add_Edit : Form
    {
        private Label lblComplaintCap;
        private Panel fld_txtComplaint;
        /// <summary>
        /// Read-only display of the complaint text that Load copies from settings.
        /// </summary>
        TextBox txtComplaint;
        private Label lblDateCap;
        /// <summary>
        /// Public, as are the payment, mode, work-done and remark controls, so their values can be
        /// set from outside before the form is shown.
        /// </summary>
        public DateTimePicker dateTimePicker1;
        private CheckBox cbUseCurrentDate;
        private Label lblPaymentCap;
        private Panel fld_txtPayment;
        public TextBox txtPayment;
        private Label lblModeCap;
        public ComboBox cmbPaymentMode;
        private Label lblWorkDoneCap;
        private Panel fld_txtWorkDone;
        public TextBox txtWorkDone;
        private Label lblRemarkCap;
        private Panel fld_txtRemark;
        public TextBox txtRemark;
        /// <summary>
        /// Hidden. The placeholder "visitid" means add mode. Any other text is parsed with
        /// Convert.ToInt32 as the V_Id to update, and non-numeric text fails inside updateVisit's
        /// try.
        /// </summary>
        public Label lblVisitId;
        /// <summary>
        /// Hidden payment already saved for the visit being edited. Text that TryAmount cannot
        /// parse, such as the placeholder "oldamount", counts as 0.
        /// </summary>
        public Label lblOldAmount;
        /// <summary>
        /// Hidden bill number reprinted by Update and Print. No new number is generated on update.
        /// </summary>
        public Label lblbillseriesrno;
        private Button btnAddPrint;
        private Button btnVisitAdd;
        private Panel panelAdd;
        private Button btnUpdatePrint;
        private Button btnUpdate;
        private Panel panelUpdate;
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private Panel pnlBody;
        private ReportViewer reportViewer1;
        /// <summary>
        /// Design-time source for the report. print clears it and binds its own tables.
        /// </summary>
        private BindingSource DataTable_PaymentBindingSource;
        private DataSet1 DataSet1;
        private System.ComponentModel.IContainer components = null;

        public Complaint_Visits_Add_Edit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes this form, then hides every open form named "GrayEffectForm", walking
        /// Application.OpenForms from the end.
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

        private void btnVisitAdd_Click(object sender, EventArgs e)
        {
            addVisit(1);
        }

        /// <summary>
        /// Lets through control keys, digits and a single dot. Pasted text does not pass through
        /// KeyPress, so addVisit and updateVisit parse the amount again with TryAmount.
        /// </summary>
        private void txtPayment_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }

        private void addVisit_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Checking the box resets the picker to now and locks it. Unchecking only unlocks it and
        /// keeps the last value.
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
        /// The complaint text is shown in both modes. Only add mode preselects index 0 (Cash) in
        /// the payment mode list.
        /// </summary>
        private void addVisit_Load(object sender, EventArgs e)
        {
            this.txtComplaint.Text = Properties.Settings.Default.complaint;
            if (this.lblVisitId.Text != "visitid")
            {
                this.lblFormName.Text = "Update Visit";
                this.panelUpdate.Visible = true;
                this.panelAdd.Visible = false;
            }
            else
            {
                this.lblFormName.Text = "Add Visit";
                this.cmbPaymentMode.SelectedIndex = 0;
            }
        }

        private void btnAddPrint_Click(object sender, EventArgs e)
        {
            addVisit(2);
        }

        /// <summary>
        /// whattodo 2 saves and prints. Any other value saves and then clears work done and
        /// payment. Empty or unparseable input only shows a message and touches no data.
        /// </summary>
        public void addVisit(int whattodo)
        {
            if(this.txtWorkDone.Text.Trim()=="" || this.txtPayment.Text.Trim()=="")
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
            }
            else
            {
                double amountValue;
                if (!TryAmount(this.txtPayment.Text, out amountValue))
                {
                    AutoClosingMessageBox.Show("Enter Proper Amount", "Application", 2000);
                }
                else
                {
                    using (SqlConnection sqlcon = new SqlConnection(Form1.constring))
                    {
                        try
                        {
                            sqlcon.Open();
                            // Settings hold these ids as text. Non-numeric text throws here and is
                            // shown by the catch below.
                            int cid = Convert.ToInt32(Properties.Settings.Default.cid);
                            int pid = Convert.ToInt32(Properties.Settings.Default.pid);

                            SqlCommand outstandingCmd = new SqlCommand("Select OutstandingAmt from Complaint where C_id=@C_id", sqlcon);
                            outstandingCmd.Parameters.AddWithValue("@C_id", cid);
                            double outstanding = Convert.ToDouble(outstandingCmd.ExecuteScalar());
                            // Example: outstanding 500, amount 600 gives this message. Amount 200
                            // goes on and leaves 300.
                            if (amountValue > outstanding)
                            {
                                AutoClosingMessageBox.Show("Outstanding Amount is " + outstanding + " Enter Proper Amount", "Application", 5000);
                                return;
                            }

                            int id = 0;

                            // isnull makes an empty Visit table give 0, so the first visit gets id
                            // 1.
                            SqlCommand idCmd = new SqlCommand("select isnull(max(V_Id),0) from Visit", sqlcon);
                            id = Convert.ToInt32(idCmd.ExecuteScalar()) + 1;
                            // Runs on its own connection before the transaction. A missing series
                            // setting throws and lands in the catch below before anything is
                            // inserted.
                            string billseriesSrNo = createBillseriessrno(id);

                            // Atomic: insert visit + decrement complaint OutstandingAmt in one transaction,
                            // so a partial failure can't leave a visit recorded with stale balance.
                            SqlTransaction trans = sqlcon.BeginTransaction();
                            try
                            {
                                SqlCommand cmd = new SqlCommand("insert into Visit (V_Id,V_date,WorkDone,Payment,P_id,C_id,PaymentMode,Remark,BillSeriesSrNo) Values(@V_Id,@V_date,@WorkDone,@Payment,@P_id,@C_id,@PaymentMode,@Remark,@Bill)", sqlcon, trans);
                                cmd.Parameters.AddWithValue("@V_Id", id);
                                // Only the date part is stored, as yyyy-MM-dd text.
                                cmd.Parameters.AddWithValue("@V_date", this.dateTimePicker1.Value.ToString("yyyy-MM-dd"));
                                cmd.Parameters.AddWithValue("@WorkDone", this.txtWorkDone.Text);
                                cmd.Parameters.AddWithValue("@Payment", amountValue);
                                cmd.Parameters.AddWithValue("@P_id", pid);
                                cmd.Parameters.AddWithValue("@C_id", cid);
                                // Stores the list index: 0 Cash, 1 Card, 2 UPI, 3 Cheque, in the
                                // order InitializeComponent adds them.
                                cmd.Parameters.AddWithValue("@PaymentMode", this.cmbPaymentMode.SelectedIndex);
                                cmd.Parameters.AddWithValue("@Remark", this.txtRemark.Text);
                                cmd.Parameters.AddWithValue("@Bill", billseriesSrNo);
                                cmd.ExecuteNonQuery();

                                double newOutstanding = outstanding - amountValue;
                                SqlCommand updateOut = new SqlCommand("Update Complaint Set OutstandingAmt=@Out where C_id=@C_id", sqlcon, trans);
                                // Passed as invariant-culture text, so the decimal separator is
                                // always a dot.
                                updateOut.Parameters.AddWithValue("@Out", newOutstanding.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                updateOut.Parameters.AddWithValue("@C_id", cid);
                                updateOut.ExecuteNonQuery();

                                trans.Commit();
                            }
                            catch
                            {
                                // Undoes both statements, then rethrows so the outer catch shows
                                // the message.
                                trans.Rollback();
                                throw;
                            }

                            AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
                            Properties.Settings.Default.isAddComplaintVisit = true;
                            // The fields are cleared only when not printing, because print reads
                            // the payment, mode, date and work done straight from these controls.
                            if (whattodo == 2)
                            {
                                print(billseriesSrNo);
                            }
                            else { this.txtWorkDone.Text = ""; this.txtPayment.Text = ""; }
                        }
                        catch (Exception ex)
                        {
                            AutoClosingMessageBox.Show(ex.Message, "Error", 5000);
                        }
                    }
                }
            }
        }

        // Parses and validates a payment amount: must be a parseable, non-negative number.
        private static bool TryAmount(string s, out double v)
        {
            // Double.TryParse leaves v at 0 when it fails. A caller that ignores the result, as
            // updateVisit does for the old amount, therefore gets 0.
            return Double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out v) && v >= 0;
        }

        /// <summary>
        /// Same flow as addVisit. The balance check and the new balance both add back the old
        /// payment first.
        /// </summary>
        public void updateVisit(int whattodo)
        {
            if (this.txtWorkDone.Text.Trim() == "" || this.txtPayment.Text.Trim() == "")
            {
                AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
            }
            else
            {
                double newAmount;
                if (!TryAmount(this.txtPayment.Text, out newAmount))
                {
                    AutoClosingMessageBox.Show("Enter Proper Amount", "Application", 2000);
                }
                else
                {
                    double oldAmountValue;
                    // The result is ignored, so an unparseable old amount is treated as 0.
                    TryAmount(this.lblOldAmount.Text, out oldAmountValue);
                    using (SqlConnection sqlcon = new SqlConnection(Form1.constring))
                    {
                        try
                        {
                            sqlcon.Open();
                            int cid = Convert.ToInt32(Properties.Settings.Default.cid);

                            SqlCommand outstandingCmd = new SqlCommand("Select OutstandingAmt from Complaint where C_id=@C_id", sqlcon);
                            outstandingCmd.Parameters.AddWithValue("@C_id", cid);
                            double outstanding = Convert.ToDouble(outstandingCmd.ExecuteScalar());
                            // Example: outstanding 300, old 200, new 450. Since 500 is not below
                            // 450 it passes, and the balance becomes 300 + 200 - 450 = 50.
                            if ((outstanding + oldAmountValue) < newAmount)
                            {
                                AutoClosingMessageBox.Show("Outstanding Amount is " + (outstanding + oldAmountValue) + " Enter Proper Amount", "Application", 5000);
                                return;
                            }

                            // Atomic: apply the amount difference (new - old) to the complaint balance and
                            // update the visit in one transaction, so the two can't drift apart.
                            SqlTransaction trans = sqlcon.BeginTransaction();
                            try
                            {
                                SqlCommand cmd = new SqlCommand("update Visit set V_date=@V_date,WorkDone=@WorkDone,Payment=@Payment,PaymentMode=@PaymentMode,Remark=@Remark where V_Id=@V_Id", sqlcon, trans);
                                cmd.Parameters.AddWithValue("@V_date", this.dateTimePicker1.Value.ToString("yyyy-MM-dd"));
                                cmd.Parameters.AddWithValue("@WorkDone", this.txtWorkDone.Text);
                                cmd.Parameters.AddWithValue("@Payment", newAmount);
                                cmd.Parameters.AddWithValue("@PaymentMode", this.cmbPaymentMode.SelectedIndex);
                                cmd.Parameters.AddWithValue("@Remark", this.txtRemark.Text);
                                // A non-numeric lblVisitId throws here, inside the transaction, so
                                // it is rolled back before the message is shown.
                                cmd.Parameters.AddWithValue("@V_Id", Convert.ToInt32(this.lblVisitId.Text));
                                cmd.ExecuteNonQuery();

                                double newOutstanding = outstanding + oldAmountValue - newAmount;
                                SqlCommand updateOut = new SqlCommand("Update Complaint Set OutstandingAmt=@Out where C_id=@C_id", sqlcon, trans);
                                updateOut.Parameters.AddWithValue("@Out", newOutstanding.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                updateOut.Parameters.AddWithValue("@C_id", cid);
                                updateOut.ExecuteNonQuery();

                                trans.Commit();
                            }
                            catch
                            {
                                trans.Rollback();
                                throw;
                            }

                            // The saved payment is what the next update of this visit gives back.
                            this.lblOldAmount.Text = newAmount.ToString(CultureInfo.InvariantCulture);
                            AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
                            Properties.Settings.Default.isAddComplaintVisit = true;
                            if (whattodo == 2)
                            {
                                // Prints with the stored bill number, not a newly generated one.
                                print(this.lblbillseriesrno.Text);
                            }
                            else { this.txtWorkDone.Text = ""; this.txtPayment.Text = ""; }
                        }
                        catch (Exception ex)
                        {
                            AutoClosingMessageBox.Show(ex.Message, "Error", 5000);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds three tables (hospital, doctor, payment) and binds them to the local report. Any
        /// failure shows a plain message box and nothing is rethrown.
        /// </summary>
        public void print(string receipt_no)
        {
            try
            {
                reportViewer1.Visible = true;
                // The connection is never opened here. SqlDataAdapter.Fill opens a closed
                // connection for its own call and closes it again.
                SqlConnection cnn = new SqlConnection(Form1.constring);

                string query_Hosp = "select * from HospitalDetails";
                SqlCommand cmd_hosp = new SqlCommand(query_Hosp, cnn);
                SqlDataAdapter adp_hosp = new SqlDataAdapter();
                adp_hosp.SelectCommand = cmd_hosp;
                DataTable dt_hosp = new DataTable();

                adp_hosp.Fill(dt_hosp);

                for (int i = 0; i < dt_hosp.Rows.Count; i++)
                {
                    DataRow row = dt_hosp.Rows[i];
                    row[4] = "file:///" + Application.StartupPath + @"\HospitalLogo\" + dt_hosp.Rows[i][4];
                }

                string doc_query = "select * from Doctors where DoctorId=@DoctorId";
                SqlCommand doc_query_cmd = new SqlCommand(doc_query, cnn);
                // The doctor row comes from the selectedDoctorId setting, not from the visit.
                doc_query_cmd.Parameters.AddWithValue("@DoctorId", Properties.Settings.Default.selectedDoctorId);
                SqlDataAdapter doc_query_cmd_adp = new SqlDataAdapter();
                doc_query_cmd_adp.SelectCommand = doc_query_cmd;
                DataTable dt_doc = new DataTable();
                doc_query_cmd_adp.Fill(dt_doc);

                // One row built from the form's current controls, not read back from the database.
                DataTable dt_pay = new DataTable();
                dt_pay.Columns.Add("ReceiptNo", typeof(string));
                dt_pay.Columns.Add("PatientRegNo", typeof(string));
                dt_pay.Columns.Add("PatientName", typeof(string));
                dt_pay.Columns.Add("PaidAmount", typeof(string));
                dt_pay.Columns.Add("PaymentMode", typeof(string));
                dt_pay.Columns.Add("Date", typeof(string));
                dt_pay.Columns.Add("Workdone", typeof(string));

                string ReceiptNo = "Receipt No: " + receipt_no;
                string PatientRegNo = Properties.Settings.Default.pid;
                string PatientName = Properties.Settings.Default.pname;
                // Uses the raw text as typed, for example "Rs. 250 /-".
                string PaidAmount = "Rs. " + this.txtPayment.Text + " /-";
                string PaymentMode = this.cmbPaymentMode.Text;
                // The short date format follows the current culture.
                string Date = this.dateTimePicker1.Value.ToShortDateString();
                string Workdone = this.txtWorkDone.Text;

                dt_pay.Rows.Add(ReceiptNo, PatientRegNo, PatientName, PaidAmount, PaymentMode, Date, Workdone);

                // Removes the designer's DataSet1 binding so the name is not bound twice.
                reportViewer1.LocalReport.DataSources.Clear();

                // LocalReport binds data sources by name, so "DataSet1", "DS_Hospital" and
                // "DS_Doctors" must match the report's dataset names.
                ReportDataSource reportprint = new ReportDataSource("DataSet1", dt_pay);
                reportViewer1.LocalReport.DataSources.Add(reportprint);

                ReportDataSource reportHosp = new ReportDataSource("DS_Hospital", dt_hosp);
                reportViewer1.LocalReport.DataSources.Add(reportHosp);

                ReportDataSource reportdoc = new ReportDataSource("DS_Doctors", dt_doc);
                reportViewer1.LocalReport.DataSources.Add(reportdoc);

                reportViewer1.RefreshReport();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            updateVisit(1);
        }

        private void btnUpdatePrint_Click(object sender, EventArgs e)
        {
            updateVisit(2);
        }

        /// <summary>
        /// Reads the series prefix from the Settings row BillPrintSrNoSeries and continues the
        /// counter of the visit with the highest V_Id. Example: series "OPD" with last "OPD-41"
        /// gives "OPD-42". A last number from another series gives "OPD-1".
        /// </summary>
        public string createBillseriessrno(int vid)
        {
            SqlConnection cnn = new SqlConnection(Form1.constring);
            cnn.Open();
            SqlCommand bills_cmd = new SqlCommand("Select Value from Settings where Parameter='BillPrintSrNoSeries'", cnn);
            string billSeries;
            try
            {
                // A missing Settings row makes ExecuteScalar return null, and ToString then throws
                // to the caller.
                billSeries = bills_cmd.ExecuteScalar().ToString();
            }
            finally
            {
                // Closed in finally. The Fill below reopens the same connection for its own query.
                cnn.Close();
            }

            SqlCommand max_Bill_no_cmd = new SqlCommand("Select top 1 BillSeriesSrNo from Visit order by V_Id DESC", cnn);
            SqlDataAdapter max_Bill_no_cmd_da = new SqlDataAdapter();
            max_Bill_no_cmd_da.SelectCommand = max_Bill_no_cmd;
            DataTable max_Bill_no = new DataTable();

            max_Bill_no_cmd_da.Fill(max_Bill_no);
            string max_Bill_max_no = "";
            if (max_Bill_no.Rows.Count == 0)
            {
                // On an empty Visit table, the placeholder "<vid>-0" only matches a series equal
                // to vid's text. Either way the counter starts at 1.
                max_Bill_max_no = vid + "-0";
            }
            else
            {
                // A NULL BillSeriesSrNo gives "", which matches no series and restarts at 1.
                max_Bill_max_no = max_Bill_no.Rows[0][0].ToString();
            }
            string[] words = max_Bill_max_no.Split('-');
            string billSeriesNo;
            // The counter is only continued when the last number belongs to the current series;
            // it is the text after the last dash, as the series may hold dashes of its own.
            if (max_Bill_max_no.StartsWith(billSeries + "-"))
            {
                // Text after the last dash that is not a number makes Convert.ToInt32 throw.
                billSeriesNo = billSeries + "-" + (Convert.ToInt32(words[words.Length - 1]) + 1);
            }
            else
            {
                billSeriesNo = billSeries + "-" + 1;
            }
            return billSeriesNo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. It starts with the date locked to today, panelUpdate hidden,
        /// placeholder text in the three hidden labels, and the report viewer hidden with the
        /// embedded receipt report and external images enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.DataTable_PaymentBindingSource = new BindingSource(this.components);
            this.DataSet1 = new DataSet1();
            this.lblComplaintCap = new Label();
            this.fld_txtComplaint = new Panel();
            this.txtComplaint = new TextBox();
            this.lblDateCap = new Label();
            this.dateTimePicker1 = new DateTimePicker();
            this.cbUseCurrentDate = new CheckBox();
            this.lblPaymentCap = new Label();
            this.fld_txtPayment = new Panel();
            this.txtPayment = new TextBox();
            this.lblModeCap = new Label();
            this.cmbPaymentMode = new ComboBox();
            this.lblWorkDoneCap = new Label();
            this.fld_txtWorkDone = new Panel();
            this.txtWorkDone = new TextBox();
            this.lblRemarkCap = new Label();
            this.fld_txtRemark = new Panel();
            this.txtRemark = new TextBox();
            this.lblVisitId = new Label();
            this.lblOldAmount = new Label();
            this.lblbillseriesrno = new Label();
            this.btnAddPrint = new Button();
            this.btnVisitAdd = new Button();
            this.panelAdd = new Panel();
            this.btnUpdatePrint = new Button();
            this.btnUpdate = new Button();
            this.panelUpdate = new Panel();
            this.pnlHeader = new Panel();
            this.lblFormName = new Label();
            this.btnClose = new Button();
            this.pnlHeaderLine = new Panel();
            this.pnlBody = new Panel();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((ISupportInitialize)(this.DataTable_PaymentBindingSource)).BeginInit();
            ((ISupportInitialize)(this.DataSet1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.panelAdd.SuspendLayout();
            this.panelUpdate.SuspendLayout();
            this.fld_txtComplaint.SuspendLayout();
            this.fld_txtPayment.SuspendLayout();
            this.fld_txtWorkDone.SuspendLayout();
            this.fld_txtRemark.SuspendLayout();
            this.SuspendLayout();
            this.DataTable_PaymentBindingSource.DataMember = "DataTable_Payment";
            this.DataTable_PaymentBindingSource.DataSource = this.DataSet1;
            this.DataSet1.DataSetName = "DataSet1";
            this.DataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // header
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(620, 52);
            this.pnlHeader.TabIndex = 0;
            this.lblFormName.AutoSize = true;
            this.lblFormName.Font = new System.Drawing.Font("Segoe UI", 14F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblFormName.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.lblFormName.Location = new System.Drawing.Point(24, 12);
            this.lblFormName.Name = "lblFormName";
            this.lblFormName.Text = "Add Visit";
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(185, 28, 28);
            this.btnClose.BackgroundImage = global::DentistApplication.Properties.Resources.delete1;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(52, 52);
            this.btnClose.TabIndex = 0;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.pnlHeaderLine.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.pnlHeaderLine.Dock = DockStyle.Top;
            this.pnlHeaderLine.Name = "pnlHeaderLine";
            this.pnlHeaderLine.Size = new System.Drawing.Size(620, 1);
            this.pnlHeaderLine.TabIndex = 1;
            // body
            this.pnlBody.BackColor = System.Drawing.Color.White;
            this.pnlBody.Controls.Add(this.lblDateCap);
            this.pnlBody.Controls.Add(this.lblComplaintCap);
            this.pnlBody.Controls.Add(this.fld_txtComplaint);
            this.pnlBody.Controls.Add(this.dateTimePicker1);
            this.pnlBody.Controls.Add(this.cbUseCurrentDate);
            this.pnlBody.Controls.Add(this.lblPaymentCap);
            this.pnlBody.Controls.Add(this.fld_txtPayment);
            this.pnlBody.Controls.Add(this.lblModeCap);
            this.pnlBody.Controls.Add(this.cmbPaymentMode);
            this.pnlBody.Controls.Add(this.lblWorkDoneCap);
            this.pnlBody.Controls.Add(this.fld_txtWorkDone);
            this.pnlBody.Controls.Add(this.lblRemarkCap);
            this.pnlBody.Controls.Add(this.fld_txtRemark);
            this.pnlBody.Controls.Add(this.panelAdd);
            this.pnlBody.Controls.Add(this.panelUpdate);
            this.pnlBody.Controls.Add(this.lblVisitId);
            this.pnlBody.Controls.Add(this.lblOldAmount);
            this.pnlBody.Controls.Add(this.lblbillseriesrno);
            this.pnlBody.Dock = DockStyle.Fill;
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.TabIndex = 2;
            this.lblComplaintCap.AutoSize = true;
            this.lblComplaintCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblComplaintCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblComplaintCap.Location = new System.Drawing.Point(24, 16);
            this.lblComplaintCap.Name = "lblComplaintCap";
            this.lblComplaintCap.Text = "COMPLAINT";
            this.fld_txtComplaint.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.fld_txtComplaint.Controls.Add(this.txtComplaint);
            this.fld_txtComplaint.Location = new System.Drawing.Point(24, 36);
            this.fld_txtComplaint.Name = "fld_txtComplaint";
            this.fld_txtComplaint.Padding = new System.Windows.Forms.Padding(1);
            this.fld_txtComplaint.Size = new System.Drawing.Size(572, 52);
            this.txtComplaint.BackColor = System.Drawing.Color.White;
            this.txtComplaint.BorderStyle = BorderStyle.None;
            this.txtComplaint.Dock = DockStyle.Fill;
            this.txtComplaint.Font = new System.Drawing.Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtComplaint.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtComplaint.Name = "txtComplaint";
            this.txtComplaint.TabIndex = 0;
            this.txtComplaint.Multiline = true;
            this.txtComplaint.ScrollBars = ScrollBars.Vertical;
            this.txtComplaint.ReadOnly = true;
            this.txtComplaint.Text = "Complaint";
            this.lblDateCap.AutoSize = true;
            this.lblDateCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblDateCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblDateCap.Location = new System.Drawing.Point(24, 104);
            this.lblDateCap.Name = "lblDateCap";
            this.lblDateCap.Text = "VISIT DATE";
            this.dateTimePicker1.CalendarFont = new System.Drawing.Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker1.Font = new System.Drawing.Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.dateTimePicker1.Format = DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(24, 124);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(150, 27);
            this.dateTimePicker1.TabIndex = 1;
            this.cbUseCurrentDate.AutoSize = true;
            this.cbUseCurrentDate.Checked = true;
            this.cbUseCurrentDate.CheckState = CheckState.Checked;
            this.cbUseCurrentDate.Cursor = Cursors.Hand;
            this.cbUseCurrentDate.Font = new System.Drawing.Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cbUseCurrentDate.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.cbUseCurrentDate.Location = new System.Drawing.Point(184, 127);
            this.cbUseCurrentDate.Name = "cbUseCurrentDate";
            this.cbUseCurrentDate.TabIndex = 2;
            this.cbUseCurrentDate.Text = "Use current date";
            this.cbUseCurrentDate.UseVisualStyleBackColor = true;
            this.cbUseCurrentDate.CheckedChanged += new System.EventHandler(this.cbUseCurrentDate_CheckedChanged);
            this.lblPaymentCap.AutoSize = true;
            this.lblPaymentCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblPaymentCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblPaymentCap.Location = new System.Drawing.Point(380, 104);
            this.lblPaymentCap.Name = "lblPaymentCap";
            this.lblPaymentCap.Text = "AMOUNT (₹)";
            this.fld_txtPayment.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.fld_txtPayment.Controls.Add(this.txtPayment);
            this.fld_txtPayment.Location = new System.Drawing.Point(380, 124);
            this.fld_txtPayment.Name = "fld_txtPayment";
            this.fld_txtPayment.Padding = new System.Windows.Forms.Padding(1);
            this.fld_txtPayment.Size = new System.Drawing.Size(216, 30);
            this.txtPayment.BackColor = System.Drawing.Color.White;
            this.txtPayment.BorderStyle = BorderStyle.None;
            this.txtPayment.Dock = DockStyle.Fill;
            this.txtPayment.Font = new System.Drawing.Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtPayment.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtPayment.Name = "txtPayment";
            this.txtPayment.TabIndex = 3;
            this.txtPayment.KeyPress += new KeyPressEventHandler(this.txtPayment_KeyPress);
            this.lblModeCap.AutoSize = true;
            this.lblModeCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblModeCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblModeCap.Location = new System.Drawing.Point(24, 172);
            this.lblModeCap.Name = "lblModeCap";
            this.lblModeCap.Text = "PAYMENT MODE";
            this.cmbPaymentMode.BackColor = System.Drawing.Color.White;
            this.cmbPaymentMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPaymentMode.FlatStyle = FlatStyle.Flat;
            this.cmbPaymentMode.Font = new System.Drawing.Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmbPaymentMode.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.cmbPaymentMode.FormattingEnabled = true;
            this.cmbPaymentMode.Items.AddRange(new object[] { "Cash", "Card", "UPI", "Cheque" });
            this.cmbPaymentMode.Location = new System.Drawing.Point(24, 192);
            this.cmbPaymentMode.Name = "cmbPaymentMode";
            this.cmbPaymentMode.Size = new System.Drawing.Size(220, 28);
            this.cmbPaymentMode.TabIndex = 4;
            this.lblWorkDoneCap.AutoSize = true;
            this.lblWorkDoneCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblWorkDoneCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblWorkDoneCap.Location = new System.Drawing.Point(24, 240);
            this.lblWorkDoneCap.Name = "lblWorkDoneCap";
            this.lblWorkDoneCap.Text = "WORK DONE *";
            this.fld_txtWorkDone.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.fld_txtWorkDone.Controls.Add(this.txtWorkDone);
            this.fld_txtWorkDone.Location = new System.Drawing.Point(24, 260);
            this.fld_txtWorkDone.Name = "fld_txtWorkDone";
            this.fld_txtWorkDone.Padding = new System.Windows.Forms.Padding(1);
            this.fld_txtWorkDone.Size = new System.Drawing.Size(572, 88);
            this.txtWorkDone.BackColor = System.Drawing.Color.White;
            this.txtWorkDone.BorderStyle = BorderStyle.None;
            this.txtWorkDone.Dock = DockStyle.Fill;
            this.txtWorkDone.Font = new System.Drawing.Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtWorkDone.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtWorkDone.Name = "txtWorkDone";
            this.txtWorkDone.TabIndex = 5;
            this.txtWorkDone.Multiline = true;
            this.txtWorkDone.ScrollBars = ScrollBars.Vertical;
            this.lblRemarkCap.AutoSize = true;
            this.lblRemarkCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblRemarkCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblRemarkCap.Location = new System.Drawing.Point(24, 364);
            this.lblRemarkCap.Name = "lblRemarkCap";
            this.lblRemarkCap.Text = "REMARK";
            this.fld_txtRemark.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.fld_txtRemark.Controls.Add(this.txtRemark);
            this.fld_txtRemark.Location = new System.Drawing.Point(24, 384);
            this.fld_txtRemark.Name = "fld_txtRemark";
            this.fld_txtRemark.Padding = new System.Windows.Forms.Padding(1);
            this.fld_txtRemark.Size = new System.Drawing.Size(572, 56);
            this.txtRemark.BackColor = System.Drawing.Color.White;
            this.txtRemark.BorderStyle = BorderStyle.None;
            this.txtRemark.Dock = DockStyle.Fill;
            this.txtRemark.Font = new System.Drawing.Font("Segoe UI", 10.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtRemark.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.TabIndex = 6;
            this.txtRemark.Multiline = true;
            this.txtRemark.ScrollBars = ScrollBars.Vertical;
            this.lblVisitId.AutoSize = true;
            this.lblVisitId.Location = new System.Drawing.Point(0, 0);
            this.lblVisitId.Name = "lblVisitId";
            this.lblVisitId.Text = "visitid";
            this.lblVisitId.Visible = false;
            this.lblOldAmount.AutoSize = true;
            this.lblOldAmount.Location = new System.Drawing.Point(0, 0);
            this.lblOldAmount.Name = "lblOldAmount";
            this.lblOldAmount.Text = "oldamount";
            this.lblOldAmount.Visible = false;
            this.lblbillseriesrno.AutoSize = true;
            this.lblbillseriesrno.Location = new System.Drawing.Point(0, 0);
            this.lblbillseriesrno.Name = "lblbillseriesrno";
            this.lblbillseriesrno.Text = "billseriessrno";
            this.lblbillseriesrno.Visible = false;
            this.btnAddPrint.BackColor = System.Drawing.Color.White;
            this.btnAddPrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnAddPrint.FlatAppearance.BorderSize = 1;
            this.btnAddPrint.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnAddPrint.Cursor = Cursors.Hand;
            this.btnAddPrint.FlatStyle = FlatStyle.Flat;
            this.btnAddPrint.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnAddPrint.Location = new System.Drawing.Point(260, 0);
            this.btnAddPrint.Name = "btnAddPrint";
            this.btnAddPrint.Size = new System.Drawing.Size(160, 40);
            this.btnAddPrint.TabIndex = 7;
            this.btnAddPrint.Text = "Add and Print";
            this.btnAddPrint.UseVisualStyleBackColor = false;
            this.btnAddPrint.Click += new System.EventHandler(this.btnAddPrint_Click);
            this.btnVisitAdd.BackColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnVisitAdd.FlatAppearance.BorderSize = 0;
            this.btnVisitAdd.ForeColor = System.Drawing.Color.White;
            this.btnVisitAdd.Cursor = Cursors.Hand;
            this.btnVisitAdd.FlatStyle = FlatStyle.Flat;
            this.btnVisitAdd.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnVisitAdd.Location = new System.Drawing.Point(432, 0);
            this.btnVisitAdd.Name = "btnVisitAdd";
            this.btnVisitAdd.Size = new System.Drawing.Size(140, 40);
            this.btnVisitAdd.TabIndex = 8;
            this.btnVisitAdd.Text = "Add Visit";
            this.btnVisitAdd.UseVisualStyleBackColor = false;
            this.btnVisitAdd.Click += new System.EventHandler(this.btnVisitAdd_Click);
            this.panelAdd.Controls.Add(this.btnAddPrint);
            this.panelAdd.Controls.Add(this.btnVisitAdd);
            this.panelAdd.Location = new System.Drawing.Point(24, 456);
            this.panelAdd.Name = "panelAdd";
            this.panelAdd.Size = new System.Drawing.Size(572, 40);
            this.panelAdd.TabIndex = 9;
            this.btnUpdatePrint.BackColor = System.Drawing.Color.White;
            this.btnUpdatePrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnUpdatePrint.FlatAppearance.BorderSize = 1;
            this.btnUpdatePrint.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnUpdatePrint.Cursor = Cursors.Hand;
            this.btnUpdatePrint.FlatStyle = FlatStyle.Flat;
            this.btnUpdatePrint.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnUpdatePrint.Location = new System.Drawing.Point(260, 0);
            this.btnUpdatePrint.Name = "btnUpdatePrint";
            this.btnUpdatePrint.Size = new System.Drawing.Size(160, 40);
            this.btnUpdatePrint.TabIndex = 7;
            this.btnUpdatePrint.Text = "Update and Print";
            this.btnUpdatePrint.UseVisualStyleBackColor = false;
            this.btnUpdatePrint.Click += new System.EventHandler(this.btnUpdatePrint_Click);
            this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnUpdate.FlatAppearance.BorderSize = 0;
            this.btnUpdate.ForeColor = System.Drawing.Color.White;
            this.btnUpdate.Cursor = Cursors.Hand;
            this.btnUpdate.FlatStyle = FlatStyle.Flat;
            this.btnUpdate.Font = new System.Drawing.Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.btnUpdate.Location = new System.Drawing.Point(432, 0);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(140, 40);
            this.btnUpdate.TabIndex = 8;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.panelUpdate.Controls.Add(this.btnUpdatePrint);
            this.panelUpdate.Controls.Add(this.btnUpdate);
            this.panelUpdate.Location = new System.Drawing.Point(24, 456);
            this.panelUpdate.Name = "panelUpdate";
            this.panelUpdate.Size = new System.Drawing.Size(572, 40);
            this.panelUpdate.TabIndex = 9;
            this.panelUpdate.Visible = false;
            // report viewer (hidden, used for printing)
            this.reportViewer1.DocumentMapWidth = 40;
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.DataTable_PaymentBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "DentistApplication.PrintTemplates.Report_Print_PaymentReceipt.rdlc";
            this.reportViewer1.Dock = DockStyle.Fill;
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.TabIndex = 255;
            this.reportViewer1.Visible = false;
            // form
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(620, 573);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlHeaderLine);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Complaint_Visits_Add_Edit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Visit";
            this.FormClosing += new FormClosingEventHandler(this.addVisit_FormClosing);
            this.Load += new EventHandler(this.addVisit_Load);
            ((ISupportInitialize)(this.DataTable_PaymentBindingSource)).EndInit();
            ((ISupportInitialize)(this.DataSet1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.panelAdd.ResumeLayout(false);
            this.panelUpdate.ResumeLayout(false);
            this.fld_txtComplaint.ResumeLayout(false);
            this.fld_txtPayment.ResumeLayout(false);
            this.fld_txtWorkDone.ResumeLayout(false);
            this.fld_txtRemark.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
