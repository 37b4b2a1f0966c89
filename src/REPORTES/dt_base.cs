using System.Data;

namespace REPORTES
{
    /// <summary>
    /// DataSet the forms' designers bind their BindingSources to (DataMember = a table name).
    /// The forms then replace each DataSource with a table of their own, so the tables stay
    /// empty; only OCUPACIONES is typed, for the column names OcupacionBalnearioFrm reads.
    /// </summary>
    public class dt_base : DataSet
    {
        public dt_base()
        {
            DataSetName = "dt_base";
            OCUPACIONES = new OCUPACIONESDataTable();
            Tables.Add(OCUPACIONES);
            foreach (string tabla in new string[] { "RETIROS", "RETIROS1", "RETIROS2", "NOVEDADES",
                "OPERACIONES", "SUBTOTALES", "FACTURACIONES", "CAMBIOS", "PAGOS", "Contratos", "FORECAST",
                "CHECK-IN", "CHECK-OUT", "DEBERES", "NOTAS", "CONSUMOS", "VOUCHERS" })
                Tables.Add(tabla);
        }

        public OCUPACIONESDataTable OCUPACIONES { get; private set; }

        public class OCUPACIONESDataTable : DataTable
        {
            public OCUPACIONESDataTable() : base("OCUPACIONES")
            {
                SaldoColumn = Columns.Add("Saldo", typeof(decimal));
                DepositoColumn = Columns.Add("Deposito", typeof(decimal));
                TotalColumn = Columns.Add("Total", typeof(decimal));
                ObservacionesColumn = Columns.Add("Observaciones", typeof(string));
            }

            public DataColumn SaldoColumn { get; private set; }
            public DataColumn DepositoColumn { get; private set; }
            public DataColumn TotalColumn { get; private set; }
            public DataColumn ObservacionesColumn { get; private set; }
        }
    }
}
