using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlReservas
    {
        private static readonly List<cReserva> _lista = new List<cReserva>();

        public List<cReserva> DevolverLista()
        {
            return _lista;
        }

        private IEnumerable<cEstadiaCompleja> Estadias()
        {
            return _lista.Where(r => !r.Estado.Cancelada).SelectMany(r => r.EstadiasComplejas());
        }

        // Non-cancelled reservations in the house on the night of fecha.
        public List<cReserva> ReservasDelDia(DateTime fecha)
        {
            return _lista.FindAll(r => !r.Estado.Cancelada && r.Desde.Date <= fecha.Date && fecha.Date < r.Hasta.Date);
        }

        // Non-cancelled stays holding the night of fecha (Desde <= fecha < Hasta).
        public List<cEstadiaCompleja> OcupacionesDelDia(DateTime fecha)
        {
            return ConCuentas(Estadias().Where(e => e.Ocupa(fecha)));
        }

        public List<cEstadiaCompleja> Check_In(DateTime fecha)
        {
            return ConCuentas(Estadias().Where(e => e.Desde.Date == fecha.Date));
        }

        // Stays leaving on fecha; cargarCuentas also loads their reservations' sales and payments,
        // whose balance In_OutFrm prints (ForecastFrm only counts them).
        public List<cEstadiaCompleja> Check_Out(DateTime fecha, bool cargarCuentas)
        {
            IEnumerable<cEstadiaCompleja> salen = Estadias().Where(e => e.Hasta.Date == fecha.Date);
            return cargarCuentas ? ConCuentas(salen) : salen.ToList();
        }

        // Stays in places of that type leaving on fecha.
        public List<cEstadiaCompleja> Retiros(DateTime fecha, cTipoLugar tipo)
        {
            return Estadias().Where(e => e.Hasta.Date == fecha.Date && e.Lugar.Tipo() == tipo).ToList();
        }

        // The day sheets print balances, so their stays come with sales and payments loaded.
        private List<cEstadiaCompleja> ConCuentas(IEnumerable<cEstadiaCompleja> estadias)
        {
            List<cEstadiaCompleja> lista = estadias.ToList();
            foreach (cReserva r in lista.Select(e => e.Reserva()).Distinct())
            {
                CargarVentas(r);
                CargarPagos(r);
            }
            return lista;
        }

        // The sales of the reservation's stays, each with its items (TotalVentas adds them up).
        public void CargarVentas(cReserva r)
        {
            ctrlVentas ventas = new ctrlVentas();
            r.Ventas().Clear();
            r.Ventas().AddRange(ventas.DevolverLista().Where(v => v.Estadia().Reserva() == r));
            r.Ventas().ForEach(ventas.CargarItemsConsumos);
        }

        // The payments for the reservation's stays in the cash books; a pending deposit is none yet.
        public void CargarPagos(cReserva r)
        {
            r.Pagos().Clear();
            r.Pagos().AddRange(new ctrlConsultas().DevolverLista().SelectMany(c => c.Operaciones()).OfType<cPago>()
                .Where(p => p.Ocupacion() != null && p.Ocupacion().Reserva() == r && !(p is cSenia && ((cSenia)p).Pendiente)));
        }

        // One row a stay (DNI, NombreCliente, Unidad, Pax, Regimen) and the pax of each meal plan. The
        // caller already picked the stays of that meal by fecha and desayuno; the rows need neither.
        public Dictionary<string, int> CalcularRegimenDiario(List<cEstadiaCompleja> lista, DateTime fecha, DataTable tabla, bool desayuno)
        {
            Dictionary<string, int> totales = new Dictionary<string, int>();
            foreach (cEstadiaCompleja e in lista)
            {
                string regimen = e.Reserva().Comida().ToString();
                DataRow fila = tabla.NewRow();
                fila["DNI"] = e.Reserva().Cliente.DNI;
                fila["NombreCliente"] = e.Reserva().Cliente.Nombre;
                fila["Unidad"] = e.Lugar.Nombre;
                fila["Pax"] = e.Pax;
                fila["Regimen"] = regimen;
                tabla.Rows.Add(fila);
                int pax;
                totales.TryGetValue(regimen, out pax);
                totales[regimen] = pax + e.Pax;
            }
            return totales;
        }

        // Average daily rate: the mean of each stay's amount per night, 0 with no stays.
        public decimal CalcularADRDiario(List<cEstadiaCompleja> lista)
        {
            if (lista.Count == 0)
                return 0;
            return Math.Round(lista.Average(e => e.Importe / (e.Hasta.Date - e.Desde.Date).Days), 2);
        }

        // The units of the reservation's stays, by name.
        public string UnidadDesignada(cReserva r)
        {
            return string.Join(", ", r.EstadiasComplejas().Select(e => e.Lugar.Nombre).Distinct());
        }

        // A hotel reservation has a stay in a unit of the hotel, not in an owner's flat.
        public bool EsHotel(cReserva r)
        {
            return r.EstadiasComplejas().Exists(e => !(e.Lugar is cUnidadExterna));
        }

        // The extra goes with a stay of its reservation: in the unit its Descripcion names, overlapping it.
        public bool CorrespondeAUnaEstadia(cEstadia extra)
        {
            return extra.Reserva().EstadiasComplejas().Exists(e => e.Lugar.Nombre == extra.Descripcion
                && extra.Desde < e.Hasta && extra.Hasta > e.Desde);
        }
    }
}
