/*
 * Keeps sales and their consumption items in two static lists shared by all instances;
 * CargarItemsConsumos rebuilds one sale's item list from the shared items that point to it.
 */
using System.Collections.Generic;
using System.Linq;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlVentas
    {
        private static readonly List<cVenta> _lista = new List<cVenta>();
        private static readonly List<cItemConsumo> _items = new List<cItemConsumo>();

        public List<cVenta> DevolverLista()
        {
            return _lista;
        }

        // The item records, each knowing its sale.
        public List<cItemConsumo> DevolverItems()
        {
            return _items;
        }

        public void CargarItemsConsumos(cVenta venta)
        {
            // Clearing first lets the method run again without duplicating items.
            venta.ItemsConsumos().Clear();
            venta.ItemsConsumos().AddRange(_items.Where(i => i.Venta == venta));
        }
    }
}
