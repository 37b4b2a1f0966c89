using System;
using System.Collections.Generic;
using System.Linq;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlOcupaciones
    {
        private static readonly List<cEstadiaCompleja> _lista = new List<cEstadiaCompleja>();

        // What CargarDesde loaded last.
        public List<cEstadiaCompleja> DevolverLista()
        {
            return _lista;
        }

        // Loads the stays of non-cancelled reservations that hold a night from desde up to, not
        // including, hasta (the monthly forms pass a calendar month).
        public void CargarDesde(DateTime desde, DateTime hasta)
        {
            _lista.Clear();
            _lista.AddRange(new ctrlReservas().DevolverLista().Where(r => !r.Estado.Cancelada).SelectMany(r => r.EstadiasComplejas())
                .Where(e => e.Desde.Date < hasta.Date && e.Hasta.Date > desde.Date));
        }
    }
}
