using System;
using System.Collections.Generic;

namespace CLASES
{
    public class cTipoLugar
    {
        public cTipoLugar(int id, string descripcion, bool unidadExterna = false)
        {
            Id = id;
            Descripcion = descripcion;
            UnidadExterna = unidadExterna;
        }
        public int Id { get; }
        public string Descripcion { get; set; }
        // Places of this type are owners' flats.
        public bool UnidadExterna { get; set; }
    }

    public class cPropietario
    {
        public cPropietario(string nombre)
        {
            Nombre = nombre;
        }
        public string Nombre { get; set; }
    }

    public class cLugar
    {
        private readonly cTipoLugar _tipo;

        public cLugar(string nombre, cTipoLugar tipo)
        {
            Nombre = nombre;
            _tipo = tipo;
        }
        public string Nombre { get; set; }
        public cTipoLugar Tipo()
        {
            return _tipo;
        }
        public override string ToString()
        {
            return Nombre;
        }
    }

    public class cUnidad : cLugar
    {
        // Filled by each cEstadiaCompleja made in this unit.
        internal readonly List<cEstadiaCompleja> _estadias = new List<cEstadiaCompleja>();

        public cUnidad(string nombre, cTipoLugar tipo, cTipoReserva tipoOriginal = null) : base(nombre, tipo)
        {
            TipoOriginal = tipoOriginal;
        }
        // The bed arrangement the unit goes back to when it is empty.
        public cTipoReserva TipoOriginal { get; set; }

        /// <summary>
        /// The stay of a non-cancelled reservation that holds this unit on the night of fecha, or null.
        /// </summary>
        public cEstadiaCompleja BuscarOcupacion(DateTime fecha)
        {
            return _estadias.Find(e => !e.Reserva().Estado.Cancelada && e.Ocupa(fecha));
        }
    }

    /// <summary>
    /// A flat of an owner, let by the agency.
    /// </summary>
    public class cUnidadExterna : cUnidad
    {
        public cUnidadExterna(string nombre, cTipoLugar tipo, cPropietario propietario, cTipoReserva tipoOriginal = null)
            : base(nombre, tipo, tipoOriginal)
        {
            Propietario = propietario;
        }
        public cPropietario Propietario { get; set; }
    }

    /// <summary>
    /// An extra place: beach tent, crib, cot...
    /// </summary>
    public class cAdicional : cLugar
    {
        public cAdicional(string nombre, cTipoLugar tipo, cPropietario propietario = null) : base(nombre, tipo)
        {
            Propietario = propietario;
        }
        public cPropietario Propietario { get; set; }
    }
}
