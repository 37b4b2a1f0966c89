/*
 * Opens one report of the sample hotel from the command line. Main checks the report name against
 * a fixed list, sets the es-AR culture, parses the optional date, loads the sample with
 * Muestra.Cargar, and runs the form that Abrir returns. Abrir gathers the inputs the forms share:
 * the month's cash book, the first contract, and the first stays leaving and arriving on the date.
 * It then builds the form, except for the mail card, which it writes as a PDF to the temp folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using REPORTES;

namespace Ejemplo
{
    /// <summary>
    /// Opens one report over the sample hotel: Ejemplo.exe REPORTE [yyyy-MM-dd] (default 2026-03-15).
    /// Without arguments it lists the reports.
    /// </summary>
    public static class Programa
    {
        /// <summary>
        /// Main matches these names ignoring case and lower-cases them for Abrir's switch, so each
        /// must lower-case to one of its cases; TarjetaMail reaches the default case.
        /// </summary>
        private static readonly string[] Reportes =
        {
            "AvisosDeRetiro", "BolsoPlayero", "CajaMensual", "CajaMensualResumen", "CambiosUnidades", "CambiosUnidadesExternas",
            "ConsultaOperaciones", "ConsultaOperacionesContrato", "Desayuno", "AlmuerzoCena", "EstadoContrato", "EstadoContratos",
            "FacturacionMensual", "Forecast", "In-Out", "Lavadero", "Notas", "Novedades", "Ocupacion", "OcupacionBalneario",
            "ResumenDeCuenta", "TarjetaRegistro", "TarjetaMail"
        };

        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0 || !Reportes.Contains(args[0], StringComparer.OrdinalIgnoreCase))
            {
                Console.WriteLine(string.Join(Environment.NewLine, Reportes));
                // Exits with 0 for the bare listing and 1 for an unknown name.
                return args.Length == 0 ? 0 : 1;
            }
            // The hotel's own culture: dates dd/MM/yyyy, month names in Spanish.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-AR");
            // A date not written as yyyy-MM-dd makes ParseExact throw FormatException.
            DateTime fecha = args.Length > 1 ? DateTime.ParseExact(args[1], "yyyy-MM-dd", CultureInfo.InvariantCulture) : new DateTime(2026, 3, 15);
            // Must come before Abrir, which reads the controllers' lists and Muestra's contracts
            // and notes.
            Muestra.Cargar();
            Form form = Abrir(args[0].ToLowerInvariant(), fecha);
            if (form != null)
                Application.Run(form);
            return 0;
        }

        // The form the hotel program would open for that report and date; null when none opens.
        private static Form Abrir(string reporte, DateTime fecha)
        {
            ctrlReservas reservas = new ctrlReservas();
            ctrlTiposLugares tipos = new ctrlTiposLugares();
            // A month with no cash book gets a new, empty one, so the cash reports still open on
            // any date.
            cCaja caja = new ctrlConsultas().DevolverLista().Find(c => c.Fecha.Year == fecha.Year && c.Fecha.Month == fecha.Month) ?? new cCaja(fecha);
            cContrato contrato = Muestra.Contratos[0];
            // FirstOrDefault gives null when no one leaves or arrives that day; on day 15, several
            // do.
            cEstadiaCompleja sale = reservas.Check_Out(fecha, false).FirstOrDefault(), llega = reservas.Check_In(fecha).FirstOrDefault();
            // The account summary needs a departing stay, and both cards need an arriving one.
            // Returning here keeps the sale.Reserva() and llega calls below from running on null.
            if ((reporte == "resumendecuenta" && sale == null) || (reporte.StartsWith("tarjeta") && llega == null))
            {
                Console.WriteLine("Nadie " + (reporte == "resumendecuenta" ? "se retira" : "llega") + " el " + fecha.ToShortDateString());
                return null;
            }
            switch (reporte)
            {
                case "avisosderetiro": return new AvisosDeRetiroFrm(fecha, tipos.Buscar(1));
                case "bolsoplayero": return new BolsoPlayeroFrm(fecha);
                case "cajamensual": return new CajaMensualFrm(caja);
                case "cajamensualresumen": return new CajaMensualResumenFrm(caja);
                case "cambiosunidades": return new CambiosUnidadesFrm(fecha, tipos.Buscar(1));
                case "cambiosunidadesexternas":
                    // The flats' version uses type 2 and only the maid assignments whose unit is a
                    // cUnidadExterna.
                    return new CambiosUnidadesFrm(fecha, tipos.Buscar(2), new ctrlMucamas().DevolverLista().FindAll(s => s.DeberUnidad.Unidad is cUnidadExterna));
                case "consultaoperaciones": return new ConsultaOperacionesFrm(caja.Operaciones(), "Operaciones de " + caja);
                case "consultaoperacionescontrato": return new ConsultaOperacionesFrm(new ctrlConsultas().OperacionesContrato(contrato), "Operaciones de " + contrato);
                case "desayuno": return new DesayunoFrm(fecha);
                case "almuerzocena": return new DesayunoFrm(fecha, false);
                case "estadocontrato": return new EstadoContratoFrm(new ctrlConsultas().OperacionesContrato(contrato), contrato);
                case "estadocontratos": return new EstadoContratosFrm(Muestra.Contratos);
                case "facturacionmensual": return new FacturacionMensualFrm(caja);
                case "forecast": return new ForecastFrm(fecha, fecha.AddDays(7));
                case "in-out": return new In_OutFrm(fecha);
                case "lavadero": return new LavaderoFrm(fecha, tipos.Buscar(1));
                case "notas": return new NotasFrm(Muestra.Notas.FindAll(n => n.Aviso.Date == fecha.Date));
                case "novedades": return new NovedadesFrm(fecha);
                case "ocupacion": return new OcupacionFrm(fecha);
                case "ocupacionbalneario": return new OcupacionBalnearioFrm(fecha);
                case "resumendecuenta": return new ResumenDeCuentaFrm(sale.Reserva(), "Resumen de cuenta");
                case "tarjetaregistro": return new TarjetaRegistroFrm(llega);
                // Only tarjetamail reaches here, because Main has already rejected names not in
                // the list.
                default:
                    // TarjetaMail: the PDF the hotel program mails to the guest before arrival.
                    string ruta = Path.Combine(Path.GetTempPath(), "TarjetaMail-" + llega.Reserva().ID() + ".pdf");
                    // Writes the bytes for the arriving booking to a file named after its ID,
                    // replacing any earlier file of that name, then prints the path; no form
                    // opens.
                    File.WriteAllBytes(ruta, new RenderReport().RenderAutorizationOfCity(reservas.EsHotel(llega.Reserva()), llega.Reserva()));
                    Console.WriteLine(ruta);
                    return null;
            }
        }
    }
}
