/*
 * Renders a registration card for one stay of a reservation. The constructor keeps both the stay
 * and its reservation. Shown fills the header parameters from cConfiguracion.Hotel or
 * cConfiguracion.Inmobiliaria, depending on ctrlReservas.EsHotel, and then adds the client's
 * details. It also builds a voucher table of the reservation's extras that overlap the stay, using
 * Fila for each row. Any exception along the way is shown in a message box, and the report stays
 * as Load first rendered it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using Microsoft.Reporting.WinForms;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace REPORTES
{
    public partial class TarjetaRegistroFrm : Form
    {

        private cReserva _obj;
        private ctrlReservas _ctrl = new ctrlReservas();
        cEstadia _estadia;

        public TarjetaRegistroFrm(cEstadia obj)
        {
            // obj.Reserva() is called here, so obj must not be null.
            _obj = obj.Reserva();
            _estadia = obj;
            InitializeComponent();
        }

     

        private void Form1_Load(object sender, EventArgs e)
        {
          
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Builds one voucher row without adding it; the caller adds it to the same table.
        /// aux.Lugar must be a cAdicional or the cast throws, and Shown's catch turns that into a
        /// message.
        /// </summary>
        DataRow Fila(DataTable tabla, cEstadia aux, string pax)
        {
            DataRow fila = tabla.NewRow();
            fila["Observaciones"] = aux.Descripcion;


            cAdicional adicional = (cAdicional)aux.Lugar;
        
            // For a "Playa" extra the row shows only the type, and the owner's name replaces the
            // stay description in Observaciones. Other types show type and place, e.g. type "X"
            // and place "3" give "X - 3".
            if (adicional.Tipo().Descripcion == "Playa")
            {
                fila["Nombre"] = adicional.Tipo().Descripcion;
                fila["Observaciones"] = adicional.Propietario.Nombre;
            }
            else
                fila["Nombre"] = adicional.Tipo().Descripcion + " - " + aux.Lugar.Nombre;


            // Period as two short dates joined by " al ", in the current culture's date format.
            fila["Valido"] = aux.Desde.ToShortDateString() + " al " + aux.Hasta.ToShortDateString();
            fila["Pax"] = pax;

            return fila;
        }
    

        private void Form1_Shown(object sender, EventArgs e)
        {
            try
            {


                if (_ctrl.EsHotel(_obj))
                {

                    reportViewer1.LocalReport.SetParameters(new ReportParameter("Nombre", cConfiguracion.Hotel.Nombre));
                    reportViewer1.LocalReport.SetParameters(new ReportParameter("Slogan", cConfiguracion.Hotel.Slogan));
                    reportViewer1.LocalReport.SetParameters(new ReportParameter("Unidad", "Habitación : " + _estadia.Lugar.Nombre));

                    // The Imagen parameter is passed as Base64 text and is set only when a logo
                    // exists.
                    if (cConfiguracion.Hotel.Logo != null)
                        reportViewer1.LocalReport.SetParameters(new ReportParameter("Imagen", Convert.ToBase64String(cConfiguracion.Hotel.Logo)));

                }
                else
                {

                    reportViewer1.LocalReport.SetParameters(new ReportParameter("Nombre", cConfiguracion.Inmobiliaria.Nombre));
                    reportViewer1.LocalReport.SetParameters(new ReportParameter("Slogan", cConfiguracion.Inmobiliaria.Slogan));
                    reportViewer1.LocalReport.SetParameters(new ReportParameter("Unidad", "Departamento : " + _estadia.Lugar.Nombre));
                    if (cConfiguracion.Inmobiliaria.Logo != null)
                        reportViewer1.LocalReport.SetParameters(new ReportParameter("Imagen", Convert.ToBase64String(cConfiguracion.Inmobiliaria.Logo)));
                }


                reportViewer1.LocalReport.SetParameters(new ReportParameter("Cliente", _obj.Cliente.Nombre));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("DNI", _obj.Cliente.DNI.ToString()));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Llegada", _obj.Desde.ToShortDateString()));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Salida", _obj.Hasta.ToShortDateString()));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Direccion", _obj.Cliente.Direccion()));
                // Tarifa comes from _obj.TotalEstadia(), computed on the reservation rather than
                // on this stay.
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Tarifa", _obj.TotalEstadia().ToString()));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Cel", _obj.Cliente.Celular()));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Tel", _obj.Cliente.Telefono()));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Profesion", _obj.Cliente.Profesion()));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Localidad", _obj.Cliente.oLocalidad().Nombre));
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Mail", _obj.Cliente.Mail()));
                // Fecha is the day the card is rendered, not the arrival date.
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", DateTime.Today.ToShortDateString()));


                DataTable tabla = new DataTable();
                tabla.Columns.Add("Nombre", typeof(string));
                tabla.Columns.Add("Valido", typeof(string));
                tabla.Columns.Add("Observaciones", typeof(string));
                tabla.Columns.Add("Pax", typeof(string));
               

                if (_obj.Adicionales().Count > 0)
                {
                    // Pax for every voucher row: the stay's own Pax if it is a cEstadiaCompleja,
                    // otherwise the first complex stay of the reservation, otherwise "-".
                    string pax = "-";

                    if (_estadia is cEstadiaCompleja)
                        pax = ((cEstadiaCompleja)_estadia).Pax.ToString();

                    else if (_obj.EstadiasComplejas().Count > 0)
                        pax = _obj.EstadiasComplejas()[0].Pax.ToString();
                

                    foreach (cEstadia aux in _obj.Adicionales())
                    {                   
            
                            if (_estadia != null)
                            {
                                // Keeps only extras whose period overlaps the stay. The bounds are
                                // strict, so with a stay from 10 to 15, an extra from 15 to 20 is
                                // left out.
                                if (aux.Desde < _estadia.Hasta && aux.Hasta > _estadia.Desde)                
                                    tabla.Rows.Add(Fila(tabla, aux, pax));
                            }

                            else
                            {
                                tabla.Rows.Add(Fila(tabla, aux, pax));
                            }                
                    }
                }


                // Without extras the table has columns but no rows, and the report renders an
                // empty voucher list.
                bs_vouchers.DataSource = tabla;
                reportViewer1.RefreshReport();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cb_reservas_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
