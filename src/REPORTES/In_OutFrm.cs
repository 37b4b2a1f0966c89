/*
 * Shows the daily arrivals and departures report for one date. When the form is shown,
 * ctrlReservas supplies the stays checking in and the stays checking out on that date. Each list
 * is flattened into its own DataTable and bound through bs_in and bs_out to the report sources
 * "IN" and "OUT". The date is then passed as the Fecha parameter before the report is refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using CLASES;

namespace REPORTES
{
    public class In_OutFrm : Form
    {
        private DateTime _fecha;
        private ReportViewer reportViewer1;
        private BindingSource bs_in;
        private dt_base dt_base;
        private BindingSource bs_out;
        private IContainer components = null;

        public In_OutFrm(DateTime Fecha)
        {
            _fecha = Fecha;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            reportViewer1.RefreshReport();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            CONTROLADORA.ctrlReservas ctrl = new CONTROLADORA.ctrlReservas();
            List<cEstadiaCompleja> _in = ctrl.Check_In(_fecha);

            // The table is built by hand, and its column names must match the fields the "IN"
            // dataset of the report reads. Pax is the only integer column.
            DataTable tabin = new DataTable();
            tabin.Columns.Add("Nro", typeof(string));
            tabin.Columns.Add("Nombre", typeof(string));
            tabin.Columns.Add("Unidad", typeof(string));
            tabin.Columns.Add("Pax", typeof(int));
            tabin.Columns.Add("Regimen", typeof(string));
            tabin.Columns.Add("Deposito", typeof(string));
            tabin.Columns.Add("Origen", typeof(string));
            // Reused as the row variable for both tables.
            DataRow drin = null;
            // One row per stay, so a reservation with several stays arriving that day repeats its
            // number, client and amounts on each row.
            foreach (cEstadiaCompleja EST in _in)
            {
                drin = tabin.NewRow();
                drin["Nro"] = EST.Reserva().ID();
                drin["Nombre"] = EST.Reserva().Cliente.Nombre;
                drin["Unidad"] = EST.Lugar.Nombre;
                drin["Regimen"] = EST.Reserva().Comida();
                drin["Pax"] = EST.Pax;
                // Deposito shows the reservation's TotalRestante, the same value the departure
                // table shows as Deuda.
                drin["Deposito"] = EST.Reserva().TotalRestante();
                drin["Origen"] = EST.Reserva().Origen;
                tabin.Rows.Add(drin);
            }
            bs_in.DataSource = tabin;

            // The arrivals list variable is reused for the departures, and Check_Out is called
            // with its second argument set to true.
            _in = ctrl.Check_Out(_fecha, true);
            DataTable tabout = new DataTable();
            tabout.Columns.Add("Nro", typeof(string));
            tabout.Columns.Add("Nombre", typeof(string));
            tabout.Columns.Add("Unidad", typeof(string));
            tabout.Columns.Add("Deuda", typeof(string));
            foreach (cEstadiaCompleja EST in _in)
            {
                drin = tabout.NewRow();
                drin["Nro"] = EST.Reserva().ID();
                drin["Nombre"] = EST.Reserva().Cliente.Nombre;
                drin["Unidad"] = EST.Lugar.Nombre;
                drin["Deuda"] = EST.Reserva().TotalRestante();
                tabout.Rows.Add(drin);
            }
            bs_out.DataSource = tabout;


            // Formatted with the current culture's short date pattern.
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", _fecha.ToShortDateString()));
            reportViewer1.RefreshReport();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ReportDataSource dsIn = new ReportDataSource();
            ReportDataSource dsOut = new ReportDataSource();
            bs_in = new BindingSource(components);
            this.dt_base = new dt_base();
            bs_out = new BindingSource(components);
            reportViewer1 = new ReportViewer();
            ((ISupportInitialize)bs_in).BeginInit();
            ((ISupportInitialize)this.dt_base).BeginInit();
            ((ISupportInitialize)bs_out).BeginInit();
            SuspendLayout();

            bs_in.DataMember = "CHECK-IN";
            bs_in.DataSource = this.dt_base;

            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            bs_out.DataMember = "CHECK-OUT";
            bs_out.DataSource = this.dt_base;

            reportViewer1.Dock = DockStyle.Fill;
            dsIn.Name = "IN";
            dsIn.Value = bs_in;
            dsOut.Name = "OUT";
            dsOut.Value = bs_out;
            reportViewer1.LocalReport.DataSources.Add(dsIn);
            reportViewer1.LocalReport.DataSources.Add(dsOut);
            reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.In-Out.rdlc";
            reportViewer1.Location = new Point(10, 10);
            reportViewer1.Name = "reportViewer1";
            reportViewer1.Size = new Size(766, 486);
            reportViewer1.TabIndex = 0;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(166, 70, 134);
            ClientSize = new Size(786, 506);
            Controls.Add(reportViewer1);
            Name = "In_OutFrm";
            Padding = new Padding(10);
            Text = "IN-OUT";
            Load += new EventHandler(Form1_Load);
            Shown += new EventHandler(Form1_Shown);
            ((ISupportInitialize)bs_in).EndInit();
            ((ISupportInitialize)this.dt_base).EndInit();
            ((ISupportInitialize)bs_out).EndInit();
            ResumeLayout(false);
        }
    }
}
