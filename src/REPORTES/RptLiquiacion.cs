namespace Reportes
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    /// <summary>
    /// The shift settlement report: section 0 is the report header, section 1 the page header
    /// with the texts MainWindow fills; its data come from one connection to the shift database.
    /// It stands in for the class Crystal generates from its report file: it declares them through
    /// the stand-in's members (stubs/Crystal), which Crystal does not have.
    /// </summary>
    public class RptLiquiacion : ReportDocument
    {
        public RptLiquiacion()
        {
            Section encabezado = new Section();
            foreach (string nombre in new[] { "txtTurno", "txtLocal", "txtFechaTurno", "txtFactura", "txtUsuario" })
            {
                encabezado.ReportObjects.Add(nombre, new TextObject());
            }
            ReportDefinition.Sections.Add(new Section());
            ReportDefinition.Sections.Add(encabezado);
            foreach (string nombre in new[] { "@finicio", "@ffin", "@turno", "@tipooper" })
            {
                Parametros.Add(nombre, null);
            }
            DataSourceConnections.Add(new ConnectionInfo());
        }
    }
}
