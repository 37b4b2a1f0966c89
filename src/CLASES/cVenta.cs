/*
 * A sale charged to a stay holds item lines, each pairing a product with a quantity. An item's
 * amount is worked out on each read from its current quantity and the product's current price, so
 * changing a product's Precio changes every item that points to it.
 */
using System;
using System.Collections.Generic;

namespace CLASES
{
    // Something sold: bar, minibar...
    public class cConsumo
    {
        public cConsumo(string descripcion, decimal precio)
        {
            Descripcion = descripcion;
            Precio = precio;
        }
        public string Descripcion { get; set; }
        public decimal Precio { get; set; }
    }

    // A sale charged to a stay.
    public class cVenta
    {
        private readonly cEstadia _estadia;
        private readonly List<cItemConsumo> _items = new List<cItemConsumo>();

        public cVenta(cEstadia estadia, DateTime fecha)
        {
            _estadia = estadia;
            Fecha = fecha;
        }
        public DateTime Fecha { get; set; }
        public cEstadia Estadia()
        {
            return _estadia;
        }
        // Holds what ctrlVentas.CargarItemsConsumos puts in.
        public List<cItemConsumo> ItemsConsumos()
        {
            return _items;
        }
    }

    public class cItemConsumo
    {
        /// <summary>
        /// The item does not add itself to the sale's list; ItemsConsumos() is filled separately.
        /// </summary>
        public cItemConsumo(cVenta venta, cConsumo consumo, int cant)
        {
            Venta = venta;
            Consumo = consumo;
            Cant = cant;
        }
        public cVenta Venta { get; }
        public cConsumo Consumo { get; set; }
        public int Cant { get; set; }
        public decimal Importe
        {
            // Example: Cant 3 of a product at 2.50 gives 7.50; a negative Cant gives a negative
            // amount.
            get { return Cant * Consumo.Precio; }
        }
    }
}
