/*
 * Lists every hotel unit for one date with the occupying reservation, guest count, meal regime and
 * remaining balance, and shows the list in the embedded Ocupacion report. Form1_Shown loads the
 * day's stays into _lista, walks the units from ctrlUnidades, uses Buscar to pair each unit with
 * its stay and adds one row per unit, filling blanks for free units. The filled table replaces the
 * binding source's data, and the date is sent as the Fecha parameter.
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
    public class OcupacionFrm : Form
    {
        private DateTime _fecha;
        private List<cEstadiaCompleja> _lista;
        private ReportViewer reportViewer1;
        private dt_base dt_base;
        private BindingSource bs_in;
        private IContainer components = null;

        public OcupacionFrm(DateTime Fecha)
        {
            _fecha = Fecha;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Returns the first stay in _lista whose Lugar equals the given unit, or null when the
        /// unit is free; Form1_Shown must load _lista first.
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
            table.Columns.Add("Pax", typeof(int));
            table.Columns.Add("Regimen", typeof(string));
            table.Columns.Add("Deposito", typeof(string));
            table.Columns.Add("Origen", typeof(string));                        

            DataRow row = null;
            cEstadiaCompleja estadia = null;
            ctrlUnidades controlUnidades = new ctrlUnidades();
            
            foreach (cUnidad hab in controlUnidades.DevolverListaHotel())
            {
                estadia = Buscar(hab);
                row = table.NewRow();
                // Reservations covering several units are repeated in full on each of their rows;
                // nothing here merges them.
                if (estadia != null)
                {
                    row["Nro"] = estadia.Reserva().ID();
                    row["Nombre"] = estadia.Reserva().Cliente.Nombre;
                    row["Unidad"] = estadia.Lugar.Nombre;                    
                    // Regime codes: sinPension gives "Des", pensionCompleta gives "PC", any other
                    // non-zero value gives "MP", and a zero value gives "Nin".
                    if (eComida.sinPension == estadia.Reserva().Comida())
                        row["Regimen"] = "Des";
                    else if (eComida.pensionCompleta == estadia.Reserva().Comida())
                        row["Regimen"] = "PC";
                    else if (!(eComida.pensionCompleta == estadia.Reserva().Comida() || 0 == estadia.Reserva().Comida()))
                        row["Regimen"] = "MP";                                        
                    else
                        row["Regimen"] = "Nin";                    
                    row["Pax"] = estadia.Pax;
                    // The Deposito column receives TotalRestante(), the reservation's remaining
                    // balance, not the amount paid.
                    row["Deposito"] = estadia.Reserva().TotalRestante();
                    row["Origen"] = estadia.Reserva().Observaciones;
                }
                else
                { 
                    row["Nro"] = "";
                    row["Nombre"] = "";
                    row["Unidad"] = hab.Nombre;
                    row["Regimen"] = "";
                    row["Pax"] = 0;
                    row["Deposito"] = "";
                    row["Origen"] = "";
                }                
                table.Rows.Add(row);
            }
                        
            this.bs_in.DataSource = table;            
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", _fecha.ToShortDateString()));            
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

        /// <summary>
        /// No component container is created here, so components stays null and Dispose only calls
        /// the base. The report's "IN" data source is bound to bs_in.
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.dt_base = new REPORTES.dt_base();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.bs_in = new System.Windows.Forms.BindingSource();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_in)).BeginInit();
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
            reportDataSource1.Name = "IN";
            reportDataSource1.Value = this.bs_in;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.Ocupacion.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // bs_in
            // 
            this.bs_in.DataMember = "CHECK-IN";
            this.bs_in.DataSource = this.dt_base;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.Name = "OcupacionFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Ocupacion del dia";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_in)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
