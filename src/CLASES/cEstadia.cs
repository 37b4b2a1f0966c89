using System;

namespace CLASES
{
    public class cEstadia
    {
        private readonly cReserva _reserva;

        // A stay joins its reservation (a complex stay also its unit) when it is made.
        public cEstadia(cReserva reserva, cLugar lugar, DateTime desde, DateTime hasta, decimal importe, string descripcion = "")
        {
            _reserva = reserva;
            Lugar = lugar;
            Desde = desde;
            Hasta = hasta;
            Importe = importe;
            Descripcion = descripcion;
            reserva.Agregar(this);
        }
        public cReserva Reserva()
        {
            return _reserva;
        }
        public cLugar Lugar { get; }
        public DateTime Desde { get; set; }
        // Departure day: the last night is the day before.
        public DateTime Hasta { get; set; }
        // For an extra: the name of the unit it goes with.
        public string Descripcion { get; set; }
        public decimal Importe { get; set; }

        // Holds the night of fecha: Desde <= fecha < Hasta, by date.
        public bool Ocupa(DateTime fecha)
        {
            return Desde.Date <= fecha.Date && fecha.Date < Hasta.Date;
        }
    }

    public class cEstadiaCompleja : cEstadia
    {
        private readonly cPaquete _paquete;

        public cEstadiaCompleja(cReserva reserva, cUnidad unidad, DateTime desde, DateTime hasta, int pax, cTipoReserva tipo,
            decimal importe, cPaquete paquete) : base(reserva, unidad, desde, hasta, importe)
        {
            Pax = pax;
            Tipo = tipo;
            _paquete = paquete;
            unidad._estadias.Add(this);
        }
        public int Pax { get; set; }
        // The bed arrangement of the unit for this stay.
        public cTipoReserva Tipo { get; set; }
        public cPaquete Paquete()
        {
            return _paquete;
        }
        public bool IsCheckIn(DateTime fecha)
        {
            return Desde.Date == fecha.Date;
        }

        // A crib goes with the stay: an extra of its reservation named "Cuna..." for this unit that
        // overlaps the stay (the way CambiosUnidadesFrm recognises one).
        public bool Cuna()
        {
            return Reserva().Adicionales().Exists(a => a.Lugar.Nombre.Contains("Cuna") && a.Descripcion == Lugar.Nombre
                && a.Desde < Hasta && a.Hasta > Desde);
        }
    }
}
