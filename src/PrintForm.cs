using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace DentistApplication
{
    /// <summary>
    /// Shows a report defined by an embedded local RDLC with the ReportViewer
    /// control (preview, print and export built in) and optionally saves it
    /// as a PDF file.
    /// </summary>
    internal class PrintForm : Form
    {
        public PrintForm(string title, string reportName, string pdfPath, params ReportDataSource[] sources)
        {
            Text = title;
            StartPosition = FormStartPosition.CenterScreen;
            Width = 950;
            Height = 800;
            // The 950x800 size only applies when the user restores the window from maximized.
            WindowState = FormWindowState.Maximized;
            ShowInTaskbar = false;

            ReportViewer viewer = new ReportViewer();
            viewer.Dock = DockStyle.Fill;
            // EnableExternalImages lets the RDLC load images referenced by path or URI.
            viewer.ProcessingMode = ProcessingMode.Local;
            viewer.LocalReport.EnableExternalImages = true;
            // The resource name is built from the default namespace and folder, so reportName must
            // match an embedded .rdlc file under PrintTemplates.
            viewer.LocalReport.ReportEmbeddedResource =
                "DentistApplication.PrintTemplates." + reportName + ".rdlc";
            viewer.LocalReport.DataSources.Clear();
            foreach (ReportDataSource rds in sources)
                viewer.LocalReport.DataSources.Add(rds);
            viewer.SetDisplayMode(DisplayMode.PrintLayout);
            viewer.ZoomMode = ZoomMode.FullPage;
            Controls.Add(viewer);

            // When a path is given, render the same report to PDF and save it there.
            if (!string.IsNullOrEmpty(pdfPath))
            {
                try
                {
                    Warning[] warnings;
                    string mime, enc, ext;
                    string[] streams;
                    // Rendering happens in the constructor, before the form is shown, so the file
                    // is written even if the preview is closed at once. A failure only shows a
                    // message, and the preview still opens. WriteAllBytes overwrites any existing
                    // file.
                    byte[] bytes = viewer.LocalReport.Render(
                        "PDF", null, out mime, out enc, out ext, out streams, out warnings);
                    System.IO.File.WriteAllBytes(pdfPath, bytes);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("PDF could not be saved: " + ex.Message, "Dentist Application");
                }
            }

            // The on-screen preview is processed only once the form is visible.
            Shown += delegate { viewer.RefreshReport(); };
        }
    }
}
