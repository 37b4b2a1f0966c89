/*
 * Models maids, the unit each one is given, and a linen tally per maid. A selection builds its own
 * cDeberUnidad around the unit it receives. A tally keeps tasks and amounts in two lists matched
 * by index: AgregarEquipo grows them or adds to a matching entry, and MucamaDescriptivo reads them
 * back by position.
 */
using System.Collections.Generic;
using System.Linq;

namespace CLASES
{
    public class cMucama
    {
        public cMucama(string dni, string nombre)
        {
            DNI = dni;
            Nombre = nombre;
        }
        public string DNI { get; set; }
        public string Nombre { get; set; }
    }

    // The unit a maid's duty is in.
    public class cDeberUnidad
    {
        public cDeberUnidad(cUnidad unidad)
        {
            Unidad = unidad;
        }
        public cUnidad Unidad { get; set; }
    }

    // A maid chosen for a unit.
    public class cMucamaSeleccion
    {
        public cMucamaSeleccion(cMucama mucama, cUnidad unidad)
        {
            Mucama = mucama;
            // The unit is wrapped here, so callers pass the unit itself and reach it later through
            // DeberUnidad.Unidad.
            DeberUnidad = new cDeberUnidad(unidad);
        }
        public cMucama Mucama { get; set; }
        public cDeberUnidad DeberUnidad { get; set; }
    }

    // A maid's linen tally, task by task in the order first added.
    public class cRecuento
    {
        /// <summary>
        /// _tareas and _cantidades always have the same length: the amount at index i belongs to
        /// the task at index i.
        /// </summary>
        private readonly List<cTarea> _tareas = new List<cTarea>();
        private readonly List<int> _cantidades = new List<int>();

        public cRecuento(cMucama mucama)
        {
            Mucama = mucama;
        }
        public cMucama Mucama { get; }

        public void AgregarEquipo(cTarea tarea, int cantidad)
        {
            // IndexOf matches tasks by reference, since cTarea does not override Equals, so two
            // cTarea objects with the same description are counted separately.
            int i = _tareas.IndexOf(tarea);
            if (i < 0)
            {
                // Both lists grow together to keep the pairing by index.
                _tareas.Add(tarea);
                _cantidades.Add(cantidad);
            }
            else
                _cantidades[i] += cantidad;
        }

        // e.g. "Ana (Sabanas: 4, Toallas: 6)"
        public string MucamaDescriptivo()
        {
            // The lambda's index picks each task's amount; a tally with no tasks prints as "Ana
            // ()".
            return Mucama.Nombre + " (" + string.Join(", ", _tareas.Select((t, i) => t.Descripcion + ": " + _cantidades[i])) + ")";
        }
    }
}
