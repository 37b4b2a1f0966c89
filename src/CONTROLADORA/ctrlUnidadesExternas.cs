/*
 * Picks one owner's flats out of the shared unit list from ctrlUnidades, keeping only
 * cUnidadExterna entries, and can join their names into one text.
 */
using System.Collections.Generic;
using System.Linq;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlUnidadesExternas
    {
        public List<cUnidadExterna> ListaUnidadesDe(cPropietario propietario)
        {
            return new ctrlUnidades().DevolverLista().OfType<cUnidadExterna>().Where(u => u.Propietario == propietario).ToList();
        }

        // Their names, e.g. "Dpto 1, Dpto 2".
        public string UnidadesDe(cPropietario propietario)
        {
            return string.Join(", ", ListaUnidadesDe(propietario).Select(u => u.Nombre));
        }
    }
}
