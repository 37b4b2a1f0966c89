// Stand-in for the Crystal Reports WPF viewer (SAPBusinessObjects.WPF.Viewer): not served here.
// It shows in a read-only text box the report's connections, parameters with their values and
// the text of each section's objects.
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using CrystalDecisions.CrystalReports.Engine;

namespace SAPBusinessObjects.WPF.Viewer
{
    public class CrystalReportsViewer : UserControl
    {
        public CrystalReportsViewer()
        {
            TextBox texto = new TextBox { IsReadOnly = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            Content = texto;
            ViewerCore = new ViewerCore(texto);
        }

        public ViewerCore ViewerCore { get; }
    }

    public class ViewerCore
    {
        private readonly TextBox texto;

        internal ViewerCore(TextBox texto)
        {
            this.texto = texto;
        }

        /// <summary>A ReportDocument: setting it shows the report.</summary>
        public object ReportSource
        {
            set
            {
                ReportDocument reporte = (ReportDocument)value;
                StringBuilder sb = new StringBuilder();
                foreach (var conexion in reporte.DataSourceConnections)
                {
                    sb.AppendLine("Conexión: " + conexion.ServerName + " / " + conexion.DatabaseName);
                }
                foreach (KeyValuePair<string, object> parametro in reporte.Parametros)
                {
                    sb.AppendLine(parametro.Key + " = " + parametro.Value);
                }
                foreach (Section seccion in reporte.ReportDefinition.Sections)
                {
                    foreach (KeyValuePair<string, TextObject> objeto in seccion.ReportObjects)
                    {
                        sb.AppendLine(objeto.Key + ": " + objeto.Value.Text);
                    }
                }
                texto.Text = sb.ToString();
            }
        }
    }
}
