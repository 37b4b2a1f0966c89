/*
 * Base for the report tests. Its constructor empties the static controller lists, puts back four
 * place types and resets the static cConfiguracion. xUnit builds a new instance for every test, so
 * each test starts from the same data. The helpers build units, reservations, stays, cash boxes,
 * operations, sales and contracts, dated as day offsets from D, and add them to the controller
 * lists where their code does so. A test adds its data first, then opens a dialog through Ver and
 * reads the bound rows and parameters back as text with Filas, Col, T and P.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;
using Microsoft.Reporting.WinForms;
using Xunit;

// The controllers keep static lists and cConfiguracion is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace REPORTES.Tests
{
    // Fills the controllers the way a host program does; days are offsets from D.
    public abstract class Hotel
    {
        /// <summary>
        /// Fixed reference day: every helper adds its day offset to it, so offset -1 is the day
        /// before D.
        /// </summary>
        protected static readonly DateTime D = new DateTime(2024, 3, 10);
        /// <summary>
        /// Shared instances: the constructor puts these same four objects back into the place-type
        /// list, and U and UE give their units THotel and TDpto.
        /// </summary>
        protected static readonly cTipoLugar THotel = new cTipoLugar(1, "Hotel"), TPlaya = new cTipoLugar(4, "Playa"),
            TExtra = new cTipoLugar(5, "Extra"), TDpto = new cTipoLugar(6, "Dptos", true);
        protected static readonly cTipoReserva Doble = new cTipoReserva("Doble", 0, 1);
        protected static readonly cFormaPago Efectivo = new cFormaPago("Efectivo"), Dolar = new cFormaPago("Dolar", false, true),
            Cuenta = new cFormaPago("Cuenta", true);
        /// <summary>
        /// Package that E gives a stay when the caller passes none.
        /// </summary>
        private static readonly cPaquete SinServicios = new cPaquete("Solo");
        /// <summary>
        /// Last reservation number. It starts at zero in each test's instance, so R numbers
        /// reservations 1, 2, 3 in order of creation.
        /// </summary>
        private int _id;

        protected Hotel()
        {
            // Amounts and dates are compared as text: one culture whatever the machine's.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // The lists are static and outlive the test instance, so anything an earlier test left
            // in them would show up in this test's reports.
            new ctrlReservas().DevolverLista().Clear();
            new ctrlUnidades().DevolverLista().Clear();
            new ctrlMucamas().DevolverLista().Clear();
            new ctrlTareas().DevolverLista().Clear();
            new ctrlVentas().DevolverLista().Clear();
            // Sale items live in their own list next to the sales, so they are cleared separately.
            new ctrlVentas().DevolverItems().Clear();
            new ctrlConsultas().DevolverLista().Clear();
            new ctrlOcupaciones().DevolverLista().Clear();
            new ctrlTiposLugares().DevolverLista().Clear();
            // After the Clear above, the list holds exactly these four types.
            new ctrlTiposLugares().DevolverLista().AddRange(new[] { THotel, TPlaya, TExtra, TDpto });
            cConfiguracion.Hotel = new cEstablecimiento { Nombre = "Hotel Sol", Slogan = "Frente al mar" };
            cConfiguracion.Inmobiliaria = new cEstablecimiento { Nombre = "Inmo Mar" };
            cConfiguracion.TextoCheckOut = "Deje la llave";
            // Chained assignment: both hours become the empty string.
            cConfiguracion.HoraCheckIn = cConfiguracion.HoraCheckOut = "";
        }

        protected static cUnidad U(string nombre, cTipoReserva original = null)
        {
            // Every unit made here is of type THotel; original is passed through and may be null.
            cUnidad u = new cUnidad(nombre, THotel, original);
            new ctrlUnidades().DevolverLista().Add(u);
            return u;
        }

        protected static cUnidadExterna UE(string nombre, cPropietario p)
        {
            cUnidadExterna u = new cUnidadExterna(nombre, TDpto, p);
            new ctrlUnidades().DevolverLista().Add(u);
            return u;
        }

        protected cReserva R(string cliente, int desde, int hasta, eComida comida = eComida.sinPension, bool cancelada = false)
        {
            // The client's document is "DNI" plus the name. A cancelled reservation gets state
            // "Baja" with true, any other "Ok" with false. R("Ana", -1, 2) runs from the day
            // before D to two days after it.
            cReserva r = new cReserva(++_id, new cCliente(cliente, "DNI" + cliente), new cEstado(cancelada ? "Baja" : "Ok", cancelada),
                D.AddDays(desde), D.AddDays(hasta), comida);
            new ctrlReservas().DevolverLista().Add(r);
            return r;
        }

        protected static cEstadiaCompleja E(cReserva r, cUnidad u, int pax = 2, decimal importe = 100, cPaquete p = null)
        {
            // The stay spans the whole reservation and has type Doble; nothing here adds it to a
            // list.
            return new cEstadiaCompleja(r, u, r.Desde, r.Hasta, pax, Doble, importe, p ?? SinServicios);
        }

        // A reservation with one stay.
        protected cEstadiaCompleja RE(string cliente, cUnidad u, int desde, int hasta, int pax = 2, decimal importe = 100,
            eComida comida = eComida.sinPension, cPaquete p = null)
        {
            return E(R(cliente, desde, hasta, comida), u, pax, importe, p);
        }

        // An extra of r for the unit named unidad, over r's days unless others are given.
        protected static cEstadia X(cReserva r, string nombre, cTipoLugar tipo, decimal importe, string unidad, int desde = 0, int hasta = 0)
        {
            // Equal offsets, including the default 0 and 0, mean r's own dates, so a range such as
            // 3,3 also falls back to them. The extra's owner is named "Dueño " plus the extra's
            // name.
            return new cEstadia(r, new cAdicional(nombre, tipo, new cPropietario("Dueño " + nombre)),
                desde == hasta ? r.Desde : D.AddDays(desde), desde == hasta ? r.Hasta : D.AddDays(hasta), importe, unidad);
        }

        protected static cCaja Caja()
        {
            // The box is dated D and added to the consultas list, which the constructor clears.
            cCaja c = new cCaja(D);
            new ctrlConsultas().DevolverLista().Add(c);
            return c;
        }

        protected static cOperacion Op(cCaja c, bool ingreso, decimal importe, string concepto = "Gastos", string sub = "Varios",
            cFormaPago fp = null, cContrato contrato = null)
        {
            // The number is one past the box's current operation count, so the first operation on
            // an empty box is 1. The form of payment defaults to Efectivo.
            return new cOperacion(c, c.Operaciones().Count + 1, D, ingreso, importe, new cConcepto(concepto), new cConcepto(sub),
                fp ?? Efectivo, contrato);
        }

        protected static cPago Pago(cCaja c, cEstadia e, bool ingreso, decimal importe, cFormaPago fp = null, decimal cotizacion = 1,
            string sub = "Pago", cContrato contrato = null)
        {
            // Like Op, but with concept "Estadia", the stay e and a quotation that defaults to 1.
            return new cPago(c, c.Operaciones().Count + 1, D, ingreso, importe, new cConcepto("Estadia"), new cConcepto(sub),
                fp ?? Efectivo, e, cotizacion, contrato);
        }

        protected static cSenia Senia(cCaja c, cEstadia e, decimal importe, bool pendiente, cContrato contrato = null)
        {
            // With a contract the deposit goes to Cuenta, otherwise to Efectivo. Pendiente is set
            // by the initializer after the constructor has run.
            return new cSenia(c, c.Operaciones().Count + 1, D, importe, new cConcepto("Estadia"), new cConcepto("Seña"),
                contrato == null ? Efectivo : Cuenta, e, 1, contrato) { Pendiente = pendiente };
        }

        protected static void Venta(cEstadia e, int cant, decimal precio)
        {
            // The sale is dated D and gets one item named "Agua" with the given quantity and
            // price; the sale and the item go into separate lists.
            cVenta v = new cVenta(e, D);
            new ctrlVentas().DevolverLista().Add(v);
            new ctrlVentas().DevolverItems().Add(new cItemConsumo(v, new cConsumo("Agua", precio), cant));
        }

        protected static cContrato Contrato(cPropietario p, bool propia, decimal total = 900)
        {
            // The account is named "Cta " plus the owner's name, e.g. "Cta Juan". The contract
            // runs from nine days before D to twenty days after it.
            return new cContrato(new cCuenta("Cta " + p.Nombre, propia, p), D.AddDays(-9), D.AddDays(20), total, 50);
        }

        // Shows the dialog as a host does and returns its viewer.
        protected static ReportViewer Ver(Form f)
        {
            // Show makes the form load, and DoEvents runs the pending window messages before the
            // viewer is inspected.
            f.Show();
            Application.DoEvents();
            // Fails unless exactly one ReportViewer sits directly in the form's controls, and
            // fails again if its Texto contains "#Error".
            ReportViewer v = f.Controls.OfType<ReportViewer>().Single();
            Assert.DoesNotContain("#Error", v.Texto);
            return v;
        }

        protected static DataRowView[] Filas(ReportViewer v, string ds = null)
        {
            // With no name, the first data source is taken; First throws if none matches. Its
            // value is read as a BindingSource whose list holds DataRowView items.
            ReportDataSource fuente = v.LocalReport.DataSources.First(d => ds == null || d.Name == ds);
            return ((BindingSource)fuente.Value).List.Cast<DataRowView>().ToArray();
        }

        // One column of a data source's rows, e.g. "101,102".
        protected static string Col(ReportViewer v, string columna, string ds = null)
        {
            // Values go through ToString, so a DBNull cell becomes an empty entry, as in ",Ver
            // unidad 101,".
            return string.Join(",", Filas(v, ds).Select(f => f[columna]));
        }

        // All rows, e.g. "1|Ana|101;2|Beto|102".
        protected static string T(ReportViewer v, string ds = null)
        {
            // A row's cells are joined with | in column order, and rows are joined with ;.
            return string.Join(";", Filas(v, ds).Select(f => string.Join("|", f.Row.ItemArray)));
        }

        protected static string P(ReportViewer v, string parametro)
        {
            // Returns the rest of the first Texto line that starts with the name and ": ", e.g.
            // "Saldo: 430" gives "430"; First throws if no line matches.
            return v.Texto.Split('\n').First(l => l.StartsWith(parametro + ": ")).Substring(parametro.Length + 2);
        }

        protected static string F(int dia)
        {
            // Uses the current thread culture, which the constructor sets to invariant, so the
            // text is month/day/year.
            return D.AddDays(dia).ToShortDateString();
        }
    }
}
