/*
 * Drives the add-complaint dialog, opened from the main window, through each tooth mode and then
 * checks the rows written to the Complaint and Teeth tables and what the main window shows
 * afterwards. Fill sets the three text boxes, ToothChartTests.Tap picks teeth on the chart, and a
 * ModalWatcher records every message box so that validation messages can be asserted without
 * blocking. The expected ids start at 1, so the test assumes both tables are empty when the dialog
 * opens. Every complaint has patient 1 and doctor 4, which come from the state that Opd.Main
 * leaves behind.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DentistApplication.Tests
{
    public class ComplaintTests
    {
        /// <summary>
        /// Looks up the complaint, fees and plan boxes by control name, so renaming any of those
        /// controls in the dialog breaks every call.
        /// </summary>
        private static void Fill(Form f, string complaint, string fees, string plan)
        {
            Ui.Find<RichTextBox>(f, "txtComplaint").Text = complaint;
            Ui.Find<TextBox>(f, "txtFees").Text = fees;
            Ui.Find<RichTextBox>(f, "txtPlan").Text = plan;
        }

        [Fact]
        public void AComplaintIsSavedInEachToothMode()
        {
            using (Form1 main = Opd.Main())
            {
                Opd.Open<Complaint_Add>(main, "btnNewComplaint", f =>
                {
                    ToothChart chart = Ui.Find<ToothChart>(f, "chart");
                    using (ModalWatcher w = new ModalWatcher())
                    {
                        // The save is refused twice in a row: first with every box empty ("Please
                        // Enter Details"), then with text but no tooth tapped ("Please select
                        // teeth"). Only after tooth 3 is tapped does the click save, and that
                        // becomes complaint 1 with the single Teeth row T3.
                        Fill(f, "", "", "");
                        Ui.Click(f, "btnAdd");
                        Assert.Contains(w.Texts, t => t.Contains("Please Enter Details"));
                        Fill(f, "Pain", "900", "RCT");
                        Ui.Click(f, "btnAdd");
                        Assert.Contains(w.Texts, t => t.Contains("Please select teeth"));
                        ToothChartTests.Tap(chart, 3);
                        Ui.Click(f, "btnAdd");

                        // Shared notes: several teeth in one click.
                        Ui.Find<RadioButton>(f, "rbMTWSD").Checked = true;
                        // One click in shared-notes mode writes complaint 2 and three Teeth rows,
                        // T7, T8 and T9, which all carry the same plan.
                        Fill(f, "Sensitivity", "600", "Scaling");
                        foreach (int n in new[] { 7, 8, 9 }) ToothChartTests.Tap(chart, n);
                        Ui.Click(f, "btnAdd");

                        // Different notes: one complaint, one click per tooth.
                        Ui.Find<RadioButton>(f, "rbMTWDD").Checked = true;
                        // The first click saves complaint 3 with T17 and Extraction. Changing only
                        // the plan and tapping 18 then adds T18 with Filling under the same
                        // complaint, and no new complaint row is written.
                        Fill(f, "Swelling", "1500", "Extraction");
                        ToothChartTests.Tap(chart, 17);
                        Ui.Click(f, "btnAdd");
                        Ui.Find<RichTextBox>(f, "txtPlan").Text = "Filling";
                        ToothChartTests.Tap(chart, 18);
                        Ui.Click(f, "btnAdd");

                        // Another mode starts a new complaint; taking the current date again drops a picked one.
                        Ui.Find<RadioButton>(f, "rbSingleTooth").Checked = true;
                        // Switching to single-tooth mode starts complaint 4. The date is set three
                        // days back with the box unchecked, then the box is checked again, so
                        // C_date must come out as today, as the assertion on complaint 4 below
                        // shows.
                        Fill(f, "Decay", "700", "Filling");
                        CheckBox today = Ui.Find<CheckBox>(f, "cbUseCurrentDate");
                        today.Checked = false;
                        Ui.Find<DateTimePicker>(f, "dateTimePicker1").Value = DateTime.Today.AddDays(-3);
                        today.Checked = true;
                        ToothChartTests.Tap(chart, 30);
                        Ui.Click(f, "btnAdd");

                        // A save that fails keeps the entry for another try.
                        Ui.Find<RadioButton>(f, "rbMTWDD").Checked = true;
                        Fill(f, "Abscess", "2000", "Drainage");
                        ToothChartTests.Tap(chart, 14);
                        // The shared connection string is swapped for a server the click cannot
                        // reach, with a two-second timeout, so the first save fails. It is
                        // restored before the second click, which saves complaint 5 with T14
                        // exactly once. This shows that the dialog kept the typed text and the
                        // tapped tooth.
                        string constring = Form1.constring;
                        Form1.constring = "Data Source=127.0.0.1,1;User ID=sa;Connect Timeout=2";
                        Ui.Click(f, "btnAdd");
                        Form1.constring = constring;
                        Ui.Click(f, "btnAdd");
                    }
                });

                // The "{2:0}" and "{3:0}" formats print the fees without decimals. OutstandingAmt
                // equals TotalFees on every new complaint because no payment has been made yet.
                DataTable complaints = TestDb.Rows("SELECT C_id, ChiefComplaint, TotalFees, OutstandingAmt, P_id, DoctorId FROM Complaint ORDER BY C_id");
                Assert.Equal(new[] { "1 Pain 900 900 1 4", "2 Sensitivity 600 600 1 4", "3 Swelling 1500 1500 1 4", "4 Decay 700 700 1 4", "5 Abscess 2000 2000 1 4" },
                    complaints.Rows.Cast<DataRow>().Select(r => string.Format("{0} {1} {2:0} {3:0} {4} {5}", r.ItemArray)));
                // Tooth numbers are stored with a "T" prefix. The Teeth Id runs 1 to 8 across all
                // five complaints, while C_id groups them.
                DataTable teeth = TestDb.Rows("SELECT Id, TeethNo, C_id, TreatmentPlan FROM Teeth ORDER BY Id");
                Assert.Equal(new[] { "1 T3 1 RCT", "2 T7 2 Scaling", "3 T8 2 Scaling", "4 T9 2 Scaling", "5 T17 3 Extraction", "6 T18 3 Filling", "7 T30 4 Filling", "8 T14 5 Drainage" },
                    teeth.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
                Assert.Equal(DateTime.Today, Convert.ToDateTime(TestDb.Scalar("SELECT C_date FROM Complaint WHERE C_id = 4")));

                // The main window reloads its list once the dialog closes, and shows the chosen complaint's teeth.
                Assert.False(Properties.Settings.Default.isAddComplaintVisit);
                DataGridView list = Ui.Find<DataGridView>(main, "dgvComplaints");
                Assert.Equal(5, list.Rows.Count);
                // Moving the current cell to the second row makes the main window store complaint
                // 2's id and text in the settings and fill txtNotes with one line per tooth. The
                // first word of each non-blank line is the tooth number.
                list.CurrentCell = list.Rows[1].Cells[0];
                Assert.Equal("2", Properties.Settings.Default.cid);
                Assert.Equal("Sensitivity", Properties.Settings.Default.complaint);
                Assert.Equal(new[] { "T7", "T8", "T9" }, Ui.Find<RichTextBox>(main, "txtNotes").Lines.Where(l => l != "").Select(l => l.Split(' ')[0]));
            }
        }
    }
}
