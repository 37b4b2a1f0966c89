/*
 * Builds a printable list for one day. It takes that day's reservations and keeps each additional
 * stay whose place has the type looked up with ID 4. Each kept stay is paired with one of the
 * reservation's complex stays for unit and pax, and the rows are shown, sorted by unit, in an
 * embedded report. The constructor only stores the date; the data is loaded in the Shown handler,
 * after Load has already rendered the report once with the designer-bound source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using CONTROLADORA;
using CLASES;

namespace REPORTES
{
    public class BolsoPlayeroFrm : Form
    {
        /// <summary>
        /// Day passed to ReservasDelDia and shown as the report's Fecha parameter.
        /// </summary>
        DateTime _fecha;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private dt_base dt_base;
        private System.Windows.Forms.BindingSource bs_novedades;
        private System.ComponentModel.IContainer components = null;
        public BolsoPlayeroFrm(DateTime Fecha)
        {
            _fecha = Fecha;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            ctrlReservas controlReservas = new ctrlReservas();
            ctrlTiposLugares controlTipos = new ctrlTiposLugares();
            List<cReserva> Lista = controlReservas.ReservasDelDia(_fecha);
            DataTable Tabla = new DataTable();
            Tabla.Columns.Add("DNI", typeof(string));
            Tabla.Columns.Add("NombreCliente", typeof(string));
            Tabla.Columns.Add("Unidad", typeof(string));
            Tabla.Columns.Add("Pax", typeof(int));
            DataRow fila = null;
            int Cant;
            cTipoLugar TipoADC = controlTipos.Buscar(4);
            foreach (cReserva obj in Lista)
            {
                // Cant counts this reservation's matching additionals that have already taken a
                // complex stay, so the nth match gets the nth complex stay; e.g. with complex
                // stays A and B and three matches, the units come out A, B, B.
                Cant = 0;
                foreach (cEstadia aten in obj.Adicionales())
                {
                    if (aten.Lugar.Tipo() == TipoADC)
                    {
                        fila = Tabla.NewRow();
                        fila["DNI"] = obj.Cliente.DNI;
                        fila["NombreCliente"] = obj.Cliente.Nombre;
                        if (obj.EstadiasComplejas().Count > Cant)
                        {
                            fila["Unidad"] = obj.EstadiasComplejas()[Cant].Lugar.Nombre;
                            fila["Pax"] = obj.EstadiasComplejas()[Cant].Pax;
                            Cant++;
                        }
                        else
                        {
                            // Reached only once Cant has reached the count of complex stays, so if
                            // any exist Cant is at least 1 and Cant - 1 is the last one; with
                            // none, the additional's own place is used with pax 0.
                            if (obj.EstadiasComplejas().Count != 0)
                            {
                                fila["Unidad"] = obj.EstadiasComplejas()[Cant - 1].Lugar.Nombre;
                                fila["Pax"] = obj.EstadiasComplejas()[Cant - 1].Pax;
                            }
                            else
                            {
                                fila["Unidad"] = aten.Lugar.Nombre;
                                fila["Pax"] = "0";
                            }
                        }
                        Tabla.Rows.Add(fila);
                    }
                }
            }
            DataView dataView = new DataView(Tabla);
            // Sorting the view rather than the table orders rows by unit in the report, and the
            // view replaces the designer table as the binding's source.
            dataView.Sort = "Unidad";
            reportViewer1.LocalReport.SetParameters(
                new ReportParameter("Fecha", _fecha.ToShortDateString()));
            bs_novedades.DataSource = dataView;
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
            this.dt_base = new dt_base();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.bs_novedades = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_novedades)).BeginInit();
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
            reportDataSource1.Name = "Novedades";
            reportDataSource1.Value = this.bs_novedades;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.BolsoPlayero.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // bs_novedades
            // 
            this.bs_novedades.DataMember = "NOVEDADES";
            this.bs_novedades.DataSource = this.dt_base;
            // 
            // BolsoPlayeroFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.Name = "BolsoPlayeroFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Bolso Playero";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_novedades)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
