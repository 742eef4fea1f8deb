/*
 * Checks receipt printing. Saving a visit with Add & Print must render the payment receipt in the
 * visit form's report viewer, PrintForm must write a report to a PDF file when it is given a path,
 * and an unknown report name must show an error in the viewer. The first test inserts its rows
 * directly and points the pid, cid and selectedDoctorId settings at them, because the visit form
 * reads its patient, complaint and doctor from those settings.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace DentistApplication.Tests
{
    public class PrintingTests
    {
        [Fact]
        public void AddAndPrintShowsTheReceipt()
        {
            TestDb.Fresh();
            // The ids must agree: complaint 3 belongs to patient 7 and doctor 2, and the settings
            // below name the same ids.
            TestDb.Exec("INSERT INTO Patient (P_id, P_name, P_contactMob) VALUES (7, N'Asha Rao', N'98450')");
            TestDb.Exec("INSERT INTO Complaint (C_id, C_date, ChiefComplaint, TotalFees, P_id, OutstandingAmt, DoctorId) VALUES (3, '2026-12-01', N'Pain', 1000, 7, 1000, 2)");
            TestDb.Exec("INSERT INTO Doctors (DoctorId, DoctorName, Qualification, ContactNo) VALUES (2, N'Dr. Mehta', N'BDS', N'12345')");
            TestDb.Exec("INSERT INTO HospitalDetails (HospitalId, HospitalName, Address, ContactNo, Logo) VALUES (1, N'Smile Clinic', N'MG Road', N'555', N'logo.png')");
            Properties.Settings.Default.pid = "7";
            Properties.Settings.Default.pname = "Asha Rao";
            Properties.Settings.Default.cid = "3";
            Properties.Settings.Default.complaint = "Pain";
            Properties.Settings.Default.selectedDoctorId = "2";

            using (Complaint_Visits_Add_Edit form = new Complaint_Visits_Add_Edit())
            using (new ModalWatcher())
            {
                form.Show();
                form.txtWorkDone.Text = "Scaling";
                form.txtPayment.Text = "400";
                // Payment mode index 1 is expected to show as "Card" on the receipt.
                form.cmbPaymentMode.SelectedIndex = 1;
                Ui.Click(form, "btnAddPrint");
                // The viewer's Text holds the rendered report. "A-1" is the default receipt series
                // A followed by the first receipt number, since no payment has been saved before.
                string receipt = Ui.Find<ReportViewer>(form, "reportViewer1").Text;
                foreach (string line in new[] { "Receipt No: A-1", "Asha Rao", "Rs. 400 /-", "Card", "Scaling", "Smile Clinic", "Dr. Mehta" })
                    Assert.Contains(line, receipt);
            }
        }

        [Fact]
        public void PrintFormSavesTheReportAsPdf()
        {
            // Rows.Add fills the typed payment table by position, so these seven values must
            // follow its column order.
            DataTable pay = new DataSet1().Tables["DataTable_Payment"];
            pay.Rows.Add("Receipt No: B-9", "4", "Ravi", "Rs. 50 /-", "Cash", "1/12/2026", "Filling");
            // The hospital and doctor tables are built untyped, with the column names that the
            // report's DS_Hospital and DS_Doctors data sets read.
            DataTable hospital = new DataTable();
            foreach (string c in new[] { "HospitalId", "HospitalName", "Address", "ContactNo", "Logo" }) hospital.Columns.Add(c);
            hospital.Rows.Add("1", "Smile Clinic", "MG Road", "555", "");
            DataTable doctor = new DataTable();
            foreach (string c in new[] { "DoctorId", "DoctorName", "Qualification", "ContactNo" }) doctor.Columns.Add(c);
            doctor.Rows.Add("2", "Dr. Mehta", "BDS", "12345");
            // A GUID in the file name keeps repeated or parallel runs from writing to the same
            // file.
            string pdf = Path.Combine(Path.GetTempPath(), "receipt-" + System.Guid.NewGuid().ToString("N") + ".pdf");

            // The PDF is read inside the using block, so the constructor must already have
            // exported it when given a path. The data-source names must match those inside the
            // embedded report.
            using (new PrintForm("Receipt", "Report_Print_PaymentReceipt", pdf, new ReportDataSource("DataSet1", pay),
                new ReportDataSource("DS_Hospital", hospital), new ReportDataSource("DS_Doctors", doctor)))
            {
                string text = File.ReadAllText(pdf);
                Assert.StartsWith("%PDF", text);
                Assert.Contains("Receipt No: B-9", text);
                Assert.Contains("Smile Clinic", text);
            }
            // The file is deleted only after the form has been disposed.
            File.Delete(pdf);
        }

        [Fact]
        public void AReportThatIsNotEmbeddedShowsItsError()
        {
            // With no PDF path, the form shows the report in its viewer. DoEvents lets the viewer
            // handle its load, so the "not embedded" error text is there to read.
            using (PrintForm form = new PrintForm("Missing", "No_Such_Report", null))
            {
                form.Show();
                Application.DoEvents();
                Assert.Contains("not embedded", ((ReportViewer)form.Controls[0]).Text);
            }
        }
    }
}
