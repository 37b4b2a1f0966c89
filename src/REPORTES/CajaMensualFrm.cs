/*
 * Builds the monthly cash report for one cCaja. Every operation except a pending cSenia becomes a
 * row labelled Ingresos or Egresos, with running totals of each. Each subtotal gives one row
 * holding the payment form and its starting and closing balance. Operations are sorted through a
 * DataView, the totals and the caja's text go in as report parameters, and both tables replace the
 * designer bindings before the report is refreshed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;


namespace REPORTES {
    /// <summary>
    /// Summary description for CajaMensualFrm.
    /// </summary>
    public partial class CajaMensualFrm : System.Windows.Forms.Form
	{
        public CajaMensualFrm(CLASES.cCaja obj)
		{
            _caja = obj;
            InitializeComponent();

        }

        CLASES.cCaja _caja;
		private void Form1_Load(object sender, EventArgs e)
		{
            reportViewer1.RefreshReport();

		}
		private void Form1_Shown(object sender, EventArgs e)
		{
            this.Text = _caja.ToString();
            System.Data.DataTable tabla = new System.Data.DataTable();
            tabla.Columns.Add("Ingreso", typeof(string));
            tabla.Columns.Add("Concepto", typeof(string));
            tabla.Columns.Add("Subconcepto", typeof(string));
            tabla.Columns.Add("Cuenta", typeof(string));
            tabla.Columns.Add("Importe", typeof(decimal));
            DataRow row = null;
            // Reset for each operation; only a cSenia that is still pending is left out.
            bool IncluirOperacion = true ;

            decimal ingreso = 0;
            decimal egreso = 0;


            CONTROLADORA.ctrlUnidadesExternas ctrlU = new CONTROLADORA.ctrlUnidadesExternas();
            foreach (CLASES.cOperacion obj in _caja.Operaciones())
            {
                IncluirOperacion = true;
                if(obj is CLASES.cSenia)
                    IncluirOperacion = !((CLASES.cSenia)obj).Pendiente;

                if (IncluirOperacion)
                {
                    row = tabla.NewRow();

                    if (obj.EsIngreso())
                    {
                        
                        // An income paid into a contract account that is not the business's own is
                        // shown twice: first as an Egresos row here, then as the usual Ingresos
                        // row. Example: 100 received for a third-party account adds 100 to both
                        // ingreso and egreso.
                        if (obj.FormaPago.VerCuentas && obj.oContrato() != null)
                        {
                            if (!obj.oContrato().Cuenta.Propia)
                            {
                                row["Ingreso"] = "Egresos";
                                // One specific holder's account is filed under Balnearios; any
                                // other third-party account goes under the other concept.
                                if (obj.oContrato().Cuenta.Titular=="Carlos Gomez Ruiz (3)")
                                    row["Concepto"] = "Balnearios";
                                else
                                    row["Concepto"] = "Departamentos con servicios ";
                                row["Subconcepto"] =ctrlU.UnidadesDe(obj.oContrato().Cuenta.oPropietario());
                                egreso += obj.Importe;
                                row["Importe"] = obj.Importe;
                                row["Cuenta"] = obj.oContrato().Cuenta.Titular + "-" + obj.FormaPago.Nombre;
                                tabla.Rows.Add(row);

                                // A fresh row is needed because the filled one was already added;
                                // the Ingresos row below then starts empty.
                                row = tabla.NewRow();
                            }
                        }
                        row["Ingreso"] = "Ingresos";
                        ingreso += obj.Importe;
                    }
                    else
                    {
                        row["Ingreso"] = "Egresos";
                        egreso += obj.Importe;

                    }
                    row["Concepto"] = obj.Concepto.ToString();
                    row["Subconcepto"] = obj.Subconcepto.ToString();
                        
                    // Without a contract, the Cuenta column holds only the payment form name.
                    if(obj.oContrato()!=null)
                        row["Cuenta"] = obj.oContrato().Cuenta.Titular+"-"+obj.FormaPago.Nombre;
                    else
                        row["Cuenta"] =obj.FormaPago.Nombre;
                    row["Importe"] = obj.Importe;
                    tabla.Rows.Add(row);

                
                
                }
            }

            System.Data.DataTable subtotales = new DataTable();


            subtotales.Columns.Add("FormaDePago", typeof(string));
            subtotales.Columns.Add("ImporteInicial", typeof(decimal));
            subtotales.Columns.Add("ImporteFinal", typeof(decimal));

            foreach (CLASES.cSubtotal subtotal in _caja.Subtotales())
            {
                row = subtotales.NewRow();

                row["FormaDePago"] = subtotal.FormaDePago.Nombre;
                
                // The caja computes the initial balance for this subtotal; both amounts are
                // written as strings.
                row["ImporteInicial"] = _caja.CalcularSaldoInicial(subtotal).Importe.ToString();
                row["ImporteFinal"] = subtotal.Importe.ToString();

                subtotales.Rows.Add(row);
            }

            DataView dwTemp = new DataView(tabla);
            // Alphabetical ascending order puts Egresos rows before Ingresos rows, and within each
            // group concepts run in reverse order.
            dwTemp.Sort = "Ingreso ASC, Concepto DESC";

            ReportParameter[] Parametros = new ReportParameter[3];
            Parametros[0] = new ReportParameter("Fecha", _caja.ToString());
            Parametros[1] = new ReportParameter("Ingresos", ingreso.ToString());
            Parametros[2] = new ReportParameter("Egresos", egreso.ToString());

            // Ingresos and Egresos are passed as text built from the totals accumulated in the
            // loop.
            reportViewer1.LocalReport.SetParameters(Parametros);

            this.reportViewer1.LocalReport.DisplayName = "Caja mensual " + _caja.ToString();

            this.bs_subtotales.DataSource = subtotales;
            this.bs_operaciones.DataSource = dwTemp;

            reportViewer1.RefreshReport();
		}

        
	}
}
