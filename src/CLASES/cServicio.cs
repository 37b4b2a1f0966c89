using System;
using System.Collections.Generic;

namespace CLASES
{
    // A unit's bed arrangement.
    public class cTipoReserva
    {
        public cTipoReserva(string nombre, int simples, int dobles)
        {
            Nombre = nombre;
            Simples = simples;
            Dobles = dobles;
        }
        public string Nombre { get; set; }
        public int Simples { get; set; }
        public int Dobles { get; set; }
    }

    // A linen task: Cantidad pieces per single bed (PorUnaPlaza) and/or per double bed
    // (PorDosPlazas), or else per guest.
    public class cTarea
    {
        public cTarea(string descripcion, int cantidad, bool porUnaPlaza = false, bool porDosPlazas = false)
        {
            Descripcion = descripcion;
            Cantidad = cantidad;
            PorUnaPlaza = porUnaPlaza;
            PorDosPlazas = porDosPlazas;
        }
        public string Descripcion { get; set; }
        public int Cantidad { get; set; }
        public bool PorUnaPlaza { get; set; }
        public bool PorDosPlazas { get; set; }

        public int CalcularCantidad(cEstadiaCompleja estadia)
        {
            return Calcular(estadia.Tipo, estadia.Pax);
        }

        // An empty unit made up in arrangement tipo: per-guest pieces for every place of its beds.
        public int CalcularCantidad(cTipoReserva tipo, cUnidad unidad)
        {
            return Calcular(tipo, tipo.Simples + 2 * tipo.Dobles);
        }

        private int Calcular(cTipoReserva tipo, int pax)
        {
            if (!PorUnaPlaza && !PorDosPlazas)
                return Cantidad * pax;
            return Cantidad * ((PorUnaPlaza ? tipo.Simples : 0) + (PorDosPlazas ? tipo.Dobles : 0));
        }
    }

    // A task of a service, due on the arrival day, on the departure day and every Frecuencia days
    // of the stay (0: only on arrival and departure).
    public class cDeber
    {
        public cDeber(cTarea tarea, int frecuencia)
        {
            oTarea = tarea;
            Frecuencia = frecuencia;
        }
        public cTarea oTarea { get; set; }
        public int Frecuencia { get; set; }

        public bool TieneDeber(cEstadia estadia, DateTime fecha)
        {
            if (fecha.Date == estadia.Hasta.Date)
                return true;
            if (!estadia.Ocupa(fecha))
                return false;
            int dia = (fecha.Date - estadia.Desde.Date).Days;
            return dia == 0 || (Frecuencia > 0 && dia % Frecuencia == 0);
        }
    }

    public class cServicio
    {
        private readonly bool _bar;
        private readonly List<cDeber> _deberes;

        public cServicio(string nombre, bool bar, params cDeber[] deberes)
        {
            Nombre = nombre;
            _bar = bar;
            _deberes = new List<cDeber>(deberes);
        }
        public string Nombre { get; set; }
        // Served at the bar (breakfast).
        public bool Bar()
        {
            return _bar;
        }
        public List<cDeber> Deberes()
        {
            return _deberes;
        }
    }

    public class cPaquete
    {
        private readonly List<cServicio> _servicios;

        public cPaquete(string nombre, params cServicio[] servicios)
        {
            Nombre = nombre;
            _servicios = new List<cServicio>(servicios);
        }
        public string Nombre { get; set; }
        public List<cServicio> Servicios()
        {
            return _servicios;
        }
    }
}
