/*
 * Reports the contract amount, deposit, payments and balance for each contract and each unit of
 * its owner. Form1_Shown loops over the contracts given to the constructor. It nets the contract's
 * operations that are tied to an occupation into a deposit and splits that deposit and the
 * contract total evenly across the owner's units. It then has CrearFilaContrato net the operations
 * whose Subconcepto names each unit. The resulting table is bound to the Contratos data source and
 * the viewer is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;

namespace REPORTES
{
    public partial class EstadoContratosFrm : Form
    {
        private List<cContrato> _lista = null;

        public EstadoContratosFrm(List<cContrato> lista)
        {
            _lista = lista;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        private DataTable CrearDataTableContratos()
        {
            return new DataTable()
            {
                Columns = {
                    { "Desde", typeof(string) },
                    { "Hasta", typeof(string) },
                    { "Departamento", typeof(string) },
                    { "Titular", typeof(string) },
                    { "Importe", typeof(decimal) },
                    { "Saldo", typeof(decimal) },
                    { "Pagos", typeof(decimal) },
                    { "Depositado", typeof(decimal) }
                }
            };
        }

        /// <summary>
        /// Fills only Desde, Hasta, Departamento, Titular and Pagos; the caller sets Importe,
        /// Depositado and Saldo. Here an income row subtracts and any other row adds, which is the
        /// opposite sign to the deposit sum in Form1_Shown.
        /// </summary>
        private DataRow CrearFilaContrato(DataTable tabla, DataTable operaciones, cContrato obj, cUnidadExterna unidad)
        {
            DataRow dr = tabla.NewRow();
            decimal depositado = 0;
            foreach (DataRow row in operaciones.Rows)
            { 
                if (row["Subconcepto"].ToString() == unidad.Nombre) 
                {
                    if (Convert.ToBoolean(row["Ingreso"])) depositado -= Convert.ToDecimal(row["Importe"]);
                    else depositado += Convert.ToDecimal(row["Importe"]);
                }
            }
            dr["Desde"] = obj.Desde.ToShortDateString();
            dr["Hasta"] = obj.Hasta.ToShortDateString();
            dr["Departamento"] = unidad.Nombre;
            dr["Titular"] = obj.Cuenta.Propietario;           
            dr["Pagos"] = depositado;
            return dr;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {            
            DataTable dtContratos = CrearDataTableContratos();
            DataRow dr;
            ctrlConsultas ctrl = new ctrlConsultas();
            ctrlUnidadesExternas ctrlUnidades = new ctrlUnidadesExternas();
            decimal depositado;
            foreach (cContrato obj in _lista)
            {
                depositado = 0;
                List<cUnidadExterna> unidades = ctrlUnidades.ListaUnidadesDe(obj.Cuenta.oPropietario());
                DataTable operaciones = ctrl.OperacionesContrato(obj);
                foreach (DataRow row in operaciones.Rows)
                { 
                    // Only operations carrying an occupation id count toward the deposit; income
                    // adds and anything else subtracts.
                    if (!(row["id_ocupacion"] is DBNull))
                    {
                        if (Convert.ToBoolean(row["Ingreso"])) depositado += Convert.ToDecimal(row["Importe"]);
                        else depositado -= Convert.ToDecimal(row["Importe"]);
                    }
                }
                // Contracts whose owner has no units produce no rows, which also keeps the
                // divisions below from dividing by zero.
                if (unidades.Count > 0)
                {
                    // disponemos el depositado en igual porcion para todas las unidades
                    depositado /= unidades.Count;
                    decimal valor = obj.Total / unidades.Count;
                    foreach (cUnidadExterna unidad in unidades)
                    {
                        dr = CrearFilaContrato(dtContratos, operaciones, obj, unidad);
                        dr["Importe"] = valor;
                        dr["Depositado"] = depositado;
                        // Example: a Total of 900 over 3 units with a deposit of 300 gives Importe
                        // 300 and Depositado 100; with Pagos 50 the Saldo is 300 - (100 + 50) =
                        // 150.
                        dr["Saldo"] = valor - (depositado + Convert.ToDecimal(dr["Pagos"]));
                        dtContratos.Rows.Add(dr);
                    }
                }                
            }
            this.bs_contratos.DataSource = dtContratos;
            this.reportViewer1.RefreshReport();
        }
    }
}
