/*
 * A note addressed to someone, with an answer and a resolved flag, plus a named running total that
 * only grows by the amounts passed to it.
 */
using System;

namespace CLASES
{
    public class cNota
    {
        private readonly bool _mantenimiento;

        public cNota(string para, cUsuario emisor, DateTime aviso, string nota, bool mantenimiento = false)
        {
            Para = para;
            Emisor = emisor;
            Aviso = aviso;
            Nota = nota;
            _mantenimiento = mantenimiento;
        }
        public string Para { get; set; }
        public cUsuario Emisor { get; set; }
        public DateTime Aviso { get; set; }
        public string Nota { get; set; }
        /// <summary>
        /// Starts as empty text, not null, until someone answers.
        /// </summary>
        public string Respuesta { get; set; } = "";
        public bool Resuelto { get; set; }
        // A maintenance note.
        public bool M()
        {
            return _mantenimiento;
        }
    }

    // A running total under one name.
    public class cResumenConcepto
    {
        public cResumenConcepto(string concepto)
        {
            Concepto = concepto;
        }
        public string Concepto { get; }
        /// <summary>
        /// Starts at 0 and only AgregarOperacion changes it; a negative amount lowers it.
        /// </summary>
        public decimal Total { get; private set; }
        public void AgregarOperacion(decimal importe)
        {
            Total += importe;
        }
    }
}
