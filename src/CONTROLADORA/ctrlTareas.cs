/*
 * Holds the task list in one static field, so every instance shares it.
 */
using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlTareas
    {
        private static readonly List<cTarea> _lista = new List<cTarea>();

        public List<cTarea> DevolverLista()
        {
            return _lista;
        }
    }
}
