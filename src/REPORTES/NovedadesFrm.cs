/*
 * Shows the occupancy report for one date. The constructor keeps the date, and Load first renders
 * the viewer with the designer's empty binding. Shown then asks ctrlReservas for that day's stays,
 * copies them into a four-column DataTable, sorts it by unit, and rebinds it before rendering
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using Microsoft.Reporting.WinForms;
using System.Drawing.Imaging;

namespace REPORTES
{
    public partial class NovedadesFrm : Form
    {
        DateTime _fecha;
        public NovedadesFrm(DateTime Fecha)
        {
            // Stored before InitializeComponent so it is ready when Shown builds the report.
            _fecha = Fecha;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
          

            this.reportViewer1.RefreshReport();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            ctrlReservas ctrl = new ctrlReservas();
            List<cEstadiaCompleja> ocupaciones = ctrl.OcupacionesDelDia(_fecha);

            DataTable tabla = new DataTable();
            tabla.Columns.Add("DNI", typeof(string));
            tabla.Columns.Add("NombreCliente", typeof(string));
            tabla.Columns.Add("Unidad", typeof(string));
            tabla.Columns.Add("Pax", typeof(int));
          
            DataRow fila = null;



            // One row per stay; an empty list leaves the table empty and the report renders with
            // no rows.
            foreach (cEstadiaCompleja aux in ocupaciones)
            {
                fila = tabla.NewRow();
                fila["DNI"] = aux.Reserva().Cliente.DNI;
                fila["NombreCliente"] = aux.Reserva().Cliente.Nombre;
                fila["Unidad"] = aux.Lugar.Nombre;
                fila["Pax"] = aux.Pax;
                tabla.Rows.Add(fila);
            }

            DataView vista = new DataView(tabla);
            // Rows reach the report ordered by unit name as text, so "10" comes before "9".
            vista.Sort = "Unidad";
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", _fecha.ToShortDateString()));
            bs_novedades.DataSource = vista;
            
            reportViewer1.RefreshReport();
        }
    }
}
