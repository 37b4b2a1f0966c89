using System;

namespace CLASES
{
    public class cCuenta
    {
        private readonly cPropietario _propietario;

        public cCuenta(string titular, bool propia, cPropietario propietario)
        {
            Titular = titular;
            Propia = propia;
            _propietario = propietario;
        }
        public string Titular { get; set; }
        // The house's own account; otherwise an owner's.
        public bool Propia { get; set; }
        public string Propietario
        {
            get { return _propietario.Nombre; }
        }
        public cPropietario oPropietario()
        {
            return _propietario;
        }
    }

    // An owner's contract over a period.
    public class cContrato
    {
        public cContrato(cCuenta cuenta, DateTime desde, DateTime hasta, decimal total, decimal limite)
        {
            Cuenta = cuenta;
            Desde = desde;
            Hasta = hasta;
            Total = total;
            Limite = limite;
        }
        public cCuenta Cuenta { get; set; }
        public DateTime Desde { get; set; }
        public DateTime Hasta { get; set; }
        public decimal Total { get; set; }
        // An amount: the callers print it with ToString() like Total, not as a date.
        public decimal Limite { get; set; }
        public override string ToString()
        {
            return Cuenta.Titular + " " + Desde.ToShortDateString() + " al " + Hasta.ToShortDateString();
        }
    }
}
