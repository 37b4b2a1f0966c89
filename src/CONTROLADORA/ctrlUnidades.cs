using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlUnidades
    {
        private static readonly List<cUnidad> _lista = new List<cUnidad>();

        // All units, the owners' flats (cUnidadExterna) too.
        public List<cUnidad> DevolverLista()
        {
            return _lista;
        }

        // The hotel's own units: all but the owners' flats.
        public List<cUnidad> DevolverListaHotel()
        {
            return _lista.FindAll(u => !(u is cUnidadExterna));
        }
    }
}
