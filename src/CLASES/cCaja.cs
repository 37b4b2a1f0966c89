using System;
using System.Collections.Generic;

namespace CLASES
{
    // A concept or subconcept of the cash book.
    public class cConcepto
    {
        public cConcepto(string descripcion)
        {
            Descripcion = descripcion;
        }
        public string Descripcion { get; set; }
        public override string ToString()
        {
            return Descripcion;
        }
    }

    public class cFormaPago
    {
        public cFormaPago(string nombre, bool verCuentas = false, bool cotizar = false)
        {
            Nombre = nombre;
            VerCuentas = verCuentas;
            Cotizar = cotizar;
        }
        public string Nombre { get; set; }
        // The money may go to a contract's account: then its operation carries the contract.
        public bool VerCuentas { get; set; }
        // A foreign currency: a payment is worth its amount times its quote.
        public bool Cotizar { get; set; }
    }

    public class cOperacion
    {
        private readonly cCaja _caja;
        private readonly bool _ingreso;
        private readonly cContrato _contrato;

        // An operation joins its cash book when it is made.
        public cOperacion(cCaja caja, int nro, DateTime fecha, bool ingreso, decimal importe, cConcepto concepto,
            cConcepto subconcepto, cFormaPago formaPago, cContrato contrato = null, string comentario = "")
        {
            _caja = caja;
            Nro = nro;
            Fecha = fecha;
            _ingreso = ingreso;
            Importe = importe;
            Concepto = concepto;
            Subconcepto = subconcepto;
            FormaPago = formaPago;
            _contrato = contrato;
            Comentario = comentario;
            caja.Operaciones().Add(this);
        }
        public int Nro { get; set; }
        public DateTime Fecha { get; set; }
        // Positive; EsIngreso tells the direction.
        public decimal Importe { get; set; }
        public cConcepto Concepto { get; set; }
        public cConcepto Subconcepto { get; set; }
        public cFormaPago FormaPago { get; set; }
        public string Comentario { get; set; }
        public bool EsIngreso()
        {
            return _ingreso;
        }
        public cContrato oContrato()
        {
            return _contrato;
        }
        public cCaja Caja()
        {
            return _caja;
        }
    }

    // A payment for a stay.
    public class cPago : cOperacion
    {
        private readonly cEstadia _ocupacion;
        private readonly decimal _cotizacion;

        public cPago(cCaja caja, int nro, DateTime fecha, bool ingreso, decimal importe, cConcepto concepto, cConcepto subconcepto,
            cFormaPago formaPago, cEstadia ocupacion, decimal cotizacion = 1, cContrato contrato = null, string comentario = "")
            : base(caja, nro, fecha, ingreso, importe, concepto, subconcepto, formaPago, contrato, comentario)
        {
            _ocupacion = ocupacion;
            _cotizacion = cotizacion;
        }
        public decimal Cotizacion()
        {
            return _cotizacion;
        }
        public cEstadia Ocupacion()
        {
            return _ocupacion;
        }
    }

    // A deposit; while Pendiente it is not money yet and no total counts it.
    public class cSenia : cPago
    {
        public cSenia(cCaja caja, int nro, DateTime fecha, decimal importe, cConcepto concepto, cConcepto subconcepto,
            cFormaPago formaPago, cEstadia ocupacion, decimal cotizacion = 1, cContrato contrato = null, string comentario = "")
            : base(caja, nro, fecha, true, importe, concepto, subconcepto, formaPago, ocupacion, cotizacion, contrato, comentario)
        {
        }
        public bool Pendiente { get; set; }
    }

    public class cSubtotal
    {
        public cSubtotal(cFormaPago formaDePago, decimal importe)
        {
            FormaDePago = formaDePago;
            Importe = importe;
        }
        public cFormaPago FormaDePago { get; set; }
        public decimal Importe { get; set; }
    }

    // A month's cash book.
    public class cCaja
    {
        private readonly List<cOperacion> _operaciones = new List<cOperacion>();
        private readonly List<cSubtotal> _subtotales = new List<cSubtotal>();

        public cCaja(DateTime fecha)
        {
            Fecha = fecha;
        }
        public DateTime Fecha { get; set; }
        public List<cOperacion> Operaciones()
        {
            return _operaciones;
        }
        // The closing balance of each payment form.
        public List<cSubtotal> Subtotales()
        {
            return _subtotales;
        }

        // Opening balance = closing balance less the month's net movement in that payment form.
        // Pending deposits do not move money, nor does income that goes on to an owner's account
        // (CajaMensualFrm books it as income and expense alike).
        public cSubtotal CalcularSaldoInicial(cSubtotal subtotal)
        {
            decimal movimiento = 0;
            foreach (cOperacion op in _operaciones)
            {
                if (op.FormaPago != subtotal.FormaDePago || (op is cSenia && ((cSenia)op).Pendiente))
                    continue;
                if (!op.EsIngreso())
                    movimiento -= op.Importe;
                else if (!(op.FormaPago.VerCuentas && op.oContrato() != null && !op.oContrato().Cuenta.Propia))
                    movimiento += op.Importe;
            }
            return new cSubtotal(subtotal.FormaDePago, subtotal.Importe - movimiento);
        }

        // Month and year, e.g. "marzo 2024" (current culture).
        public override string ToString()
        {
            return Fecha.ToString("MMMM yyyy");
        }
    }
}
