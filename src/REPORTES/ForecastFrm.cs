/*
 * Builds a day-by-day occupancy forecast for a date range and shows it in the embedded Forecast
 * report. Form1_Shown asks ctrlReservas for each day's occupied stays and checkouts, and asks
 * ctrlUnidades for the hotel's unit count. It then fills one table row per day with arrivals,
 * departures, occupied and free units, the daily ADR, percentages, guest count and meal counts.
 * CountDesayuno supplies the breakfast column, which lags one day behind occupancy. The finished
 * table and a date-range parameter are handed to the report viewer.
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
    public class ForecastFrm : Form
    {
        private DateTime _desde, _hasta;
        private ReportViewer reportViewer1;
        private dt_base dt_base;
        private BindingSource bs_forecast;
        private IContainer components = null;

        public ForecastFrm(DateTime desde, DateTime hasta)
        {
            _desde = desde;
            _hasta = hasta;

            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Sums Pax over the stays whose reservation has a non-zero meal value; for example, stays
        /// of 2 and 3 guests with meals plus one of 4 without meals give 5.
        /// </summary>
        private int CountDesayuno(List<cEstadiaCompleja> lista)
        {
            int result=0;
            List<cEstadiaCompleja> listaCompletos = lista.FindAll(delegate(cEstadiaCompleja aux) { return aux.Reserva().Comida()>0; });
            foreach (cEstadiaCompleja estadia in listaCompletos)
                result += estadia.Pax;
            return result;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            ctrlReservas controlador = new ctrlReservas();
            List<cEstadiaCompleja> OcupacionDelDia, CheckOutLuego;

            int Check_ins;
            DataTable table = new DataTable();

            table.Columns.Add("Date", typeof(DateTime));
            table.Columns.Add("In", typeof(int));
            table.Columns.Add("Out", typeof(int));
            table.Columns.Add("OcupationQuantity", typeof(int));
            table.Columns.Add("FreeQuantity", typeof(int));
            table.Columns.Add("ADR", typeof(decimal));
            table.Columns.Add("FreePercent", typeof(decimal));
            table.Columns.Add("OccupationPercent1", typeof(decimal));
            table.Columns.Add("PaxQuantity", typeof(int));
            table.Columns.Add("Desayuno", typeof(int));
            table.Columns.Add("MediaPesion", typeof(int));
            table.Columns.Add("PensionCompleta", typeof(int));
            
            DataRow row = null;                          
            int cant, Completos, MediaPension, Total;
            decimal porcentaje;

            // Breakfast for a day is counted from the stays of the night before. The first row is
            // therefore seeded from the day before _desde, and each later row uses the count taken
            // at the end of the previous iteration.
            int Desayuno = CountDesayuno(controlador.OcupacionesDelDia(_desde.AddDays(-1)));
            int cantUnidadesTotal;
                                    
            cantUnidadesTotal = new ctrlUnidades().DevolverListaHotel().Count;
            // The loop advances _desde itself, so the start date is kept here for the report's
            // date-range label.
            DateTime Desde_ReportForecast = _desde;
            // The end date is exclusive: a range from the 1st to the 4th gives rows for the 1st,
            // 2nd and 3rd.
            while (_desde < _hasta)
            {
                OcupacionDelDia = controlador.OcupacionesDelDia(_desde);
                CheckOutLuego = controlador.Check_Out(_desde, false);
                Check_ins = 0; Total = 0; MediaPension = 0; Completos = 0;
                row = table.NewRow();
                row["Date"] = _desde;
                foreach (cEstadiaCompleja estadia in OcupacionDelDia)
                {
                    if (estadia.IsCheckIn(_desde))
                        Check_ins++;
                    Total += estadia.Pax;
                    // Guests with sinPension add to no meal column, pensionCompleta adds to
                    // Completos, any other non-zero regime adds to MediaPension, and a zero value
                    // is counted nowhere.
                    if (eComida.sinPension == estadia.Reserva().Comida())
                    { }
                    else if (eComida.pensionCompleta == estadia.Reserva().Comida())
                        Completos += estadia.Pax;
                    else if (!(eComida.pensionCompleta == estadia.Reserva().Comida() || 0 == estadia.Reserva().Comida()))
                        MediaPension += estadia.Pax;
                }
                
                row["In"] = Check_ins;
                row["Out"] = CheckOutLuego.Count;
                row["OcupationQuantity"] = OcupacionDelDia.Count;
                row["FreeQuantity"] = cantUnidadesTotal - OcupacionDelDia.Count;
                row["ADR"] = controlador.CalcularADRDiario(OcupacionDelDia);
                cant = OcupacionDelDia.Count;
                // Decimal division keeps the fraction: 12 occupied of 40 units gives 0.3, so after
                // rounding to one decimal the row shows 30.0 occupied and 70.0 free.
                porcentaje = (Convert.ToDecimal(cant) / Convert.ToDecimal(cantUnidadesTotal));
                porcentaje = porcentaje * 100;
                row["FreePercent"] = Math.Round(100 - porcentaje, 1);
                row["OccupationPercent1"] = Math.Round(porcentaje, 1);
                row["PaxQuantity"] = Total;
                row["Desayuno"] = Desayuno;
                row["MediaPesion"] = MediaPension;
                row["PensionCompleta"] = Completos;
                table.Rows.Add(row);
                // Computed after the row is added, so this day's meal guests become the next day's
                // breakfast figure.
                Desayuno = CountDesayuno(OcupacionDelDia);
                _desde = _desde.AddDays(1);
            }
            this.bs_forecast.DataSource = table;

            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", Desde_ReportForecast.ToShortDateString() + " al " + _hasta.ToShortDateString()));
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
            this.bs_forecast = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_forecast)).BeginInit();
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
            reportDataSource1.Name = "FORECAST";
            reportDataSource1.Value = this.bs_forecast;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.Forecast.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // bs_forecast
            // 
            this.bs_forecast.DataMember = "FORECAST";
            this.bs_forecast.DataSource = typeof(REPORTES.dt_base);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.Name = "ForecastFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "FORECAST";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_forecast)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
