/*
 * Keeps place types in one static list shared by all instances; Buscar returns the first type with
 * the given Id, or null.
 */
using System.Collections.Generic;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlTiposLugares
    {
        private static readonly List<cTipoLugar> _lista = new List<cTipoLugar>();

        public List<cTipoLugar> DevolverLista()
        {
            return _lista;
        }

        // The instance the places hold, or null.
        public cTipoLugar Buscar(int id)
        {
            return _lista.Find(t => t.Id == id);
        }
    }
}
