/*
 * Lists every hotel unit for one date with the guest occupying it and the money owed on that
 * guest's reservation, and shows the list in the embedded OcupacionBalneario report. Form1_Shown
 * loads the day's stays into _lista, walks the units from ctrlUnidades, uses Buscar to match each
 * unit to its stay and adds one row per unit, whether occupied or free. A reservation's amounts
 * are written only once even if it covers several units. Their sums go to the report as the
 * TotalReservas, TotalSaldo and TotalDepositado parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using CONTROLADORA;
using CLASES;

namespace REPORTES
{
    public class OcupacionBalnearioFrm : Form
    {
        private DateTime _fecha;
        /// <summary>
        /// Filled by Form1_Shown and read by Buscar, so it must be loaded before any unit lookup.
        /// </summary>
        private List<cEstadiaCompleja> _lista;
        private ReportViewer reportViewer1;
        private dt_base dt_base;
        private BindingSource bs_ocupaciones;
        private IContainer components = null;

        public OcupacionBalnearioFrm(DateTime Fecha)
        {
            _fecha = Fecha;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Linear search that returns the first stay whose Lugar equals the given unit under ==, or
        /// null when the unit is free that day.
        /// </summary>
        private cEstadiaCompleja Buscar(cUnidad obj)
        {
            foreach (cEstadiaCompleja estadia in _lista)
            {
                if (estadia.Lugar == obj)
                    return estadia;
            }
            return null;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            ctrlReservas controlador = new ctrlReservas();
            _lista = controlador.OcupacionesDelDia(_fecha);
            
            DataTable table = new DataTable();

            table.Columns.Add("Nro", typeof(string));
            table.Columns.Add("Nombre", typeof(string));
            table.Columns.Add("Unidad", typeof(string));                        
            // These column names come from the typed OCUPACIONES table so the report fields match.
            // The rows below index these columns by literal names, which must stay equal to those
            // column names.
            table.Columns.Add(this.dt_base.OCUPACIONES.SaldoColumn.ColumnName, typeof(decimal));
            table.Columns.Add(this.dt_base.OCUPACIONES.DepositoColumn.ColumnName, typeof(decimal));
            table.Columns.Add(this.dt_base.OCUPACIONES.TotalColumn.ColumnName, typeof(decimal));
            table.Columns.Add(this.dt_base.OCUPACIONES.ObservacionesColumn.ColumnName, typeof(string));

            DataRow row = null;
            cEstadiaCompleja estadia = null;
            ctrlUnidades controlUnidades = new ctrlUnidades();
            decimal TotalRes = 0, TotalSaldo = 0, TotalDep = 0;
            
            // Maps a reservation ID to the name of the first unit it was shown on.
            Dictionary<int, string> reservasProcesadas = new Dictionary<int, string>();
            foreach (cUnidad hab in controlUnidades.DevolverListaHotel())
            {
                estadia = Buscar(hab);
                row = table.NewRow();
                if (estadia != null)
                {
                    row["Nro"] = estadia.Reserva().ID();
                    row["Nombre"] = estadia.Reserva().Cliente.Nombre;
                    row["Unidad"] = estadia.Lugar.Nombre;
                    row["Observaciones"] = estadia.Reserva().Observaciones;

                    // A reservation that spans units is charged on its first row only. If
                    // reservation 7 holds units A and B, A shows its balance, deposits and total,
                    // while B shows zeros and "Ver unidad A", so the three totals count the
                    // reservation once.
                    if (!reservasProcesadas.ContainsKey(estadia.Reserva().ID()))
                    {
                        row["Saldo"] = estadia.Reserva().TotalRestante();
                        row["Deposito"] = estadia.Reserva().TotalPagos();
                        row["Total"] = estadia.Reserva().TotalEstadia();
                        reservasProcesadas[estadia.Reserva().ID()] = estadia.Lugar.Nombre;                        
                        TotalSaldo = TotalSaldo + estadia.Reserva().TotalRestante();
                        TotalDep = TotalDep + estadia.Reserva().TotalPagos();
                        TotalRes = TotalRes + estadia.Reserva().TotalEstadia();  
                    }
                    else
                    {
                        row["Observaciones"] = "Ver unidad "+ reservasProcesadas[estadia.Reserva().ID()];
                        row["Saldo"] = 0;
                        row["Deposito"] = 0;
                        row["Total"] = 0;
                    }
                }
                else
                { 
                    // Free units still get a row with blank text and zero amounts, so every unit
                    // appears in the report.
                    row["Nro"] = "";
                    row["Nombre"] = "";
                    row["Unidad"] = hab.Nombre;
                    row["Saldo"] = 0;
                    row["Deposito"] = 0;
                    row["Total"] = 0;
                    row["Observaciones"] = "";
                }
                table.Rows.Add(row);
            }                        
            this.bs_ocupaciones.DataSource = table;
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", _fecha.ToShortDateString()));
            // Totals are passed as text in the current culture's decimal format.
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalReservas", TotalRes.ToString()));                        
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalSaldo", TotalSaldo.ToString()));
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("TotalDepositado", TotalDep.ToString()));                        
            this.reportViewer1.RefreshReport();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.dt_base = new REPORTES.dt_base();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.bs_ocupaciones = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_ocupaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // dt_base
            // 
            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "Ocupaciones";
            reportDataSource1.Value = this.bs_ocupaciones;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.OcupacionBalneario.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // bs_ocupaciones
            // 
            this.bs_ocupaciones.DataMember = "OCUPACIONES";
            this.bs_ocupaciones.DataSource = this.dt_base;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.Name = "OcupacionBalnearioFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Ocupacion del dia";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_ocupaciones)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
