/*
 * Works visits through the OPD screen's add and edit dialogs and checks what they write to the
 * Visit and Complaint tables. A complaint's outstanding amount drops by each payment. An update
 * first adds back the payment it replaces. Receipt numbers continue the configured series from the
 * last receipt.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DentistApplication.Tests
{
    public class VisitTests
    {
        private static object Outstanding()
        {
            // Read fresh from the database each time, as a decimal, so tests compare it with
            // decimal literals.
            return Convert.ToDecimal(TestDb.Scalar("SELECT OutstandingAmt FROM Complaint WHERE C_id = 1"));
        }

        [Fact]
        public void AVisitPaysTheComplaintDownAndAnUpdateRebalancesIt()
        {
            using (Form1 main = Opd.Main())
            {
                TestDb.Exec("INSERT INTO Complaint (C_id, C_date, ChiefComplaint, TotalFees, P_id, OutstandingAmt, DoctorId) VALUES (1, '2026-12-01', N'Pain', 1200, 1, 1200, 4)");
                // Visit 5, of patient 9 with receipt A-41, is why the new visit gets id 6 and
                // receipt A-42, and it stays out of this patient's grid.
                TestDb.Exec("INSERT INTO Visit (V_Id, V_date, WorkDone, Payment, P_id, C_id, PaymentMode, Remark, BillSeriesSrNo) VALUES (5, '2026-11-30', N'Old', 100, 9, 0, 0, N'', N'A-41')");
                Ui.Click(main, "btnOPD");
                // Reopening OPD makes complaint 1 the current one.
                Assert.Equal("1", Properties.Settings.Default.cid);

                Opd.Open<Complaint_Visits_Add_Edit>(main, "btnAddVisit", f =>
                {
                    using (ModalWatcher w = new ModalWatcher())
                    {
                        f.txtWorkDone.Text = "Scaling";
                        f.txtPayment.Text = "1250";
                        Ui.Click(f, "btnVisitAdd");
                        // 1250 exceeds the 1200 outstanding, so nothing is saved and the message
                        // shows; the 450 after it is accepted.
                        Assert.Contains(w.Texts, t => t.Contains("Outstanding Amount is 1200 Enter Proper Amount"));
                        f.txtPayment.Text = "450";
                        Ui.Click(f, "btnVisitAdd");
                    }
                });
                Assert.Equal("6 Scaling 1 1 A-42", string.Join(" ", TestDb.Rows("SELECT V_Id, WorkDone, P_id, C_id, BillSeriesSrNo FROM Visit WHERE C_id = 1").Rows[0].ItemArray));
                // 1200 less 450 leaves 750.
                Assert.Equal(750m, Outstanding());

                // Edit Visit hands the visit to the form, which gives the old payment back before taking the new one.
                Assert.Equal(1, Ui.Find<DataGridView>(main, "dgvVisits").Rows.Count);
                Opd.Open<Complaint_Visits_Add_Edit>(main, "btnEditVisit", f =>
                {
                    // The form is filled from the selected visit, with amounts shown to two
                    // decimals.
                    Assert.Equal(new[] { "6", "450.00", "A-42", "450.00", "Scaling" }, new[] { f.lblVisitId.Text, f.lblOldAmount.Text, f.lblbillseriesrno.Text, f.txtPayment.Text, f.txtWorkDone.Text });
                    Assert.Equal(DateTime.Today, f.dateTimePicker1.Value.Date);
                    f.txtPayment.Text = "300";
                    using (new ModalWatcher())
                        Ui.Click(f, "btnUpdate");
                    // 750 plus the old 450, less the new 300, gives 900.
                    Assert.Equal(900m, Outstanding());

                    // A second update in the same form gives back the payment the first one saved.
                    f.txtWorkDone.Text = "Scaling";
                    f.txtPayment.Text = "200";
                    using (new ModalWatcher())
                        Ui.Click(f, "btnUpdate");
                });
                // 900 plus the 300 of the first update, less 200, gives 1000; giving back the
                // original 450 would have given 1100.
                Assert.Equal(1000m, Outstanding());
                Assert.Equal(200m, Convert.ToDecimal(TestDb.Scalar("SELECT Payment FROM Visit WHERE V_Id = 6")));
            }
        }

        [Fact]
        public void AReceiptNumberContinuesOnlyItsOwnSeries()
        {
            TestDb.Fresh();
            using (Complaint_Visits_Add_Edit f = new Complaint_Visits_Add_Edit())
            {
                // The last receipt is of series "BA", so series "A" starts again.
                TestDb.Exec("INSERT INTO Visit (V_Id, V_date, WorkDone, Payment, P_id, C_id, PaymentMode, Remark, BillSeriesSrNo) VALUES (1, '2026-11-30', N'Old', 100, 1, 0, 0, N'', N'BA-7')");
                // With no earlier receipt in series A, the series restarts at 1.
                Assert.Equal("A-1", f.createBillseriessrno(2));

                // A series with a dash of its own continues its number.
                TestDb.Exec("UPDATE Settings SET Value = N'A-B' WHERE Parameter = N'BillPrintSrNoSeries'");
                TestDb.Exec("INSERT INTO Visit (V_Id, V_date, WorkDone, Payment, P_id, C_id, PaymentMode, Remark, BillSeriesSrNo) VALUES (2, '2026-11-30', N'Old', 100, 1, 0, 0, N'', N'A-B-3')");
                // The number after the last dash, 3, is raised to 4 and the series prefix kept
                // whole.
                Assert.Equal("A-B-4", f.createBillseriessrno(3));
            }
        }

        [Fact]
        public void ABasicVisitBelongsToNoComplaint()
        {
            using (Form1 main = Opd.Main())
            {
                TestDb.Exec("UPDATE Settings SET Value = N'Basic' WHERE Parameter = N'AppMode'");
                Ui.Click(main, "btnOPD");
                Opd.Open<Complaint_Visits_Add_Edit_Basic>(main, "btnAddVisit", f =>
                {
                    f.txtWorkDone.Text = "Checkup";
                    f.txtPayment.Text = "200";
                    using (new ModalWatcher())
                        Ui.Click(f, "btnVisitAdd");
                });
                // C_id 0 marks a visit tied to no complaint, and as the first receipt it gets A-1.
                Assert.Equal("1 1 0 A-1", string.Join(" ", TestDb.Rows("SELECT V_Id, P_id, C_id, BillSeriesSrNo FROM Visit").Rows[0].ItemArray));

                Opd.Open<Complaint_Visits_Add_Edit_Basic>(main, "btnEditVisit", f =>
                {
                    Assert.Equal("1", f.lblVisitId.Text);
                    f.txtWorkDone.Text = "Checkup and X-ray";
                    using (new ModalWatcher())
                        Ui.Click(f, "btnUpdate");
                });
                // The update saved the new work text to the same visit, 1.
                Assert.Equal("Checkup and X-ray", TestDb.Scalar("SELECT WorkDone FROM Visit WHERE V_Id = 1"));
            }
        }
    }
}
