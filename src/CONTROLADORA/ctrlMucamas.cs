using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlMucamas
    {
        // Which maid has which unit.
        private static readonly List<cMucamaSeleccion> _lista = new List<cMucamaSeleccion>();

        public List<cMucamaSeleccion> DevolverLista()
        {
            return _lista;
        }

        // The maid of that unit, or null.
        public cMucama Buscar(cUnidad unidad)
        {
            cMucamaSeleccion seleccion = _lista.Find(s => s.DeberUnidad.Unidad == unidad);
            if (seleccion == null)
                return null;
            return seleccion.Mucama;
        }
    }
}
