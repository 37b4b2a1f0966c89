/*
 * Lists the stays that take breakfast, or lunch and dinner, for one date in the embedded report.
 * Form1_Shown does the work: it filters the day's occupations by meal plan, lets
 * CalcularRegimenDiario fill the table and return pax per plan, then binds the rows sorted by unit
 * and passes the title and totals as report parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using Microsoft.Reporting.WinForms;

namespace REPORTES
{
    public partial class DesayunoFrm : Form
    {
        private DateTime _fecha;
        private bool _desayuno;
        public DesayunoFrm(DateTime Fecha, bool desayuno = true)
        {
            _fecha = Fecha;
            _desayuno = desayuno;
            InitializeComponent();
            // This runs after InitializeComponent so that it overrides the designer's title, and
            // that title later becomes part of the Fecha parameter.
            if (!_desayuno) this.Text = "Almuerzo / Cena";
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        private bool TieneDesayuno(cEstadiaCompleja aux)
        {
            foreach (cServicio servicio in aux.Paquete().Servicios())
            {
                if (servicio.Bar()) return true;
            }
            return false;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            ctrlReservas ctrl = new ctrlReservas();
            List<cEstadiaCompleja> lista;            
            // Breakfast mode reads the occupations of the day before _fecha. Both filters depend
            // on the declared order of eComida, keeping plans ordered after SoloAlmuerzo or after
            // SoloDesayuno.
            if (_desayuno) lista = ctrl.OcupacionesDelDia(_fecha.AddDays(-1)).FindAll(delegate(cEstadiaCompleja aux) { return aux.Reserva().Comida() > eComida.SoloAlmuerzo; });
            else lista = ctrl.OcupacionesDelDia(_fecha).FindAll(delegate(cEstadiaCompleja aux) { return aux.Reserva().Comida() > eComida.SoloDesayuno; });
            DataTable dt = new DataTable();            
            dt.Columns.Add("DNI", typeof(string));            
            dt.Columns.Add("NombreCliente", typeof(string));
            dt.Columns.Add("Unidad", typeof(string));
            dt.Columns.Add("Pax", typeof(int));
            dt.Columns.Add("Regimen", typeof(string));
            // The form adds no rows to dt itself, so the report lists only what this call puts in
            // dt.
            Dictionary<string, int> totalPorRegimen = ctrl.CalcularRegimenDiario(lista, _fecha, dt, _desayuno);
            string regimenes = "Totales regimen: \n";
            // Totals {A: 3} give "Totales regimen: \n     A = 3 pax \n"; an empty dictionary
            // leaves just the heading.
            foreach (KeyValuePair<string, int> r in totalPorRegimen)
            { regimenes = regimenes + "     " + r.Key + " = " + r.Value + " pax \n"; }
            DataView vista = new DataView(dt);
            vista.Sort = "Unidad";
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", this.Text+ " - " + _fecha.ToShortDateString()));   
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("MP", regimenes));
            this.bs_novedades.DataSource = vista;
            this.reportViewer1.RefreshReport();
        }
    }
}
