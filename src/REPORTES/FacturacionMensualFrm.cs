/*
 * Builds a monthly billing report for the month of a cCaja's date. When the form is shown, it
 * walks every reservation, keeps those that are not cancelled and whose last night falls in that
 * month, and turns each stay of the closed ones into a row bound to "Facturaciones". Open
 * reservations are collected and listed in a message box after the report renders. A separate pass
 * over the cash register's income operations sums the "Consumos externos" amounts into the
 * Externos parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using CONTROLADORA;
using CLASES;

namespace REPORTES
{
    public class FacturacionMensualFrm : Form
    {
        ctrlReservas ctrl = new ctrlReservas();
        private cCaja _oCaja;
        private DateTime _fecha;
        private ReportViewer reportViewer1;
        private dt_base dt_base;
        private BindingSource bs_facturaciones;
        private IContainer components = null;

        public FacturacionMensualFrm(cCaja obj)
        {
            _oCaja = obj;
            // Only the month and year of this date select reservations, and the day is used only
            // to find the first of the month.
            _fecha = _oCaja.Fecha;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            reportViewer1.RefreshReport();
        }

        private DataTable CrearDataTable()
        {
            return new DataTable()
            {
                Columns = {
                    {"Hotel", typeof(string)},
                    {"Unidad", typeof(string)},
                    {"Importe", typeof(decimal)},
                    {"Varios", typeof(decimal)},
                    {"Nro", typeof(string)}
                }
            };
        }

        /// <summary>
        /// Hotel is "Inmobiliaria" for cUnidadExterna places and "HOTEL" otherwise. When contartodo
        /// is true, Varios holds the whole reservation's sales plus additional items; otherwise it
        /// is 0, so these extras appear on one row per reservation instead of on every stay.
        /// </summary>
        private DataRow CrearFila(DataTable tabla, cEstadiaCompleja obj, bool contartodo)
        {
            DataRow dr = tabla.NewRow();
            if (obj.Lugar is cUnidadExterna) dr["Hotel"] = "Inmobiliaria";
            else dr["Hotel"] = "HOTEL";
            dr["Unidad"] = obj.Lugar.Nombre;
            dr["Importe"] = obj.Importe;
            dr["Nro"] = obj.Reserva().ID().ToString();
            if (contartodo)
                dr["Varios"] = obj.Reserva().TotalVentas() + obj.Reserva().TotalItemsAdicionales();
            else
                dr["Varios"] = 0;
            return dr;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            Text = _oCaja.ToString();
            ctrlReservas ctrl = new ctrlReservas();
            DataTable tabla = CrearDataTable();
            bool cargarventa = true;

            ctrlOcupaciones ctrlocu = new ctrlOcupaciones();
            // Adding 1 minus the day gives the first of the month: 17 March shifts by -16 to 1
            // March, and the upper bound is 1 April.
            ctrlocu.CargarDesde(_fecha.AddDays(-_fecha.Day + 1), _fecha.AddDays(-_fecha.Day + 1).AddMonths(1));

            DateTime hasta;
            List<cReserva> _abiertas = new List<cReserva>();
            foreach (cReserva RES in ctrl.DevolverLista())
            {
                // Hasta minus one day is the last night, so a reservation ending on 1 April is
                // billed in March.
                hasta = RES.Hasta.AddDays(-1);
                if (!RES.Estado.Cancelada && (hasta.Month == _fecha.Month && hasta.Year == _fecha.Year))
                {
                    if (RES.Cerrada())
                    {
                        // Reset for each reservation so that only its first stay carries the
                        // extras, since the flag is cleared after that stay's row is built.
                        cargarventa = true;
                        // Called on the reservation before CrearFila reads TotalVentas from it.
                        ctrl.CargarVentas(RES);
                        foreach (cEstadiaCompleja EST in RES.EstadiasComplejas())
                        {
                            tabla.Rows.Add(CrearFila(tabla, EST, cargarventa));
                            cargarventa = false;
                        }
                    }
                    else
                        _abiertas.Add(RES);
                }
            }

            decimal externos = 0;
            foreach (cOperacion oper in _oCaja.Operaciones())
            {
                if (oper.EsIngreso())
                {
                    // Only income operations whose subconcept description equals this text
                    // exactly, with case-sensitive comparison, are added.
                    if (oper.Subconcepto.Descripcion == "Consumos externos")
                        externos += oper.Importe;
                }
            }

            reportViewer1.LocalReport.SetParameters(new ReportParameter("Nombre", _oCaja.ToString()));
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Externos", externos.ToString()));
            bs_facturaciones.DataSource = tabla;
            reportViewer1.LocalReport.DisplayName = "Facturacion mensual " + _oCaja.ToString();
            reportViewer1.RefreshReport();
            // Shown after RefreshReport, so the report is already displayed. Each entry ends with
            // a comma, including the last.
            if (_abiertas.Count > 0)
            {
                string nros = "";
                foreach (cReserva res in _abiertas)
                    nros += res.Nro + " Cliente: " + res.Cliente.Nombre + ",";
                MessageBox.Show("Se encontraron reservas sin cerrar: " + nros);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ReportDataSource dsFacturaciones = new ReportDataSource();
            bs_facturaciones = new BindingSource(components);
            this.dt_base = new dt_base();
            reportViewer1 = new ReportViewer();
            ((ISupportInitialize)bs_facturaciones).BeginInit();
            ((ISupportInitialize)this.dt_base).BeginInit();
            SuspendLayout();

            bs_facturaciones.DataMember = "FACTURACIONES";
            bs_facturaciones.DataSource = this.dt_base;

            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            reportViewer1.Dock = DockStyle.Fill;
            dsFacturaciones.Name = "Facturaciones";
            dsFacturaciones.Value = bs_facturaciones;
            reportViewer1.LocalReport.DataSources.Add(dsFacturaciones);
            reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.FacturacionMensual.rdlc";
            reportViewer1.Location = new Point(10, 10);
            reportViewer1.Name = "reportViewer1";
            reportViewer1.Size = new Size(766, 486);
            reportViewer1.TabIndex = 0;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(166, 70, 134);
            ClientSize = new Size(786, 506);
            Controls.Add(reportViewer1);
            Name = "FacturacionMensualFrm";
            Padding = new Padding(10);
            Text = "Facturación del mes";
            Load += new EventHandler(Form1_Load);
            Shown += new EventHandler(Form1_Shown);
            ((ISupportInitialize)bs_facturaciones).EndInit();
            ((ISupportInitialize)this.dt_base).EndInit();
            ResumeLayout(false);
        }
    }
}
