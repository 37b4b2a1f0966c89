/*
 * Prints a reservation's account statement as two tables, consumptions and payments. Form1_Shown
 * loads the reservation's sales, items and payments through the controllers. It builds consumption
 * rows from sale items, from payments whose subconcept is "Pago venta", and from add-on stays that
 * match a stay. It builds payment rows starting with three summary totals, followed by every
 * payment. The CrearFila helpers create rows without adding them, so the caller fills any
 * remaining columns and adds each row. Finally both tables are bound, header parameters such as
 * hotel, reservation number and check-in/out are set, and the report is refreshed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using Microsoft.Reporting.WinForms;

namespace REPORTES
{
    public partial class ResumenDeCuentaFrm : Form
    {
        private cReserva _reserva;
        private string _titulo;
        /// <summary>
        /// This is a separate controller instance from the local one in Form1_Shown; it is used
        /// only for CorrespondeAUnaEstadia.
        /// </summary>
        private ctrlReservas reservas = new ctrlReservas();
        public ResumenDeCuentaFrm(cReserva obj, string titulo)
        {
            _reserva = obj;
            _titulo = titulo;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Cantidad and Precio are text columns, so the numbers written into them are stored as
        /// strings; only Importe is numeric.
        /// </summary>
        private DataTable CrearDataTableConsumos()
        {
            return new DataTable()
            { 
                Columns = {
                    { "Fecha", typeof(string) },                    
                    { "Unidad", typeof(string) },
                    { "Descripcion", typeof(string) },
                    { "Cantidad", typeof(string) },
                    { "Precio", typeof(string) },                    
                    { "Importe", typeof(decimal) },
                }
            };
        }

        private DataTable CrearDataTablePagos()
        {
            return new DataTable()
            { 
                Columns = {
                    { "Fecha", typeof(string) },                    
                    { "Concepto", typeof(string) },
                    { "Subconcepto", typeof(string) },
                    { "Forma", typeof(string) },
                    { "Importe", typeof(decimal) },
                }
            };
        }      

        /// <summary>
        /// Income payments are stored negated, giving them the opposite sign to the summary rows,
        /// which keep their amounts as given.
        /// </summary>
        private DataRow CrearFilaPago(DataTable tabla, cPago obj)
        {
            DataRow dr = tabla.NewRow();
            dr["Fecha"] = obj.Fecha.ToShortDateString() + " " + obj.Fecha.ToShortTimeString();
            dr["Concepto"] = obj.Concepto.ToString();
            dr["Subconcepto"] = obj.Subconcepto.ToString();
            decimal importe = obj.Importe;
            // For quoted payment methods the amount is converted by the rate and rounded to two
            // decimals: 100 at 350.555 gives 35055.50, and Forma reads the method name followed by
            // " a 350.555".
            if (obj.FormaPago.Cotizar) 
            {
                importe = Math.Round(obj.Importe * obj.Cotizacion(), 2);
                dr["Forma"] = obj.FormaPago.Nombre + " a " + obj.Cotizacion();
            }
            else dr["Forma"] = obj.FormaPago.Nombre;                    
            if (obj.EsIngreso()) dr["Importe"] = importe * -1;
            else dr["Importe"] = importe;
            return dr;
        }

        /// <summary>
        /// Builds a summary row with no date or payment method, both shown as "-"; the amount goes
        /// in unchanged.
        /// </summary>
        private DataRow CrearFilaPago(DataTable tabla, string concepto, string subconcepto, decimal importe)
        {
            DataRow dr = tabla.NewRow();
            dr["Fecha"] = "-";
            dr["Concepto"] = concepto;
            dr["Subconcepto"] = subconcepto;
            dr["Importe"] = importe;
            dr["Forma"] = "-";
            return dr;
        }

        /// <summary>
        /// Leaves Fecha and Unidad empty; Form1_Shown fills them from the sale that owns the item.
        /// </summary>
        private DataRow CrearFilaConsumo(DataTable tabla, cItemConsumo obj)
        {
            DataRow dr = tabla.NewRow();
            dr["Descripcion"] = obj.Consumo.Descripcion;
            dr["Cantidad"] = obj.Cant;
            dr["Importe"] = obj.Importe;
            dr["Precio"] = obj.Consumo.Precio;
            return dr;
        }

        /// <summary>
        /// Mirrors a "Pago venta" payment into the consumptions as one unit whose Importe is the
        /// negated payment amount, while Precio keeps the positive amount.
        /// </summary>
        private DataRow CrearFilaConsumo(DataTable tabla, cPago obj)
        {
            DataRow dr = tabla.NewRow();
            dr["Descripcion"] = obj.Subconcepto;
            dr["Cantidad"] = 1;
            dr["Importe"] = obj.Importe * -1;
            dr["Precio"] = obj.Importe;
            dr["Fecha"] = obj.Fecha.ToShortDateString() + " " + obj.Fecha.ToShortTimeString();
            dr["Unidad"] = obj.Ocupacion().Lugar;
            return dr;
        }

        /// <summary>
        /// Lists an add-on stay as one unit priced at its amount and dated by its start.
        /// </summary>
        private DataRow CrearFilaConsumo(DataTable tabla, cEstadia obj)
        {
            DataRow dr = tabla.NewRow();
            dr["Descripcion"] = "Adicional " + obj.Lugar.Nombre;
            dr["Cantidad"] = 1;
            dr["Importe"] = obj.Importe;
            dr["Precio"] = obj.Importe;
            dr["Fecha"] = obj.Desde.ToShortDateString() + " " + obj.Desde.ToShortTimeString();
            dr["Unidad"] = obj.Descripcion;
            return dr;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            ctrlReservas ctrlReservas = new ctrlReservas();
            // CargarVentas runs before Ventas() is iterated, and CargarItemsConsumos runs before
            // each sale's ItemsConsumos(); CargarPagos likewise precedes Pagos().
            ctrlReservas.CargarVentas(_reserva);            
            DataTable dtConsumos = CrearDataTableConsumos();
            DataRow drConsumos = null;
            ctrlVentas ctrlVentas = new ctrlVentas();
            foreach (cVenta venta in _reserva.Ventas())
            {
                ctrlVentas.CargarItemsConsumos(venta);
                foreach (cItemConsumo item in venta.ItemsConsumos())
                {
                    drConsumos = CrearFilaConsumo(dtConsumos, item);
                    drConsumos["Fecha"] = venta.Fecha.ToShortDateString() + " " + venta.Fecha.ToShortTimeString();
                    drConsumos["Unidad"] = venta.Estadia().Lugar;
                    dtConsumos.Rows.Add(drConsumos);
                }                
            }
            ctrlReservas.CargarPagos(_reserva);
            DataTable dtPagos = CrearDataTablePagos();            
            dtPagos.Rows.Add(CrearFilaPago(dtPagos, "Estadia", "Total de estadia", _reserva.TotalEstadiasComplejas()));
            dtPagos.Rows.Add(CrearFilaPago(dtPagos, "Estadia", "Total adicionales", _reserva.TotalItemsAdicionales()));
            dtPagos.Rows.Add(CrearFilaPago(dtPagos, "Estadia", "Total consumos", _reserva.TotalVentas()));
            foreach (cPago obj in _reserva.Pagos())
            {                
                // A "Pago venta" payment appears in both tables: once as a negative consumption
                // and once as a payment.
                if (obj.Subconcepto.Descripcion == "Pago venta") 
                {
                    drConsumos = CrearFilaConsumo(dtConsumos, obj);
                    dtConsumos.Rows.Add(drConsumos);
                }
                drConsumos = CrearFilaPago(dtPagos, obj);                
                dtPagos.Rows.Add(drConsumos);
            }
            foreach (cEstadia obj in _reserva.Adicionales())
            {
                // Only add-on stays that CorrespondeAUnaEstadia accepts are listed as
                // consumptions, and they get no payment row.
                if (reservas.CorrespondeAUnaEstadia(obj))
                {
                    drConsumos = CrearFilaConsumo(dtConsumos, obj);
                    dtConsumos.Rows.Add(drConsumos);
                }
            }
            this.bs_consumos.DataSource = dtConsumos;
            this.bs_pagos.DataSource = dtPagos;
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Titulo", _titulo));
            // The header line reads as hotel name - address - phone/mobile, and check-in and
            // check-out join the reservation dates with the configured hours.
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Establecimiento", cConfiguracion.Hotel.Nombre  + " - " + cConfiguracion.Hotel.Direccion + " - " + cConfiguracion.Hotel.Telefono + "/" + cConfiguracion.Hotel.Celular));
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("NroReserva", _reserva.ID().ToString()));
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("CheckIN", _reserva.Desde.ToShortDateString() + " " + cConfiguracion.HoraCheckIn));
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("CheckOUT", _reserva.Hasta.ToShortDateString() + " " + cConfiguracion.HoraCheckOut));
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Cliente", _reserva.Cliente.Nombre));
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Unidad", ctrlReservas.UnidadDesignada(_reserva)));
            this.reportViewer1.RefreshReport();
        }
    }
}
