namespace Reportes
{
    public partial class TPARAMETRO
    {
        /// <summary>
        /// One TPARAMETRO row: its code and the business name MainWindow shows on the report.
        /// </summary>
        public string tCodigoParametro { get; set; }
        public string tRazonSocial { get; set; }
    }
}
