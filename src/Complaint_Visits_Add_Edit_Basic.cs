/*
 * A borderless form for adding or editing a single patient visit row in the Visit table, with an
 * option to render a payment receipt. Load reads the hidden lblVisitId text to choose add or
 * update mode, and shows the matching pair of buttons. Each button calls addVisit or updateVisit
 * with 1 (save and clear) or 2 (save and print). Adding first asks createBillseriessrno for the
 * next bill number, then inserts inside a transaction. print then reads the still-filled inputs
 * and the saved settings to feed three data sources to the embedded receipt report.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace DentistApplication
{
	// Shared add/edit visit form: saves the visit and optionally prints a payment receipt.
	public class Complaint_Visits_Add_Edit_Basic : Form
	{
		// ----------------- designer fields -----------------
		private Label lblDateCap;
		/// <summary>
		/// Public so the caller can preload the visit date in edit mode; the checkbox handler
		/// overwrites it with the current time whenever the box becomes checked.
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

		// hidden inputs the caller sets to drive edit/add mode
		public Label lblVisitId;
		public Label lblOldAmount;
		/// <summary>
		/// updateVisit with print passes this label's text as the receipt number, so a caller
		/// opening the form in edit mode must set it to the stored bill number.
		/// </summary>
		public Label lblbillseriesrno;

		private Button btnAddPrint;
		private Button btnVisitAdd;
		private Panel panelAdd;
		private Button btnUpdatePrint;
		private Button btnUpdate;
		private Panel panelUpdate;

		// ----------------- header design -----------------
		private Panel pnlHeader;
		private Label lblFormName;
		private Button btnClose;
		private Panel pnlHeaderLine;

		// ----------------- body -----------------
		private Panel pnlBody;

		// ----------------- receipt rendering -----------------
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		/// <summary>
		/// The designer binds this to the report's "DataSet1" source, but print clears all report
		/// data sources before adding its own tables, so it only matters before the first print.
		/// </summary>
		private BindingSource DataTable_PaymentBindingSource;
		private DataSet1 DataSet1;
		private System.ComponentModel.IContainer components;

		// ==================================================================
		// Constructor / close
		// ==================================================================
		public Complaint_Visits_Add_Edit_Basic()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The loop runs from the last index down and hides every open form named "GrayEffectForm".
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
			for (int i = (Application.OpenForms.Count - 1); i >= 0; i--)
			{
				if (Application.OpenForms[i].Name == "GrayEffectForm")
				{
					Application.OpenForms[i].Hide();
				}
			}
		}

		/// <summary>
		/// The argument 1 saves and then clears the entry fields; btnAddPrint passes 2 to save and
		/// then print instead.
		/// </summary>
		private void btnVisitAdd_Click(object sender, EventArgs e)
		{
			this.addVisit(1);
		}

		/// <summary>
		/// The filter lets through control keys such as backspace, digits and one '.'; a second '.'
		/// is rejected once the text already holds one. Pasted text does not pass through KeyPress,
		/// and addVisit and updateVisit parse the amount again with TryAmount.
		/// </summary>
		private void txtPayment_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
			{
				e.Handled = true;
			}
			if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
			{
				e.Handled = true;
			}
		}

		private void addVisit_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Unchecking only enables the picker and keeps its current value. The designer starts with
		/// the box checked and the picker disabled, so the default date is the value the picker
		/// held when it was created.
		/// </summary>
		private void cbUseCurrentDate_CheckedChanged(object sender, EventArgs e)
		{
			if (this.cbUseCurrentDate.Checked)
			{
				this.dateTimePicker1.Value = DateTime.Now;
				this.dateTimePicker1.Enabled = false;
				return;
			}
			this.dateTimePicker1.Enabled = true;
		}

		/// <summary>
		/// "visitid" is the designer text of the hidden label and marks add mode; any other text
		/// means edit mode. In edit mode the payment mode is not reset, so the caller's selection
		/// stays. In add mode index 0 selects "Cash".
		/// </summary>
		private void addVisit_Load(object sender, EventArgs e)
		{
			if (this.lblVisitId.Text != "visitid")
			{
				this.lblFormName.Text = "Update Visit";
				this.panelUpdate.Visible = true;
				this.panelAdd.Visible = false;
				return;
			}
			this.lblFormName.Text = "Add Visit";
			this.cmbPaymentMode.SelectedIndex = 0;
		}

		private void btnAddPrint_Click(object sender, EventArgs e)
		{
			this.addVisit(2);
		}

		// ==================================================================
		// Data logic
		// ==================================================================
		public void addVisit(int whattodo)
		{
			// Whitespace-only input counts as empty, and nothing is written.
			if (this.txtWorkDone.Text.Trim() == "" || this.txtPayment.Text.Trim() == "")
			{
				AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
				return;
			}
			double amountValue;
			if (!TryAmount(this.txtPayment.Text, out amountValue))
			{
				AutoClosingMessageBox.Show("Enter Proper Amount", "Application", 2000);
				return;
			}
			using (SqlConnection sqlConnection = new SqlConnection(Form1.constring))
			{
				try
				{
					sqlConnection.Open();
					// The patient id comes from the pid setting as text; a non-numeric value
					// throws here and the outer catch shows the message.
					int pid = Convert.ToInt32(Properties.Settings.Default.pid);
					int id = 0;
					// The new V_Id is the current maximum plus one, so an empty table gives 0 + 1
					// = 1. This is read before the transaction starts.
					SqlCommand cmd = new SqlCommand("select isnull(max(V_Id),0) from Visit", sqlConnection);
					id = Convert.ToInt32(cmd.ExecuteScalar()) + 1;
					// createBillseriessrno opens its own connections, and the bill number is fixed
					// before the insert runs.
					string billseriesSrNo = createBillseriessrno(id);
					SqlTransaction dbTrans = sqlConnection.BeginTransaction();
					try
					{
						// C_id is always written as 0. PaymentMode is stored as the combo index (0
						// = Cash … 3 = Cheque), and the date is stored as a "yyyy-MM-dd" string.
						SqlCommand sqlCommand = new SqlCommand("insert into Visit (V_Id,V_date,WorkDone,Payment,P_id,C_id,PaymentMode,Remark,BillSeriesSrNo) Values(@V_Id,@V_date,@WorkDone,@Payment,@P_id,0,@PaymentMode,@Remark,@Bill)", sqlConnection, dbTrans);
						sqlCommand.Parameters.AddWithValue("@V_Id", id);
						sqlCommand.Parameters.AddWithValue("@V_date", this.dateTimePicker1.Value.ToString("yyyy-MM-dd"));
						sqlCommand.Parameters.AddWithValue("@WorkDone", this.txtWorkDone.Text);
						sqlCommand.Parameters.AddWithValue("@Payment", amountValue);
						sqlCommand.Parameters.AddWithValue("@P_id", pid);
						sqlCommand.Parameters.AddWithValue("@PaymentMode", this.cmbPaymentMode.SelectedIndex);
						sqlCommand.Parameters.AddWithValue("@Remark", this.txtRemark.Text);
						sqlCommand.Parameters.AddWithValue("@Bill", billseriesSrNo);
						sqlCommand.ExecuteNonQuery();
						dbTrans.Commit();
					}
					catch
					{
						// The insert is rolled back and the exception is rethrown to the outer
						// catch. The outer catch shows its message, so no success message or print
						// follows.
						dbTrans.Rollback();
						throw;
					}
					AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
					// Only the in-memory setting is changed; Settings.Save is not called here.
					Properties.Settings.Default.isAddComplaintVisit = true;
					// print reads the text boxes, so the fields are cleared only on the non-print
					// path. Remark, mode and date are never cleared.
					if (whattodo == 2)
					{
						this.print(billseriesSrNo);
					}
					else
					{
						this.txtWorkDone.Text = "";
						this.txtPayment.Text = "";
					}
				}
				catch (Exception ex)
				{
					AutoClosingMessageBox.Show(ex.Message, "Error", 5000);
				}
			}
		}

		// Invariant-culture amount parser; rejects negative and unparsable amounts.
		private static bool TryAmount(string s, out double v)
		{
			// NumberStyles.Any accepts thousands separators, currency symbols, exponents and
			// parentheses under invariant rules. For example, "1,250.50" gives 1250.5, while "(5)"
			// parses as -5 and is rejected by the v >= 0 check.
			return double.TryParse(s, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out v) && v >= 0.0;
		}

		/// <summary>
		/// Uses the same checks as addVisit, but rewrites only date, work, amount, mode and remark
		/// of the row whose V_Id is in lblVisitId. The bill number and patient id are left as
		/// stored.
		/// </summary>
		public void updateVisit(int whattodo)
		{
			if (this.txtWorkDone.Text.Trim() == "" || this.txtPayment.Text.Trim() == "")
			{
				AutoClosingMessageBox.Show("Please Enter Details", "Application", 2000);
				return;
			}
			double newAmount;
			if (!TryAmount(this.txtPayment.Text, out newAmount))
			{
				AutoClosingMessageBox.Show("Enter Proper Amount", "Application", 2000);
				return;
			}
			using (SqlConnection sqlConnection = new SqlConnection(Form1.constring))
			{
				try
				{
					sqlConnection.Open();
					SqlTransaction dbTrans = sqlConnection.BeginTransaction();
					try
					{
						SqlCommand sqlCommand = new SqlCommand("update Visit set V_date=@V_date,WorkDone=@WorkDone,Payment=@Payment,PaymentMode=@PaymentMode,Remark=@Remark where V_Id=@V_Id", sqlConnection, dbTrans);
						sqlCommand.Parameters.AddWithValue("@V_date", this.dateTimePicker1.Value.ToString("yyyy-MM-dd"));
						sqlCommand.Parameters.AddWithValue("@WorkDone", this.txtWorkDone.Text);
						sqlCommand.Parameters.AddWithValue("@Payment", newAmount);
						sqlCommand.Parameters.AddWithValue("@PaymentMode", this.cmbPaymentMode.SelectedIndex);
						sqlCommand.Parameters.AddWithValue("@Remark", this.txtRemark.Text);
						// A non-numeric lblVisitId throws inside the transaction block, which
						// rolls back and reports the message.
						sqlCommand.Parameters.AddWithValue("@V_Id", Convert.ToInt32(this.lblVisitId.Text));
						sqlCommand.ExecuteNonQuery();
						dbTrans.Commit();
					}
					catch
					{
						dbTrans.Rollback();
						throw;
					}
					AutoClosingMessageBox.Show("Saved Successfully", "Application", 1000);
					Properties.Settings.Default.isAddComplaintVisit = true;
					if (whattodo == 2)
					{
						// Reprints under the existing bill number instead of generating a new one.
						this.print(this.lblbillseriesrno.Text);
					}
					else
					{
						this.txtWorkDone.Text = "";
						this.txtPayment.Text = "";
					}
				}
				catch (Exception ex)
				{
					AutoClosingMessageBox.Show(ex.Message, "Error", 5000);
				}
			}
		}

		// Renders the payment receipt with hospital and doctor details.
		public void print(string receipt_no)
		{
			try
			{
				this.reportViewer1.Visible = true;
				// The connection is never opened here; each SqlDataAdapter.Fill opens and closes
				// it itself.
				SqlConnection sqlConnection = new SqlConnection(Form1.constring);
				SqlCommand cmd_hosp = new SqlCommand("select * from HospitalDetails", sqlConnection);
				SqlDataAdapter adp_hosp = new SqlDataAdapter();
				adp_hosp.SelectCommand = cmd_hosp;
				DataTable dt_hosp = new DataTable();
				adp_hosp.Fill(dt_hosp);
				for (int i = 0; i < dt_hosp.Rows.Count; i++)
				{
					dt_hosp.Rows[i][4] = "file:///" + Application.StartupPath + "\\HospitalLogo\\" + dt_hosp.Rows[i][4];
				}
				SqlCommand doc_query_cmd = new SqlCommand("select * from Doctors where DoctorId=@DoctorId", sqlConnection);
				doc_query_cmd.Parameters.AddWithValue("@DoctorId", Properties.Settings.Default.selectedDoctorId);
				SqlDataAdapter doc_query_cmd_adp = new SqlDataAdapter();
				doc_query_cmd_adp.SelectCommand = doc_query_cmd;
				DataTable dt_doc = new DataTable();
				doc_query_cmd_adp.Fill(dt_doc);
				// Every column is a string, and the amount is the raw textbox text, so "500"
				// prints as "Rs. 500 /-".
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
				string PaidAmount = "Rs. " + this.txtPayment.Text + " /-";
				string PaymentMode = this.cmbPaymentMode.Text;
				string Date = this.dateTimePicker1.Value.ToShortDateString();
				string Workdone = this.txtWorkDone.Text;
				dt_pay.Rows.Add(ReceiptNo, PatientRegNo, PatientName, PaidAmount, PaymentMode, Date, Workdone);
				// The names "DataSet1", "DS_Hospital" and "DS_Doctors" must match the dataset
				// names in the embedded rdlc.
				this.reportViewer1.LocalReport.DataSources.Clear();
				ReportDataSource reportprint = new ReportDataSource("DataSet1", dt_pay);
				this.reportViewer1.LocalReport.DataSources.Add(reportprint);
				ReportDataSource reportHosp = new ReportDataSource("DS_Hospital", dt_hosp);
				this.reportViewer1.LocalReport.DataSources.Add(reportHosp);
				ReportDataSource reportdoc = new ReportDataSource("DS_Doctors", dt_doc);
				this.reportViewer1.LocalReport.DataSources.Add(reportdoc);
				// The viewer is docked to fill the form and made visible, so it covers the entry
				// fields after printing.
				this.reportViewer1.RefreshReport();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{
			this.updateVisit(1);
		}

		private void btnUpdatePrint_Click(object sender, EventArgs e)
		{
			this.updateVisit(2);
		}

		// Bill series number = "<series>-<seq>", where <series> comes from the
		// BillPrintSrNoSeries setting; the sequence continues from the last visit's
		// number when it belongs to the same series, otherwise it restarts at 1.
		public string createBillseriessrno(int vid)
		{
			SqlConnection sqlConnection = new SqlConnection(Form1.constring);
			sqlConnection.Open();
			SqlCommand cmd = new SqlCommand("Select Value from Settings where Parameter='BillPrintSrNoSeries'", sqlConnection);
			// ExecuteScalar returns null when the setting row is absent, so ToString throws here
			// and addVisit reports the message without saving; the connection is closed either way.
			string billSeries;
			try
			{
				billSeries = cmd.ExecuteScalar().ToString();
			}
			finally
			{
				sqlConnection.Close();
			}
			// The connection is closed; SqlDataAdapter.Fill opens and closes a closed connection
			// itself.
			SqlCommand max_Bill_no_cmd = new SqlCommand("Select top 1 BillSeriesSrNo from Visit order by V_Id DESC", sqlConnection);
			SqlDataAdapter sda = new SqlDataAdapter();
			sda.SelectCommand = max_Bill_no_cmd;
			DataTable max_Bill_no = new DataTable();
			sda.Fill(max_Bill_no);
			string lastbillseries = "";
			if (max_Bill_no.Rows.Count == 0)
			{
				// With no visits, a fake last number is made from vid. For example, series "A" and
				// vid 1 give "1-0", which does not start with "A-", so the result is "A-1".
				lastbillseries = vid + "-0";
			}
			else
			{
				lastbillseries = max_Bill_no.Rows[0][0].ToString();
			}
			string[] words = lastbillseries.Split('-');
			string result;
			// StartsWith: a last number "XA-7" belongs to series "XA", not "A".
			if (lastbillseries.StartsWith(billSeries + "-"))
			{
				// The sequence is the text after the last '-', as the series may contain '-'.
				// Example: series "A" and last "A-41" give "A-42".
				result = billSeries + "-" + (Convert.ToInt32(words[words.Length - 1]) + 1);
			}
			else
			{
				// The sequence restarts whenever the last stored number belongs to another series,
				// including after the series setting is changed.
				result = billSeries + "-" + 1;
			}
			return result;
		}

		// ==================================================================
		// Designer code
		// ==================================================================
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panelAdd and panelUpdate share the same location, and only one is visible at a time. The
		/// hidden driver labels sit at the origin with their sentinel texts. The report viewer
		/// loads the receipt rdlc from an embedded resource and starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
			this.DataTable_PaymentBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.DataSet1 = new DataSet1();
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
			((System.ComponentModel.ISupportInitialize)this.DataTable_PaymentBindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.DataSet1).BeginInit();
			this.pnlHeader.SuspendLayout();
			this.pnlBody.SuspendLayout();
			this.panelAdd.SuspendLayout();
			this.panelUpdate.SuspendLayout();
			this.fld_txtPayment.SuspendLayout();
			this.fld_txtWorkDone.SuspendLayout();
			this.fld_txtRemark.SuspendLayout();
			base.SuspendLayout();
			this.DataTable_PaymentBindingSource.DataMember = "DataTable_Payment";
			this.DataTable_PaymentBindingSource.DataSource = this.DataSet1;
			this.DataSet1.DataSetName = "DataSet1";
			this.DataSet1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

			// ---------------- header ----------------
			this.pnlHeader.BackColor = System.Drawing.Color.White;
			this.pnlHeader.Controls.Add(this.lblFormName);
			this.pnlHeader.Controls.Add(this.btnClose);
			this.pnlHeader.Dock = DockStyle.Top;
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new Size(620, 52);
			this.pnlHeader.TabIndex = 0;

			this.lblFormName.AutoSize = true;
			this.lblFormName.Font = new Font("Segoe UI", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblFormName.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
			this.lblFormName.Location = new Point(24, 12);
			this.lblFormName.Name = "lblFormName";
			this.lblFormName.Text = "Add Visit";

			this.btnClose.BackColor = System.Drawing.Color.FromArgb(185, 28, 28);
			this.btnClose.BackgroundImage = global::DentistApplication.Properties.Resources.delete1;
			this.btnClose.BackgroundImageLayout = ImageLayout.Center;
			this.btnClose.Cursor = Cursors.Hand;
			this.btnClose.Dock = DockStyle.Right;
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.FlatStyle = FlatStyle.Flat;
			this.btnClose.Font = new Font("Segoe UI", 11f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnClose.ForeColor = System.Drawing.Color.White;
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(52, 52);
			this.btnClose.TabIndex = 0;
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);

			this.pnlHeaderLine.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
			this.pnlHeaderLine.Dock = DockStyle.Top;
			this.pnlHeaderLine.Name = "pnlHeaderLine";
			this.pnlHeaderLine.Size = new Size(620, 1);
			this.pnlHeaderLine.TabIndex = 1;

			// ---------------- body ----------------
			this.pnlBody.BackColor = System.Drawing.Color.White;
			this.pnlBody.Controls.Add(this.lblDateCap);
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

			// row 1 : visit date + amount
			this.lblDateCap.AutoSize = true;
			this.lblDateCap.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblDateCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
			this.lblDateCap.Location = new Point(24, 16);
			this.lblDateCap.Name = "lblDateCap";
			this.lblDateCap.Text = "VISIT DATE";

			this.dateTimePicker1.CalendarFont = new Font("Segoe UI", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dateTimePicker1.Enabled = false;
			this.dateTimePicker1.Font = new Font("Segoe UI", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dateTimePicker1.Format = DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new Point(24, 36);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new Size(150, 27);
			this.dateTimePicker1.TabIndex = 1;

			this.cbUseCurrentDate.AutoSize = true;
			this.cbUseCurrentDate.Checked = true;
			this.cbUseCurrentDate.CheckState = CheckState.Checked;
			this.cbUseCurrentDate.Cursor = Cursors.Hand;
			this.cbUseCurrentDate.Font = new Font("Segoe UI", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cbUseCurrentDate.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
			this.cbUseCurrentDate.Location = new Point(184, 39);
			this.cbUseCurrentDate.Name = "cbUseCurrentDate";
			this.cbUseCurrentDate.TabIndex = 2;
			this.cbUseCurrentDate.Text = "Use current date";
			this.cbUseCurrentDate.UseVisualStyleBackColor = true;
			this.cbUseCurrentDate.CheckedChanged += new EventHandler(this.cbUseCurrentDate_CheckedChanged);

			this.lblPaymentCap.AutoSize = true;
			this.lblPaymentCap.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblPaymentCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
			this.lblPaymentCap.Location = new Point(380, 16);
			this.lblPaymentCap.Name = "lblPaymentCap";
			this.lblPaymentCap.Text = "AMOUNT (₹)";

			this.fld_txtPayment.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
			this.fld_txtPayment.Controls.Add(this.txtPayment);
			this.fld_txtPayment.Location = new Point(380, 36);
			this.fld_txtPayment.Name = "fld_txtPayment";
			this.fld_txtPayment.Padding = new Padding(1);
			this.fld_txtPayment.Size = new Size(216, 30);

			this.txtPayment.BackColor = System.Drawing.Color.White;
			this.txtPayment.BorderStyle = BorderStyle.None;
			this.txtPayment.Dock = DockStyle.Fill;
			this.txtPayment.Font = new Font("Segoe UI", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtPayment.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
			this.txtPayment.Name = "txtPayment";
			this.txtPayment.TabIndex = 3;
			this.txtPayment.KeyPress += new KeyPressEventHandler(this.txtPayment_KeyPress);

			// row 2 : payment mode + work done
			this.lblModeCap.AutoSize = true;
			this.lblModeCap.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblModeCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
			this.lblModeCap.Location = new Point(24, 84);
			this.lblModeCap.Name = "lblModeCap";
			this.lblModeCap.Text = "PAYMENT MODE";

			this.cmbPaymentMode.BackColor = System.Drawing.Color.White;
			this.cmbPaymentMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbPaymentMode.FlatStyle = FlatStyle.Flat;
			this.cmbPaymentMode.Font = new Font("Segoe UI", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmbPaymentMode.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
			this.cmbPaymentMode.FormattingEnabled = true;
			this.cmbPaymentMode.Items.AddRange(new object[]
			{
				"Cash",
				"Card",
				"UPI",
				"Cheque"
			});
			this.cmbPaymentMode.Location = new Point(24, 104);
			this.cmbPaymentMode.Name = "cmbPaymentMode";
			this.cmbPaymentMode.Size = new Size(220, 28);
			this.cmbPaymentMode.TabIndex = 4;

			this.lblWorkDoneCap.AutoSize = true;
			this.lblWorkDoneCap.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblWorkDoneCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
			this.lblWorkDoneCap.Location = new Point(24, 152);
			this.lblWorkDoneCap.Name = "lblWorkDoneCap";
			this.lblWorkDoneCap.Text = "WORK DONE *";

			this.fld_txtWorkDone.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
			this.fld_txtWorkDone.Controls.Add(this.txtWorkDone);
			this.fld_txtWorkDone.Location = new Point(24, 172);
			this.fld_txtWorkDone.Name = "fld_txtWorkDone";
			this.fld_txtWorkDone.Padding = new Padding(1);
			this.fld_txtWorkDone.Size = new Size(572, 88);

			this.txtWorkDone.BackColor = System.Drawing.Color.White;
			this.txtWorkDone.BorderStyle = BorderStyle.None;
			this.txtWorkDone.Dock = DockStyle.Fill;
			this.txtWorkDone.Font = new Font("Segoe UI", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtWorkDone.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
			this.txtWorkDone.Name = "txtWorkDone";
			this.txtWorkDone.TabIndex = 5;
			this.txtWorkDone.Multiline = true;
			this.txtWorkDone.ScrollBars = ScrollBars.Vertical;

			this.lblRemarkCap.AutoSize = true;
			this.lblRemarkCap.Font = new Font("Segoe UI", 8.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblRemarkCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
			this.lblRemarkCap.Location = new Point(24, 276);
			this.lblRemarkCap.Name = "lblRemarkCap";
			this.lblRemarkCap.Text = "REMARK";

			this.fld_txtRemark.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
			this.fld_txtRemark.Controls.Add(this.txtRemark);
			this.fld_txtRemark.Location = new Point(24, 296);
			this.fld_txtRemark.Name = "fld_txtRemark";
			this.fld_txtRemark.Padding = new Padding(1);
			this.fld_txtRemark.Size = new Size(572, 56);

			this.txtRemark.BackColor = System.Drawing.Color.White;
			this.txtRemark.BorderStyle = BorderStyle.None;
			this.txtRemark.Dock = DockStyle.Fill;
			this.txtRemark.Font = new Font("Segoe UI", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtRemark.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.TabIndex = 6;
			this.txtRemark.Multiline = true;
			this.txtRemark.ScrollBars = ScrollBars.Vertical;

			// hidden driver controls (visit id / previous amount / bill series)
			this.lblVisitId.AutoSize = true;
			this.lblVisitId.Location = new Point(0, 0);
			this.lblVisitId.Name = "lblVisitId";
			this.lblVisitId.Text = "visitid";
			this.lblVisitId.Visible = false;

			this.lblOldAmount.AutoSize = true;
			this.lblOldAmount.Location = new Point(0, 0);
			this.lblOldAmount.Name = "lblOldAmount";
			this.lblOldAmount.Text = "oldamount";
			this.lblOldAmount.Visible = false;

			this.lblbillseriesrno.AutoSize = true;
			this.lblbillseriesrno.Location = new Point(0, 0);
			this.lblbillseriesrno.Name = "lblbillseriesrno";
			this.lblbillseriesrno.Text = "billseriessrno";
			this.lblbillseriesrno.Visible = false;

			// ---------------- action buttons (Add / Edit mode panels) ----------------
			this.btnAddPrint.BackColor = System.Drawing.Color.White;
			this.btnAddPrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(15, 118, 110);
			this.btnAddPrint.FlatAppearance.BorderSize = 1;
			this.btnAddPrint.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
			this.btnAddPrint.Cursor = Cursors.Hand;
			this.btnAddPrint.FlatStyle = FlatStyle.Flat;
			this.btnAddPrint.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnAddPrint.Location = new Point(260, 0);
			this.btnAddPrint.Name = "btnAddPrint";
			this.btnAddPrint.Size = new Size(160, 40);
			this.btnAddPrint.TabIndex = 7;
			this.btnAddPrint.Text = "Add and Print";
			this.btnAddPrint.UseVisualStyleBackColor = false;
			this.btnAddPrint.Click += new EventHandler(this.btnAddPrint_Click);

			this.btnVisitAdd.BackColor = System.Drawing.Color.FromArgb(15, 118, 110);
			this.btnVisitAdd.FlatAppearance.BorderSize = 0;
			this.btnVisitAdd.ForeColor = System.Drawing.Color.White;
			this.btnVisitAdd.Cursor = Cursors.Hand;
			this.btnVisitAdd.FlatStyle = FlatStyle.Flat;
			this.btnVisitAdd.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnVisitAdd.Location = new Point(432, 0);
			this.btnVisitAdd.Name = "btnVisitAdd";
			this.btnVisitAdd.Size = new Size(140, 40);
			this.btnVisitAdd.TabIndex = 8;
			this.btnVisitAdd.Text = "Add Visit";
			this.btnVisitAdd.UseVisualStyleBackColor = false;
			this.btnVisitAdd.Click += new EventHandler(this.btnVisitAdd_Click);

			this.panelAdd.Controls.Add(this.btnAddPrint);
			this.panelAdd.Controls.Add(this.btnVisitAdd);
			this.panelAdd.Location = new Point(24, 368);
			this.panelAdd.Name = "panelAdd";
			this.panelAdd.Size = new Size(572, 40);
			this.panelAdd.TabIndex = 9;

			this.btnUpdatePrint.BackColor = System.Drawing.Color.White;
			this.btnUpdatePrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(15, 118, 110);
			this.btnUpdatePrint.FlatAppearance.BorderSize = 1;
			this.btnUpdatePrint.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
			this.btnUpdatePrint.Cursor = Cursors.Hand;
			this.btnUpdatePrint.FlatStyle = FlatStyle.Flat;
			this.btnUpdatePrint.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnUpdatePrint.Location = new Point(260, 0);
			this.btnUpdatePrint.Name = "btnUpdatePrint";
			this.btnUpdatePrint.Size = new Size(160, 40);
			this.btnUpdatePrint.TabIndex = 7;
			this.btnUpdatePrint.Text = "Update and Print";
			this.btnUpdatePrint.UseVisualStyleBackColor = false;
			this.btnUpdatePrint.Click += new EventHandler(this.btnUpdatePrint_Click);

			this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(15, 118, 110);
			this.btnUpdate.FlatAppearance.BorderSize = 0;
			this.btnUpdate.ForeColor = System.Drawing.Color.White;
			this.btnUpdate.Cursor = Cursors.Hand;
			this.btnUpdate.FlatStyle = FlatStyle.Flat;
			this.btnUpdate.Font = new Font("Segoe UI", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btnUpdate.Location = new Point(432, 0);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new Size(140, 40);
			this.btnUpdate.TabIndex = 8;
			this.btnUpdate.Text = "Update";
			this.btnUpdate.UseVisualStyleBackColor = false;
			this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);

			this.panelUpdate.Controls.Add(this.btnUpdatePrint);
			this.panelUpdate.Controls.Add(this.btnUpdate);
			this.panelUpdate.Location = new Point(24, 368);
			this.panelUpdate.Name = "panelUpdate";
			this.panelUpdate.Size = new Size(572, 40);
			this.panelUpdate.TabIndex = 9;
			this.panelUpdate.Visible = false;

			// ---------------- receipt preview (hidden, renders into rdlc) ----------------
			this.reportViewer1.DocumentMapWidth = 40;
			reportDataSource.Name = "DataSet1";
			reportDataSource.Value = this.DataTable_PaymentBindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource);
			this.reportViewer1.LocalReport.EnableExternalImages = true;
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "DentistApplication.PrintTemplates.Report_Print_PaymentReceipt.rdlc";
			this.reportViewer1.Dock = DockStyle.Fill;
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.TabIndex = 255;
			this.reportViewer1.Visible = false;

			// ---------------- form shell ----------------
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new Size(620, 485);
			this.Controls.Add(this.reportViewer1);
			this.Controls.Add(this.pnlBody);
			this.Controls.Add(this.pnlHeaderLine);
			this.Controls.Add(this.pnlHeader);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "Complaint_Visits_Add_Edit_Basic";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Visit";
			this.FormClosing += new FormClosingEventHandler(this.addVisit_FormClosing);
			this.Load += new EventHandler(this.addVisit_Load);

			((System.ComponentModel.ISupportInitialize)this.DataTable_PaymentBindingSource).EndInit();
			((System.ComponentModel.ISupportInitialize)this.DataSet1).EndInit();
			this.pnlHeader.ResumeLayout(false);
			this.pnlBody.ResumeLayout(false);
			this.panelAdd.ResumeLayout(false);
			this.panelUpdate.ResumeLayout(false);
			this.fld_txtPayment.ResumeLayout(false);
			this.fld_txtWorkDone.ResumeLayout(false);
			this.fld_txtRemark.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
