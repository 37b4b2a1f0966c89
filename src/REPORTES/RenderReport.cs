/*
 * Builds a PDF card for one reservation from the report embedded as "REPORTES.TarjetaMail.rdlc".
 * The header name, slogan and logo come from the shared cConfiguracion, from either its Hotel or
 * its Inmobiliaria entry. The reservation and client fields follow, then today's date. The report
 * is refreshed and rendered to bytes before the using block disposes it.
 */
using System;
using CLASES;
using CONTROLADORA;
using Microsoft.Reporting.WinForms;
namespace REPORTES
{
    public class RenderReport
    {
        public RenderReport()
        {
        }

        /// <summary>
        /// isHotel only picks which configuration entry supplies the header; every other parameter
        /// comes from obj and its Cliente.
        /// </summary>
        public byte[] RenderAutorizationOfCity(bool isHotel, cReserva obj)
        {
            using (LocalReport report = new LocalReport())
            {
                report.ReportEmbeddedResource = "REPORTES.TarjetaMail.rdlc";

                if (isHotel)
                {
                    report.SetParameters(new ReportParameter("Nombre", cConfiguracion.Hotel.Nombre));
                    report.SetParameters(new ReportParameter("Slogan", cConfiguracion.Hotel.Slogan));

                    // With no logo, "Imagen" is never set, so the report keeps whatever default it
                    // defines for that parameter.
                    if (cConfiguracion.Hotel.Logo != null)
                        report.SetParameters(new ReportParameter("Imagen", Convert.ToBase64String(cConfiguracion.Hotel.Logo)));              
                }
                else
                {
                    report.SetParameters(new ReportParameter("Nombre", cConfiguracion.Inmobiliaria.Nombre));
                    report.SetParameters(new ReportParameter("Slogan", cConfiguracion.Inmobiliaria.Slogan));

                    if (cConfiguracion.Inmobiliaria.Logo != null)
                        report.SetParameters(new ReportParameter("Imagen", Convert.ToBase64String(cConfiguracion.Inmobiliaria.Logo)));      
                }

                report.SetParameters(new ReportParameter("Comentarios", obj.Comentarios));
                report.SetParameters(new ReportParameter("Estado",obj.Estado.Nombre));
                report.SetParameters(new ReportParameter("Cliente", obj.Cliente.Nombre));
                report.SetParameters(new ReportParameter("DNI", obj.Cliente.DNI.ToString()));
                // ToShortDateString formats with the current culture, so the printed dates depend
                // on the machine's regional settings.
                report.SetParameters(new ReportParameter("Llegada", obj.Desde.ToShortDateString()));
                report.SetParameters(new ReportParameter("Salida", obj.Hasta.ToShortDateString()));
                report.SetParameters(new ReportParameter("Direccion", obj.Cliente.Direccion()));
                report.SetParameters(new ReportParameter("Cel", obj.Cliente.Celular()));
                report.SetParameters(new ReportParameter("Tel", obj.Cliente.Telefono()));
                report.SetParameters(new ReportParameter("Profesion", obj.Cliente.Profesion()));
                report.SetParameters(new ReportParameter("Localidad", obj.Cliente.oLocalidad().Nombre));
                report.SetParameters(new ReportParameter("Mail", obj.Cliente.Mail()));
                // This is the date the card is rendered, not any date stored on the reservation.
                report.SetParameters(new ReportParameter("Fecha", DateTime.Today.ToShortDateString()));
                report.Refresh();

                // The returned array holds the whole PDF and stays valid after the report is
                // disposed.
                return report.Render("PDF");
            }
        }
    }
}
