/*
 * Checks how the tooth chart on Complaint_Add selects teeth under each mode the form's radio
 * buttons set, by pressing the mouse at the centre of a chosen tooth.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DentistApplication.Tests
{
    public class ToothChartTests
    {
        /// <summary>Clicks the middle of the tooth, as the mouse would.</summary>
        internal static void Tap(ToothChart chart, int tooth)
        {
            BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            // The private slots array is indexed by tooth number, and each slot's public field C
            // holds the point the mouse is pressed at, truncated to whole pixels.
            object slot = ((System.Array)typeof(ToothChart).GetField("slots", any).GetValue(chart)).GetValue(tooth);
            PointF c = (PointF)slot.GetType().GetField("C").GetValue(slot);
            typeof(ToothChart).GetMethod("OnMouseDown", any)
                .Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)c.X, (int)c.Y, 0) });
        }

        [Fact]
        public void TheChartSelectsAsTheModeAllows()
        {
            using (Complaint_Add form = new Complaint_Add())
            {
                form.Show();
                ToothChart chart = Ui.Find<ToothChart>(form, "chart");
                Tap(chart, 3);
                Tap(chart, 30);
                // The default mode keeps one tooth: tapping 30 replaces 3, and tapping it again
                // clears it.
                Assert.Equal(new[] { 30 }, chart.SelectedTeeth);
                Tap(chart, 30);
                Assert.Empty(chart.SelectedTeeth);

                Tap(chart, 12);
                Ui.Find<RadioButton>(form, "rbMTWSD").Checked = true;
                // Changing mode clears any selection, and rbMTWSD keeps several teeth, each tap
                // toggling one.
                Assert.Empty(chart.SelectedTeeth);
                foreach (int n in new[] { 1, 16, 24 }) Tap(chart, n);
                Assert.Equal(new[] { 1, 16, 24 }, chart.SelectedTeeth);
                Tap(chart, 16);
                Assert.Equal(new[] { 1, 24 }, chart.SelectedTeeth);

                Ui.Find<RadioButton>(form, "rbMTWDD").Checked = true;
                Assert.Empty(chart.SelectedTeeth);
                Tap(chart, 5);
                Tap(chart, 6);
                Assert.Equal(new[] { 6 }, chart.SelectedTeeth);
            }
        }
    }
}
