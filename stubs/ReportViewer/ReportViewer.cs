// Stand-in for the ReportViewer renderer (Microsoft.Reporting.WinForms): not served here. It reads the
// embedded .rdlc (RDL 2008) for its ReportParameters and DataSets with their Fields, and shows the
// report as plain text: the display name, each parameter with its value, and each data set's rows, one
// line a row with the declared fields in order. Render("PDF") gives that same text as a plain PDF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode
    {
        /// <summary>
        /// Only PageWidth is declared in this stub; the library's ZoomMode also has FullPage and
        /// Percent.
        /// </summary>
        PageWidth
    }

    public class ReportParameter
    {
        internal readonly string Nombre;
        internal readonly string Valor;

        public ReportParameter(string name, string value)
        {
            Nombre = name;
            Valor = value;
        }
    }

    public class ReportDataSource
    {
        // Value: a BindingSource, DataView or DataTable (any list or list source of rows).
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport : IDisposable
    {
        private Assembly _ensamblado;
        private string _recurso;
        private XDocument _rdl;
        private readonly Dictionary<string, string> _valores = new Dictionary<string, string>();

        public LocalReport()
        {
            DataSources = new List<ReportDataSource>();
        }

        public IList<ReportDataSource> DataSources { get; private set; }
        public string DisplayName { get; set; }

        // The report is read from the assembly whose code sets this name.
        public string ReportEmbeddedResource
        {
            get { return _recurso; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ensamblado = Assembly.GetCallingAssembly();
                _recurso = value;
                _rdl = null;
                _valores.Clear();
            }
        }

        internal string Texto { get; private set; }

        public void SetParameters(ReportParameter parameter)
        {
            if (!Elementos("ReportParameter").Any(p => (string)p.Attribute("Name") == parameter.Nombre))
                throw new ArgumentException("The report parameter '" + parameter.Nombre + "' is not defined in the report " + _recurso + ".");
            _valores[parameter.Nombre] = parameter.Valor;
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
                SetParameters(p);
        }

        // Builds the text the viewer shows and Render prints.
        public void Refresh()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(DisplayName ?? _recurso);
            foreach (XElement p in Elementos("ReportParameter"))
            {
                string valor;
                _valores.TryGetValue((string)p.Attribute("Name"), out valor);
                sb.AppendLine((string)p.Attribute("Name") + ": " + valor);
            }
            foreach (XElement ds in Elementos("DataSet"))
            {
                string nombre = (string)ds.Attribute("Name");
                ReportDataSource fuente = DataSources.FirstOrDefault(d => d.Name == nombre);
                if (fuente == null)
                    throw new InvalidOperationException("No data source was supplied for the data set '" + nombre + "' of the report " + _recurso + ".");
                // Each Field names its column in its DataField element.
                List<string> campos = ds.Descendants().Where(e => e.Name.LocalName == "Field")
                    .Select(f => f.Elements().First(e => e.Name.LocalName == "DataField").Value).ToList();
                sb.AppendLine();
                sb.AppendLine("[" + nombre + "] " + string.Join(" | ", campos));
                IList filas = fuente.Value is IListSource ? ((IListSource)fuente.Value).GetList() : (IList)fuente.Value;
                foreach (object fila in filas)
                {
                    PropertyDescriptorCollection columnas = TypeDescriptor.GetProperties(fila);
                    sb.AppendLine(string.Join(" | ", campos.Select(c => columnas[c] == null ? "#Error" : Convert.ToString(columnas[c].GetValue(fila)))));
                }
            }
            Texto = sb.ToString();
        }

        // Lets go of the report definition, its values and its data sources.
        public void Dispose()
        {
            _rdl = null;
            _valores.Clear();
            DataSources.Clear();
        }

        public byte[] Render(string format)
        {
            // Only "PDF" is accepted in this stub, and the PDF holds the plain text that Refresh
            // builds; the library also renders formats such as Excel, Word and Image, laid out
            // from the report's own design.
            if (format != "PDF")
                throw new NotSupportedException("The format '" + format + "' is not rendered here; only PDF.");
            Refresh();
            return Pdf(Texto);
        }

        private IEnumerable<XElement> Elementos(string nombre)
        {
            if (_rdl == null)
            {
                using (Stream s = _ensamblado.GetManifestResourceStream(_recurso))
                {
                    if (s == null)
                        throw new InvalidOperationException("The report definition '" + _recurso + "' is not embedded in " + _ensamblado.GetName().Name + ".");
                    _rdl = XDocument.Load(s);
                }
            }
            return _rdl.Descendants().Where(e => e.Name.LocalName == nombre);
        }

        // A minimal PDF: Helvetica 9 pt on A4 pages, 66 lines a page, lines cut at 100 characters.
        private static byte[] Pdf(string texto)
        {
            List<string> lineas = new List<string>();
            foreach (string l in texto.Replace("\r", "").Replace("\t", " ").TrimEnd('\n').Split('\n'))
                for (int i = 0; i == 0 || i < l.Length; i += 100)
                    lineas.Add(l.Substring(i, Math.Min(100, l.Length - i)));
            int paginas = (lineas.Count + 65) / 66;
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> posiciones = new List<int>();
            Action<string> objeto = cuerpo =>
            {
                posiciones.Add(pdf.Length);
                pdf.Append(posiciones.Count + " 0 obj\n" + cuerpo + "\nendobj\n");
            };
            objeto("<< /Type /Catalog /Pages 2 0 R >>");
            objeto("<< /Type /Pages /Count " + paginas + " /Kids [" +
                string.Join(" ", Enumerable.Range(0, paginas).Select(p => (4 + 2 * p) + " 0 R")) + "] >>");
            objeto("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int p = 0; p < paginas; p++)
            {
                StringBuilder contenido = new StringBuilder("BT /F1 9 Tf 11 TL 40 800 Td\n");
                foreach (string l in lineas.Skip(66 * p).Take(66))
                    contenido.Append("(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj T*\n");
                contenido.Append("ET");
                objeto("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                objeto("<< /Length " + contenido.Length + " >>\nstream\n" + contenido + "\nendstream");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 " + (posiciones.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int pos in posiciones)
                pdf.Append(pos.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (posiciones.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            // One byte a character: Latin-1 as WinAnsi, anything beyond it as '?'.
            return pdf.ToString().Select(c => c < 256 ? (byte)c : (byte)'?').ToArray();
        }
    }

    public class ReportViewer : UserControl
    {
        /// <summary>
        /// The stub shows the report as text in a read-only text box, while the library control
        /// draws the laid-out pages with its own toolbar.
        /// </summary>
        private readonly TextBox _texto = new TextBox();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            _texto.Multiline = true;
            _texto.ReadOnly = true;
            _texto.WordWrap = false;
            _texto.ScrollBars = ScrollBars.Both;
            _texto.Dock = DockStyle.Fill;
            _texto.TabStop = false;
            Controls.Add(_texto);
        }

        public LocalReport LocalReport { get; private set; }
        public ZoomMode ZoomMode { get; set; }

        // The text the viewer shows (what a test reads).
        public string Texto
        {
            get { return _texto.Text; }
        }

        public void RefreshReport()
        {
            LocalReport.Refresh();
            _texto.Text = LocalReport.Texto;
        }
    }
}
