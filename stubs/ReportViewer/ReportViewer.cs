// Stands in for Microsoft's RDLC ReportViewer control (Microsoft.Reporting.WinForms.ReportViewer) and
// its ProcessingMode, DisplayMode and ZoomMode enums. RefreshReport shows the report's text lines,
// filled from the bound data, as plain read-only text (an error is shown the same way); the shown
// text is also the control's Text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local }
    public enum DisplayMode { PrintLayout }
    public enum ZoomMode { FullPage }

    public class ReportViewer : Control
    {
        readonly TextBox page = new TextBox
        {
            Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill,
            BackColor = Color.White, Font = new Font(FontFamily.GenericSansSerif, 11f)
        };

        public ReportViewer() { Controls.Add(page); }

        public LocalReport LocalReport { get; } = new LocalReport();
        public ProcessingMode ProcessingMode { get; set; }
        public int DocumentMapWidth { get; set; }
        public ZoomMode ZoomMode { get; set; }

        // The plain page is shown the same in every display mode.
        public void SetDisplayMode(DisplayMode mode) { }

        public void RefreshReport()
        {
            string text;
            try { text = string.Join("\r\n", LocalReport.GetLines()); }
            catch (Exception ex) { text = ex.Message; }
            Text = page.Text = text;
        }
    }
}
