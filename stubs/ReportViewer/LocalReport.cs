// Stands in for LocalReport, ReportDataSource and Warning of Microsoft's RDLC ReportViewer
// (Microsoft.Reporting.WinForms). The report is the RDLC embedded in a loaded assembly; its lines are
// the paragraphs of its text boxes in document order, with literals, Fields!X.Value and
// First(Fields!X.Value, "DataSet") joined by & filled from the first row of the bound data.
// Render("PDF") writes the same lines into a one-page PDF. Images are left out.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Empty in this stub; the real Warning carries properties such as Code, Message and Severity.
    /// </summary>
    public sealed class Warning { }

    public sealed class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class LocalReport
    {
        // One term of an expression: "literal", First(Fields!X.Value[, "DataSet"]), Fields!X.Value, or other text.
        static readonly Regex Term = new Regex(
            @"""((?:[^""]|"""")*)""|First\(\s*Fields!(\w+)\.Value\s*(?:,\s*""(\w+)""\s*)?\)|Fields!(\w+)\.Value|[^&\s][^&]*");

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
        /// <summary>
        /// Stored but never read in this stub; the real LocalReport uses it to decide whether
        /// external images may be rendered.
        /// </summary>
        public bool EnableExternalImages { get; set; }
        public string ReportEmbeddedResource { get; set; }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Only PDF renders here, and deviceInfo is ignored. The real LocalReport also renders
            // formats such as Excel, Word and Image, and reads deviceInfo for settings like page
            // size.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Rendering format not supported: " + format);
            // The PDF holds only text box lines on one page, with no layout, images or page
            // breaks. Only the first row of each dataset is used, whereas the real renderer
            // repeats table rows for every data row.
            byte[] pdf = Pdf(GetLines());
            mimeType = "application/pdf"; encoding = null; fileNameExtension = "pdf";
            streams = new string[0]; warnings = new Warning[0];
            return pdf;
        }

        internal List<string> GetLines()
        {
            XDocument rdl = Load();
            XNamespace ns = rdl.Root.Name.Namespace;
            // Per dataset: its fields (name -> column) and the first row of its bound data.
            var fields = new Dictionary<string, Dictionary<string, string>>();
            var rows = new Dictionary<string, DataRow>();
            foreach (XElement set in rdl.Root.Descendants(ns + "DataSet"))
            {
                string name = (string)set.Attribute("Name");
                ReportDataSource source = DataSources.FirstOrDefault(s => s.Name == name);
                if (source == null)
                    throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + name + "'.");
                DataTable table = TableOf(source.Value);
                rows[name] = table != null && table.Rows.Count > 0 ? table.Rows[0] : null;
                fields[name] = set.Descendants(ns + "Field").ToDictionary(
                    f => (string)f.Attribute("Name"), f => (string)f.Element(ns + "DataField") ?? (string)f.Attribute("Name"));
            }

            Func<string, string, string> field = (name, set) =>
            {
                set = set ?? fields.Keys.FirstOrDefault(k => fields[k].ContainsKey(name));
                if (set == null || !fields.ContainsKey(set) || !fields[set].ContainsKey(name))
                    throw new InvalidOperationException("The report refers to the field '" + name + "', which its datasets do not have.");
                DataRow row = rows[set];
                string column = fields[set][name];
                return row != null && row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : "";
            };

            var lines = new List<string>();
            foreach (XElement paragraph in rdl.Root.Descendants(ns + "Textbox").Elements(ns + "Paragraphs").Elements(ns + "Paragraph"))
            {
                var line = new StringBuilder();
                foreach (XElement value in paragraph.Descendants(ns + "TextRun").Elements(ns + "Value"))
                {
                    if (!value.Value.StartsWith("=")) { line.Append(value.Value); continue; }
                    foreach (Match m in Term.Matches(value.Value.Substring(1)))
                        line.Append(m.Groups[1].Success ? m.Groups[1].Value.Replace("\"\"", "\"")
                            : m.Groups[2].Success ? field(m.Groups[2].Value, m.Groups[3].Success ? m.Groups[3].Value : null)
                            : m.Groups[4].Success ? field(m.Groups[4].Value, null) : m.Value.Trim());
                }
                lines.AddRange(line.ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None).Where(l => l.Trim() != ""));
            }
            return lines;
        }

        XDocument Load()
        {
            string name = ReportEmbeddedResource;
            if (!string.IsNullOrEmpty(name))
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
                    using (Stream stream = assembly.GetManifestResourceStream(name))
                        if (stream != null) return XDocument.Load(stream);
            throw new InvalidOperationException("The report definition '" + name + "' is not embedded in any loaded assembly.");
        }

        // A DataTable, a DataView, or a BindingSource over a DataSet and DataMember (or over a table).
        static DataTable TableOf(object value)
        {
            var binding = value as BindingSource;
            if (binding != null)
                value = binding.DataSource is DataSet ? ((DataSet)binding.DataSource).Tables[binding.DataMember] : binding.DataSource;
            return value as DataTable ?? (value as DataView)?.Table;
        }

        // A one-page PDF 1.4 with the lines in Helvetica; characters outside Latin-1 become '?'.
        static byte[] Pdf(List<string> lines)
        {
            var text = new StringBuilder("BT /F1 11 Tf 14 TL 50 800 Td\n");
            foreach (string line in lines)
                text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
            text.Append("ET");
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream"
            };
            // One byte per character, so string positions are the byte offsets the xref needs.
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return pdf.ToString().Select(c => c < 256 ? (byte)c : (byte)'?').ToArray();
        }
    }
}
