/*
 * Shows the withdrawal notices report for one date and place type. When the form is first shown,
 * it asks the reservations controller for the stays leaving that day. It then fills the report's
 * letterhead parameters from the hotel or real-estate configuration and spreads the stays over
 * three tables, which are bound to the report's three data sources. If no stays come back, or any
 * step throws, the message is shown and the form closes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;


namespace REPORTES
{
    public partial class AvisosDeRetiroFrm : Form
    {
        /// <summary>
        /// Stores the date and type before InitializeComponent, so both are set by the time Shown
        /// fires.
        /// </summary>
        public AvisosDeRetiroFrm(DateTime Fecha, CLASES.cTipoLugar tipo)
        {
            _fecha = Fecha;
            _tipo = tipo;
            InitializeComponent();
        }
        private DateTime _fecha;
        private CLASES.cTipoLugar _tipo;
        /// <summary>
        /// Renders once on load with the designer's bindings; Form1_Shown later swaps in the real
        /// tables and renders again.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            reportViewer1.RefreshReport();
        }
        /// <summary>
        /// All three tables share this four-string-column schema, and CrearFila writes to these
        /// column names.
        /// </summary>
        private DataTable CrearDataTable()
        {
            DataTable retorno = new DataTable();
            retorno.Columns.Add("Nro",typeof(string));
            retorno.Columns.Add("Cliente",typeof(string));
            retorno.Columns.Add("Unidad",typeof(string));
            retorno.Columns.Add("Estadia",typeof(string));
            return retorno;
        }
        /// <summary>
        /// Fills one row of the given table without adding it. Nro is the reservation ID, and
        /// Estadia joins the two short dates with " al ".
        /// </summary>
        private DataRow CrearFila(DataTable tabla,CLASES.cEstadia obj)
        {
            DataRow row = tabla.NewRow();
            row["Nro"] = obj.Reserva().ID();
            row["Cliente"] = obj.Reserva().Cliente.Nombre;
            row["Unidad"] = obj.Lugar.Nombre;
            row["Estadia"] = obj.Desde.ToShortDateString() +" al "+obj.Hasta.ToShortDateString();

            return row;
        }
        private void Form1_Shown(object sender, EventArgs e)
        {
            try
            {
                CONTROLADORA.ctrlReservas ctrl = new CONTROLADORA.ctrlReservas();

                List<CLASES.cEstadiaCompleja> lista = ctrl.Retiros(_fecha,_tipo);

                if (lista.Count != 0)
                {
                    // Only the exact description "Hotel" selects the hotel letterhead; every other
                    // type uses the real-estate one. Imagen is set only when a logo exists, and is
                    // passed as a Base64 string.
                    if (_tipo.Descripcion=="Hotel")
                    {
                        this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Nombre", CLASES.cConfiguracion.Hotel.Nombre));
                        this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Slogan", CLASES.cConfiguracion.Hotel.Slogan));
                        if (CLASES.cConfiguracion.Hotel.Logo != null)
                            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Imagen", Convert.ToBase64String(CLASES.cConfiguracion.Hotel.Logo)));
                    }
                    else
                    {
                        this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Nombre", CLASES.cConfiguracion.Inmobiliaria.Nombre));
                        this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Slogan", CLASES.cConfiguracion.Inmobiliaria.Slogan));
                        if (CLASES.cConfiguracion.Inmobiliaria.Logo != null)
                            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Imagen", Convert.ToBase64String(CLASES.cConfiguracion.Inmobiliaria.Logo)));
                    }

                    this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Texto", CLASES.cConfiguracion.TextoCheckOut));

                    List<DataTable> listaTablas = new List<DataTable>();
                    listaTablas.Add(CrearDataTable());
                    listaTablas.Add(CrearDataTable());
                    listaTablas.Add(CrearDataTable());

                    // Round-robin over the three tables: i cycles 0,1,2,0 and so on. With five
                    // stays, table 0 gets the 1st and 4th, table 1 the 2nd and 5th, and table 2
                    // the 3rd.
                    int i = 0;
                    foreach (CLASES.cEstadiaCompleja obje in lista)
                    {
                        listaTablas[i].Rows.Add(CrearFila(listaTablas[i], obje));
                        if (i==2)
                            i=-1;
                        i++;
                    }
                    this.bs_retiro0.DataSource = listaTablas[0];
                    this.bs_retiro1.DataSource = listaTablas[1];
                    this.bs_retiro2.DataSource = listaTablas[2];
                }
                else
                {
                    // Thrown so that the catch below reports the empty result and closes the form.
                    throw new Exception("No se encontraron estadias en "+_tipo.Descripcion+" que se retiren el "+_fecha.ToShortDateString());
                } 
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", _fecha.ToShortDateString()));
                
                this.reportViewer1.RefreshReport();

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Mensaje de aviso");
                this.Close();
            }

        }



    }
}
