/*
 * Checks the branches the report dialogs rest on. Each test fills the controllers through the
 * Hotel helpers, opens one dialog with Ver and compares its data-source rows and parameters as
 * text. The cases cover how removal notices split into three lists, the monthly cash totals,
 * operation signs and contract balance, forecast percentages and meals, beach occupancy, the
 * breakfast filter, unit change states and laundry counts.
 */
using System.Data;
using System.Linq;
using CLASES;
using CONTROLADORA;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace REPORTES.Tests
{
    // The branches the dialogs rest on.
    public class ReglasTests : Hotel
    {
        [Theory]
        [InlineData(7, true, "1,4,7|2,5|3,6", "Hotel Sol")]
        [InlineData(1, false, "1||", "Inmo Mar")]
        public void AvisosDeRetiroRepartidosEnTres(int n, bool hotel, string nros, string nombre)
        {
            cPropietario p = new cPropietario("Juan");
            // Every stay ends on D. Hotel units are named "10" plus the index and department units
            // "D" plus the index, all with the same owner.
            for (int i = 1; i <= n; i++)
                RE("C" + i, hotel ? U("10" + i) : UE("D" + i, p), -2, 0);
            using (var f = new AvisosDeRetiroFrm(D, hotel ? THotel : TDpto))
            {
                ReportViewer v = Ver(f);
                // Notices go round the three sources in turn. With seven, numbers 1, 4, 7 land in
                // the first, 2, 5 in the second and 3, 6 in the third; with one, the other two
                // sources stay empty.
                Assert.Equal(nros, string.Join("|", new[] { "Retiro0", "Retiro1", "Retiro2" }.Select(ds => Col(v, "Nro", ds))));
                // The name comes from cConfiguracion.Hotel for hotel units and from Inmobiliaria
                // for departments.
                Assert.Equal(nombre, P(v, "Nombre"));
            }
        }

        [Fact]
        public void CajaMensualSeniasPendientesYCuentasDeTerceros()
        {
            cCaja c = Caja();
            cPropietario p = new cPropietario("Juan");
            UE("Dpto 1", p);
            // The pending deposit of 50 shows in no row. The seven expected rows are the two
            // mirrored Egresos and five Ingresos: the deposit of 40 and the four operations.
            Senia(c, null, 50, true);
            Senia(c, null, 40, false);
            // Income to an owner's account is also paid out: an Egresos row of the same amount.
            Op(c, true, 200, "Alquiler", "Dpto 1", Cuenta, Contrato(p, false));
            Op(c, true, 80, "Alquiler", "Propio", Cuenta, Contrato(p, true));
            // The beach account's income is paid out as Balnearios.
            Op(c, true, 70, "Alquiler", "Carpa", Cuenta, new cContrato(new cCuenta("Carlos Gomez Ruiz (3)", false, new cPropietario("Carlos")), D, D, 0, 0));
            // Income on a form that shows accounts but with no contract is income alone.
            Op(c, true, 25, "Alquiler", "Varios", Cuenta);
            c.Subtotales().Add(new cSubtotal(Cuenta, 500));
            using (var f = new CajaMensualFrm(c))
            {
                ReportViewer v = Ver(f);
                Assert.Equal("Egresos,Egresos,Ingresos,Ingresos,Ingresos,Ingresos,Ingresos", Col(v, "Ingreso", "Operaciones"));
                Assert.Equal("Egresos|Departamentos con servicios |Dpto 1|Cta Juan-Cuenta|200", T(v, "Operaciones").Split(';')[0]);
                Assert.Equal("Egresos|Balnearios||Carlos Gomez Ruiz (3)-Cuenta|70", T(v, "Operaciones").Split(';')[1]);
                // 415 is 40 + 200 + 80 + 70 + 25. 270 is the two mirrored payouts, 200 + 70; the
                // own account's 80 gets no payout row.
                Assert.Equal("415", P(v, "Ingresos"));
                Assert.Equal("270", P(v, "Egresos"));
                Assert.Equal("Cuenta|395|500", T(v, "Subtotales"));
            }
        }

        [Fact]
        public void ConsultaOperacionesSignos()
        {
            cCaja c = Caja();
            cContrato ct = Contrato(new cPropietario("Juan"), true);
            Op(c, true, 100, "Alquiler", "Dpto", Cuenta, ct);
            Op(c, false, 30, "Gastos", "Luz", Cuenta, ct);
            using (var f = new ConsultaOperacionesFrm(new ctrlConsultas().OperacionesContrato(ct), "T"))
            {
                ReportViewer v = Ver(f);
                // Rows are expected expense first, marked E, and both amounts show without a sign.
                Assert.Equal("E,I", Col(v, "Ingreso"));
                Assert.Equal("30,100", Col(v, "Importe"));
            }
        }

        [Fact]
        public void EstadoContratoSignosYSaldo()
        {
            cCaja c = Caja();
            cContrato ct = Contrato(new cPropietario("Juan"), true, 500);
            Op(c, true, 100, "Alquiler", "Seña", Cuenta, ct);
            Op(c, false, 30, "Gastos", "Luz", Cuenta, ct);
            using (var f = new EstadoContratoFrm(new ctrlConsultas().OperacionesContrato(ct), ct))
            {
                ReportViewer v = Ver(f);
                // Here amounts are signed instead, so the expense shows as -30.
                Assert.Equal("100,-30", Col(v, "Importe"));
                // 430 is the total of 500, less the 100 received, plus the 30 spent.
                Assert.Equal("430", P(v, "Saldo"));
            }
        }

        [Fact]
        public void ForecastPorcentajesYDesayunoDelDiaSiguiente()
        {
            RE("Ana", U("101"), -1, 1, 2, 100, eComida.pensionCompleta);
            RE("Beto", U("102"), 0, 2, 3, 100, eComida.SoloDesayuno);
            RE("Caro", U("103"), -1, 1, 1, 100, 0);
            using (var f = new ForecastFrm(D, D.AddDays(2)))
            {
                ReportViewer v = Ver(f);
                // Rows are D and the next day. On D all three units are taken (100); on the next
                // day only Beto's is (1 of 3, 33.3). The free percentage is the rest.
                Assert.Equal("100,33.3", Col(v, "OccupationPercent1"));
                Assert.Equal("0,66.7", Col(v, "FreePercent"));
                // Breakfast counts the pax with meals of the night before.
                Assert.Equal("2,5", Col(v, "Desayuno"));
                Assert.Equal("3,3", Col(v, "MediaPesion"));
                Assert.Equal("2,0", Col(v, "PensionCompleta"));
            }
        }

        [Fact]
        public void OcupacionBalnearioCuentaCadaReservaUnaVez()
        {
            cReserva r = R("Ana", -1, 2);
            // Ana's reservation has two stays: 300 in unit 101 with 100 paid, and 200 in unit 102
            // unpaid.
            Pago(Caja(), E(r, U("101"), 2, 300), true, 100);
            E(r, U("102"), 2, 200);
            RE("Beto", U("103"), 0, 1, 2, 50);
            using (var f = new OcupacionBalnearioFrm(D))
            {
                ReportViewer v = Ver(f);
                // The reservation's 500 shows once, on the first stay's row, with 0 on the second
                // row, which points to unit 101. The balance of 400 is 500 less the 100 paid, and
                // the totals add Beto's 50.
                Assert.Equal("500,0,50", Col(v, "Total"));
                Assert.Equal("400,0,50", Col(v, "Saldo"));
                Assert.Equal(",Ver unidad 101,", Col(v, "Observaciones"));
                Assert.Equal("550", P(v, "TotalReservas"));
                Assert.Equal("450", P(v, "TotalSaldo"));
                Assert.Equal("100", P(v, "TotalDepositado"));
            }
        }

        // eComida's order decides both DesayunoFrm filters.
        [Theory]
        [InlineData(eComida.SoloAlmuerzo, false, false)]
        [InlineData(eComida.SoloDesayuno, true, false)]
        [InlineData(eComida.pensionCompleta, true, true)]
        public void DesayunoYAlmuerzoSegunComida(eComida comida, bool desayuno, bool almuerzo)
        {
            RE("Ana", U("101"), -1, 1, 2, 100, comida);
            // Each case opens both modes, true for breakfast and false for lunch, and expects the
            // one stay only where that meal applies.
            foreach (bool d in new[] { true, false })
                using (var f = new DesayunoFrm(D, d))
                    Assert.Equal(d ? desayuno : almuerzo, Filas(Ver(f)).Length == 1);
        }

        [Theory]
        [InlineData(-2, 3, 2, false, "Cambio")]
        [InlineData(-2, 3, 0, false, "Servicio")]
        [InlineData(0, 3, 0, true, "Out/In")]
        [InlineData(-2, 0, 0, false, "OUT")]
        public void CambiosUnidadesEstado(int desde, int hasta, int frecuencia, bool previa, string estado)
        {
            // The sheets task recurs with the given frequency. A second reservation that leaves on
            // D is added only when previa is set.
            cPaquete p = new cPaquete("P", new cServicio("Mucama", false, new cDeber(new cTarea("Sabanas", 1, false, true), frecuencia)));
            cUnidad u = U("101", Doble);
            new ctrlMucamas().DevolverLista().Add(new cMucamaSeleccion(new cMucama("1", "Eva"), u));
            if (previa)
                RE("Ana", u, -2, 0, 2, 100, eComida.sinPension, p);
            RE("Beto", u, desde, hasta, 2, 100, eComida.sinPension, p);
            // A stay arriving on D after one leaving on D gives Out/In, and a stay leaving on D
            // gives OUT. A stay running through D gives Cambio with frequency 2 and Servicio with
            // 0.
            using (var f = new CambiosUnidadesFrm(D, THotel))
                Assert.Equal(estado, Col(Ver(f), "Estado"));
        }

        // in0|in1|out0|out1: Sabanas per double bed, Toallas per guest.
        [Theory]
        [InlineData(0, 3, false, 0, "1|3||")]
        [InlineData(0, 3, true, 0, "1|3|1|2")]
        [InlineData(-2, 0, false, 0, "1|2|1|3")]  // IN made up from the unit's original arrangement
        [InlineData(-2, 3, false, 2, "1|3|1|3")]
        [InlineData(-2, 3, false, 0, "|||")]
        public void LavaderoColumnasInOut(int desde, int hasta, bool previa, int frecuencia, string esperado)
        {
            cTarea sabanas = new cTarea("Sabanas", 1, false, true), toallas = new cTarea("Toallas", 1);
            // Both tasks go into the task list that the constructor clears.
            new ctrlTareas().DevolverLista().AddRange(new[] { sabanas, toallas });
            cPaquete p = new cPaquete("P", new cServicio("Mucama", false, new cDeber(sabanas, frecuencia), new cDeber(toallas, frecuencia)));
            cUnidad u = U("101", Doble);
            if (previa)
                RE("Ana", u, -2, 0, 2, 100, eComida.sinPension, p);
            // Beto has 3 guests, so Toallas read 3 in his columns and Sabanas 1 for the Doble
            // unit; Ana's earlier stay has 2 guests.
            RE("Beto", u, desde, hasta, 3, 100, eComida.sinPension, p);
            using (var f = new LavaderoFrm(D, THotel))
            {
                // One unit gives exactly one row.
                DataRowView r = Filas(Ver(f)).Single();
                Assert.Equal(esperado, string.Join("|", r["in0"], r["in1"], r["out0"], r["out1"]));
            }
        }
    }
}
