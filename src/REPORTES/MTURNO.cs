/*
 * Holds one MTURNO row that INFORESTEntities exposes through its MTURNO set. Entity Framework
 * fills these auto-properties from columns when querying and writes them back on SaveChanges. This
 * part of the class has no logic, so every rule about the values lives in the code that reads
 * them.
 */
namespace Reportes
{
    using System;
    
    public partial class MTURNO
    {
        /// <summary>
        /// Strings are reference types, so any of these may be null when the stored value is
        /// absent.
        /// </summary>
        public string tTurno { get; set; }
        public string tCaja { get; set; }
        public string tSalon { get; set; }
        /// <summary>
        /// Both timestamps are nullable; check HasValue before reading Value, since Value throws
        /// InvalidOperationException on null.
        /// </summary>
        public Nullable<System.DateTime> fInicial { get; set; }
        public Nullable<System.DateTime> fFinal { get; set; }
        public string tUsuario { get; set; }
        /// <summary>
        /// Nullable&lt;bool&gt; has three states; a test such as lCierre == true treats null like
        /// false, while lCierre.Value throws on null.
        /// </summary>
        public Nullable<bool> lCierre { get; set; }
        /// <summary>
        /// The nMonto fields come in pairs ending in N and E. Adding nullable doubles yields null
        /// if either side is null: nMontoIN 10 plus a null nMontoIE gives null, not 10, so totals
        /// need GetValueOrDefault() to count missing values as 0.
        /// </summary>
        public Nullable<double> nMontoIN { get; set; }
        public Nullable<double> nMontoIE { get; set; }
        public Nullable<double> nMontoEN { get; set; }
        public Nullable<double> nMontoEE { get; set; }
        public Nullable<double> nMontoCN { get; set; }
        public Nullable<double> nMontoCE { get; set; }
        public Nullable<double> nMontoPN { get; set; }
        public Nullable<double> nMontoPE { get; set; }
        public Nullable<double> nMontoFN { get; set; }
        public Nullable<double> nMontoFE { get; set; }
        /// <summary>
        /// nTarjeta1 to nTarjeta8 and nPropina1 to nPropina8 are separate numbered properties, not
        /// a collection, so code that sums them must name each one.
        /// </summary>
        public Nullable<double> nTarjeta1 { get; set; }
        public Nullable<double> nTarjeta2 { get; set; }
        public Nullable<double> nTarjeta3 { get; set; }
        public Nullable<double> nTarjeta4 { get; set; }
        public Nullable<double> nTarjeta5 { get; set; }
        public Nullable<double> nTarjeta6 { get; set; }
        public Nullable<double> nTarjeta7 { get; set; }
        public Nullable<double> nTarjeta8 { get; set; }
        public Nullable<double> nPropina1 { get; set; }
        public Nullable<double> nPropina2 { get; set; }
        public Nullable<double> nPropina3 { get; set; }
        public Nullable<double> nPropina4 { get; set; }
        public Nullable<double> nPropina5 { get; set; }
        public Nullable<double> nPropina6 { get; set; }
        public Nullable<double> nPropina7 { get; set; }
        public Nullable<double> nPropina8 { get; set; }
        /// <summary>
        /// The nOtroN and nOtroE series stop at 10 here and resume at 11 to 20 further down, so a
        /// total over every slot must cover both blocks.
        /// </summary>
        public Nullable<double> nOtroN1 { get; set; }
        public Nullable<double> nOtroN2 { get; set; }
        public Nullable<double> nOtroN3 { get; set; }
        public Nullable<double> nOtroN4 { get; set; }
        public Nullable<double> nOtroN5 { get; set; }
        public Nullable<double> nOtroN6 { get; set; }
        public Nullable<double> nOtroN7 { get; set; }
        public Nullable<double> nOtroN8 { get; set; }
        public Nullable<double> nOtroN9 { get; set; }
        public Nullable<double> nOtroN10 { get; set; }
        public Nullable<double> nOtroE1 { get; set; }
        public Nullable<double> nOtroE2 { get; set; }
        public Nullable<double> nOtroE3 { get; set; }
        public Nullable<double> nOtroE4 { get; set; }
        public Nullable<double> nOtroE5 { get; set; }
        public Nullable<double> nOtroE6 { get; set; }
        public Nullable<double> nOtroE7 { get; set; }
        public Nullable<double> nOtroE8 { get; set; }
        public Nullable<double> nOtroE9 { get; set; }
        public Nullable<double> nOtroE10 { get; set; }
        public string tObservacion { get; set; }
        /// <summary>
        /// nDiferencia is stored, not computed from the other fields in this class, so changing a
        /// monto does not update it.
        /// </summary>
        public Nullable<double> nDiferencia { get; set; }
        /// <summary>
        /// Each flag and its two strings are independent columns; nothing here keeps them
        /// consistent with one another.
        /// </summary>
        public Nullable<bool> lAdministrador { get; set; }
        public string tAdministrador { get; set; }
        public string tAdministradorUsuario { get; set; }
        public Nullable<bool> lControler { get; set; }
        public string tControler { get; set; }
        public string tControlerUsuario { get; set; }
        public Nullable<bool> lReplica { get; set; }
        /// <summary>
        /// Continues the nOtroN and nOtroE series started above.
        /// </summary>
        public Nullable<double> nOtroN11 { get; set; }
        public Nullable<double> nOtroN12 { get; set; }
        public Nullable<double> nOtroN13 { get; set; }
        public Nullable<double> nOtroN14 { get; set; }
        public Nullable<double> nOtroN15 { get; set; }
        public Nullable<double> nOtroN16 { get; set; }
        public Nullable<double> nOtroN17 { get; set; }
        public Nullable<double> nOtroN18 { get; set; }
        public Nullable<double> nOtroN19 { get; set; }
        public Nullable<double> nOtroN20 { get; set; }
        public Nullable<double> nOtroE11 { get; set; }
        public Nullable<double> nOtroE12 { get; set; }
        public Nullable<double> nOtroE13 { get; set; }
        public Nullable<double> nOtroE14 { get; set; }
        public Nullable<double> nOtroE15 { get; set; }
        public Nullable<double> nOtroE16 { get; set; }
        public Nullable<double> nOtroE17 { get; set; }
        public Nullable<double> nOtroE18 { get; set; }
        public Nullable<double> nOtroE19 { get; set; }
        public Nullable<double> nOtroE20 { get; set; }
    }
}
