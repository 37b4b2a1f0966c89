/*
 * A reservation holds its stays, extras, sales and payments and derives its account totals from
 * them. Stays enter through Agregar, which cEstadia's constructor calls, and are sorted into
 * complex stays and extras. Sales and payments are filled from outside, so the totals reflect only
 * what was loaded last. Every total is a plain sum, 0 over an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CLASES
{
    public class cEstado
    {
        public cEstado(string nombre, bool cancelada = false)
        {
            Nombre = nombre;
            Cancelada = cancelada;
        }
        public string Nombre { get; set; }
        public bool Cancelada { get; set; }
    }

    public class cReserva
    {
        /// <summary>
        /// The id is fixed at construction; Nro starts with the same value and may change later.
        /// </summary>
        private readonly int _id;
        private readonly eComida _comida;
        private bool _cerrada;
        private readonly List<cEstadiaCompleja> _estadias = new List<cEstadiaCompleja>();
        private readonly List<cEstadia> _adicionales = new List<cEstadia>();
        private readonly List<cVenta> _ventas = new List<cVenta>();
        private readonly List<cPago> _pagos = new List<cPago>();

        public cReserva(int id, cCliente cliente, cEstado estado, DateTime desde, DateTime hasta, eComida comida)
        {
            _id = id;
            Nro = id;
            Cliente = cliente;
            Estado = estado;
            Desde = desde;
            Hasta = hasta;
            _comida = comida;
        }
        public int ID()
        {
            return _id;
        }
        // The number shown to people: the id unless set otherwise.
        public int Nro { get; set; }
        public cCliente Cliente { get; set; }
        public cEstado Estado { get; set; }
        public DateTime Desde { get; set; }
        // Departure day.
        public DateTime Hasta { get; set; }
        public string Comentarios { get; set; } = "";
        public string Origen { get; set; } = "";
        public string Observaciones { get; set; } = "";
        public eComida Comida()
        {
            return _comida;
        }
        // Its account is closed, so the monthly billing takes it.
        public bool Cerrada()
        {
            return _cerrada;
        }
        public void Cerrar()
        {
            // Cerrar only sets the flag; nothing in this class clears it again.
            _cerrada = true;
        }

        public List<cEstadiaCompleja> EstadiasComplejas()
        {
            return _estadias;
        }
        public List<cEstadia> Adicionales()
        {
            return _adicionales;
        }
        // Sales and payments hold what ctrlReservas.CargarVentas / CargarPagos put in.
        public List<cVenta> Ventas()
        {
            return _ventas;
        }
        public List<cPago> Pagos()
        {
            return _pagos;
        }

        internal void Agregar(cEstadia estadia)
        {
            // A cEstadiaCompleja goes to the stays list; any other cEstadia counts as an extra.
            if (estadia is cEstadiaCompleja)
                _estadias.Add((cEstadiaCompleja)estadia);
            else
                _adicionales.Add(estadia);
        }

        public decimal TotalEstadiasComplejas()
        {
            return _estadias.Sum(e => e.Importe);
        }
        public decimal TotalItemsAdicionales()
        {
            return _adicionales.Sum(e => e.Importe);
        }
        public decimal TotalVentas()
        {
            // Each item's Importe is Cant times Precio, read at the moment of the call, so a price
            // change shows up in the next total.
            return _ventas.Sum(v => v.ItemsConsumos().Sum(i => i.Importe));
        }
        // The three charge rows of ResumenDeCuentaFrm.
        public decimal TotalEstadia()
        {
            return TotalEstadiasComplejas() + TotalItemsAdicionales() + TotalVentas();
        }

        // Income adds, a refund (expense) takes off; a quoted currency counts at its quote, rounded
        // to 2 decimals, as ResumenDeCuentaFrm prints them.
        public decimal TotalPagos()
        {
            // Example: income of 100 in a quoted currency at 1.2345 counts 123.45; a refund of 50
            // in a currency without a quote counts -50. Math.Round on decimal rounds a midpoint to
            // even, so 0.125 becomes 0.12.
            return _pagos.Sum(p => (p.EsIngreso() ? 1 : -1)
                * (p.FormaPago.Cotizar ? Math.Round(p.Importe * p.Cotizacion(), 2) : p.Importe));
        }
        // Saldo = Total - Deposito: the sum of ResumenDeCuentaFrm's payment table.
        public decimal TotalRestante()
        {
            // A positive result is still owed by the guest; a negative one means payments exceed
            // the charges.
            return TotalEstadia() - TotalPagos();
        }
    }
}
