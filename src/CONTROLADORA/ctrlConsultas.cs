using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CLASES;

namespace CONTROLADORA
{
    public class ctrlConsultas
    {
        // The cash books, each holding its operations.
        private static readonly List<cCaja> _lista = new List<cCaja>();

        public List<cCaja> DevolverLista()
        {
            return _lista;
        }

        // The contract's operations by date, pending deposits left out, Importe as stored (positive).
        // Fecha is short-date text (the forms copy it into text columns); id_ocupacion is the id of
        // the paid stay's reservation (a stay has no id of its own here), DBNull when no stay.
        public DataTable OperacionesContrato(cContrato contrato)
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("Num", typeof(int));
            tabla.Columns.Add("Fecha", typeof(string));
            tabla.Columns.Add("Ingreso", typeof(bool));
            tabla.Columns.Add("Concepto", typeof(string));
            tabla.Columns.Add("Subconcepto", typeof(string));
            tabla.Columns.Add("Comentario", typeof(string));
            tabla.Columns.Add("Caja", typeof(string));
            tabla.Columns.Add("Cuenta", typeof(string));
            tabla.Columns.Add("FormaDePago", typeof(string));
            tabla.Columns.Add("Importe", typeof(decimal));
            tabla.Columns.Add("id_ocupacion", typeof(int));
            IEnumerable<cOperacion> operaciones = _lista.SelectMany(c => c.Operaciones())
                .Where(o => o.oContrato() == contrato && !(o is cSenia && ((cSenia)o).Pendiente)).OrderBy(o => o.Fecha);
            foreach (cOperacion op in operaciones)
            {
                cEstadia estadia = null;
                if (op is cPago)
                    estadia = ((cPago)op).Ocupacion();
                tabla.Rows.Add(op.Nro, op.Fecha.ToShortDateString(), op.EsIngreso(), op.Concepto.Descripcion,
                    op.Subconcepto.Descripcion, op.Comentario, op.Caja().ToString(), contrato.Cuenta.Titular,
                    op.FormaPago.Nombre, op.Importe, estadia == null ? (object)DBNull.Value : estadia.Reserva().ID());
            }
            return tabla;
        }
    }
}
