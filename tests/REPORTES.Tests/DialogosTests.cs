using System.Collections.Generic;
using System.Text;
using CLASES;
using CONTROLADORA;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace REPORTES.Tests
{
    // One test a dialog: what it hands its viewer for data made here.
    public class DialogosTests : Hotel
    {
        [Fact]
        public void AvisosDeRetiro()
        {
            RE("Ana", U("101"), -3, 0);
            RE("Beto", U("102"), -1, 0);
            RE("Caro", U("103"), -1, 1);
            using (var f = new AvisosDeRetiroFrm(D, THotel))
            {
                ReportViewer v = Ver(f);
                Assert.Equal("1|Ana|101|" + F(-3) + " al " + F(0), T(v, "Retiro0"));
                Assert.Equal("Beto", Col(v, "Cliente", "Retiro1"));
                // Caro's range runs to 1 rather than ending at 0 like the other two, and the third
                // data set is the one left with no rows.
                Assert.Empty(Filas(v, "Retiro2"));
                Assert.Equal("Hotel Sol", P(v, "Nombre"));
                Assert.Equal("Deje la llave", P(v, "Texto"));
                Assert.Equal(F(0), P(v, "Fecha"));
            }
        }

        [Fact]
        public void BolsoPlayero()
        {
            cReserva r = R("Ana", -1, 2);
            E(r, U("102"), 3);
            E(r, U("101"), 2);
            // Beach extras take the stays in order; the third repeats the last one.
            X(r, "Carpa 1", TPlaya, 50, "");
            X(r, "Carpa 2", TPlaya, 50, "");
            X(r, "Carpa 3", TPlaya, 50, "");
            X(r, "Cuna", TExtra, 10, "101");
            // This range starts at 1, so Carpa 4 adds no row, and the Cuna, passed with TExtra,
            // adds none either. All three expected rows are Ana's, with 101 listed ahead of 102
            // though 102 was passed first; the last field is the 2 or 3 passed with each unit.
            X(R("Beto", 1, 3), "Carpa 4", TPlaya, 50, "");
            using (var f = new BolsoPlayeroFrm(D))
            {
                ReportViewer v = Ver(f);
                Assert.Equal("DNIAna|Ana|101|2;DNIAna|Ana|101|2;DNIAna|Ana|102|3", T(v));
                Assert.Equal(F(0), P(v, "Fecha"));
            }
        }

        [Fact]
        public void CajaMensual()
        {
            cCaja c = Caja();
            Op(c, true, 100, "Alojamiento", "Contado");
            Op(c, false, 30, "Proveedores", "Gas");
            c.Subtotales().Add(new cSubtotal(Efectivo, 1000));
            using (var f = new CajaMensualFrm(c))
            {
                ReportViewer v = Ver(f);
                // Outgoing rows come before incoming ones.
                Assert.Equal("Egresos|Proveedores|Gas|Efectivo|30;Ingresos|Alojamiento|Contado|Efectivo|100", T(v, "Operaciones"));
                // 930 = 1000 - 100 + 30, the same initial balance ConsultasTests works out.
                Assert.Equal("Efectivo|930|1000", T(v, "Subtotales"));
                Assert.Equal("100", P(v, "Ingresos"));
                Assert.Equal("30", P(v, "Egresos"));
                Assert.Equal(c.ToString(), P(v, "Fecha"));
            }
        }

        [Fact]
        public void CajaMensualResumen()
        {
            cPropietario p = new cPropietario("Juan");
            cReserva r = R("Ana", 20, 22);
            Venta(E(r, U("101"), 2, 300), 2, 5);
            X(r, "Cuna", TExtra, 20, "101");
            RE("Beto", UE("D1", p), -12, -9, 2, 200);
            RE("Caro", UE("D2", p), -2, 2, 2, 400);
            // No expected billing row carries this 700, so this entry is left out of the summary.
            E(R("Dino", 0, 2, eComida.sinPension, true), U("102"), 2, 700);
            cCaja c = Caja();
            Op(c, false, 40, "Proveedores", "Gas");
            Op(c, false, 60, "Sueldos", "Marzo");
            Op(c, true, 15, "Bar", "Consumos externos");
            Op(c, true, 99, "Alojamiento", "Contado");
            Op(c, true, 25, "Alquiler", "Varios", Cuenta);
            using (var f = new CajaMensualResumenFrm(c))
            {
                // Among the billings below, VARIOS 30 equals the 2 x 5 passed to Venta plus the
                // Cuna's 20. The incoming 15 shows as CONSUMOS EXTERNOS.
                ReportViewer v = Ver(f);
                // A stay counts in the month of its last night (Ana leaves on 1 April, Beto on 1 March).
                Assert.Equal("HOTEL|101|300|0|1;INMOBILIARIA|D2|400|0|3;VARIOS||30|0|;CONSUMOS EXTERNOS||15|0|",
                    T(v, "Facturaciones"));
                // Only the two outgoing operations are listed, with concepts upper-cased; the
                // incoming 99 and the 25 in Cuenta appear neither here nor among the billings.
                Assert.Equal("EGRESOS|GAS|||40;EGRESOS|SUELDOS|||60", T(v, "Operaciones"));
                Assert.Equal(c.ToString(), P(v, "Fecha"));
            }
        }

        [Fact]
        public void CambiosUnidades()
        {
            cTarea sabanas = new cTarea("Sabanas", 1, false, true);
            cPaquete paq = new cPaquete("P", new cServicio("Mucama", false, new cDeber(sabanas, 0)));
            cUnidad a = U("101"), b = U("102");
            X(RE("Ana", a, 0, 3, 2, 100, eComida.sinPension, paq).Reserva(), "Cuna", TExtra, 0, "101");
            cMucama eva = new cMucama("1", "Eva");
            // Eva is put on both units through the controller's list, so both rows carry her. 102,
            // with nothing passed for it, shows OK. The 101 row spells out the arrival, with dates
            // as day-month: 10-03 to 13-03 for the range 0 to 3.
            new ctrlMucamas().DevolverLista().AddRange(new[] { new cMucamaSeleccion(eva, a), new cMucamaSeleccion(eva, b) });
            using (var f = new CambiosUnidadesFrm(D, THotel))
            {
                ReportViewer v = Ver(f);
                Assert.Equal("Eva (Sabanas: 1)|102|OK|;Eva (Sabanas: 1)|101|IN|Pax: 2 -Tipo: Doble +Cuna |in: 10-03 out: 13-03", T(v));
                Assert.Equal(F(0), P(v, "Fecha"));
            }
        }

        [Fact]
        public void ConsultaOperaciones()
        {
            cCaja c = Caja();
            cContrato ct = Contrato(new cPropietario("Juan"), true);
            List<cOperacion> lista = new List<cOperacion> { Op(c, true, 100, "Alquiler", "Dpto", Cuenta, ct), Senia(c, null, 50, true),
                Op(c, false, 30, "Gastos", "Luz") };
            using (var f = new ConsultaOperacionesFrm(lista, "Marzo"))
            {
                ReportViewer v = Ver(f);
                // Three operations are passed but each column holds two values, so one of them
                // gives no row. Only the second row has an account, "Cta Juan-Cuenta".
                Assert.Equal("3,1", Col(v, "Num"));
                Assert.Equal(",Cta Juan-Cuenta", Col(v, "Cuenta"));
                Assert.Equal(c + "," + c, Col(v, "Caja"));
                // The expected date is D in the current culture's long format, so the dialog's
                // value has to follow that same culture.
                Assert.Equal(D.ToLongDateString(), Filas(v)[0]["Fecha"]);
                Assert.Equal("Marzo", P(v, "Titulo"));
            }
        }

        [Fact]
        public void Desayuno()
        {
            RE("Ana", U("102"), -1, 2, 2, 100, eComida.sinPension);
            RE("Beto", U("101"), -2, 1, 3, 100, eComida.pensionCompleta);
            // Caro's range starts at 0, and neither her row nor her single guest appears:
            // pensionCompleta totals 3, which is Beto's alone. The 101 row comes first though Ana
            // was passed first.
            RE("Caro", U("103"), 0, 2, 1, 100, eComida.pensionCompleta);
            using (var f = new DesayunoFrm(D))
            {
                ReportViewer v = Ver(f);
                Assert.Equal("DNIBeto|Beto|101|3|pensionCompleta;DNIAna|Ana|102|2|sinPension", T(v));
                Assert.Equal("Desayuno - " + F(0), P(v, "Fecha"));
                // These totals are looked for anywhere in the viewer text rather than in a data
                // set row.
                Assert.Contains("sinPension = 2 pax", v.Texto);
                Assert.Contains("pensionCompleta = 3 pax", v.Texto);
            }
        }

        [Fact]
        public void EstadoContrato()
        {
            cCaja c = Caja();
            cContrato ct = Contrato(new cPropietario("Juan"), false, 500);
            Op(c, true, 100, "Alquiler", "Seña", Cuenta, ct);
            Senia(c, null, 70, true, ct);
            using (var f = new EstadoContratoFrm(new ctrlConsultas().OperacionesContrato(ct), ct))
            {
                ReportViewer v = Ver(f);
                Assert.Equal(F(0) + "|Alquiler|Seña Nro: 1|Cuenta|100", T(v));
                Assert.Equal(ct.ToString(), P(v, "Nombre"));
                Assert.Equal("Juan", P(v, "Propietario"));
                Assert.Equal("50", P(v, "Limite"));
                // 400 = 500 - 100. The 70 passed to Senia gives no row and leaves the balance as
                // it is.
                Assert.Equal("400", P(v, "Saldo"));
            }
        }

        [Fact]
        public void EstadoContratos()
        {
            cPropietario p = new cPropietario("Juan");
            cUnidadExterna d1 = UE("D1", p);
            UE("D2", p);
            cContrato ct = Contrato(p, false, 900);
            cCaja c = Caja();
            // A payment for a stay is a deposit shared by the units; one paid out for D1 counts on D1.
            Pago(c, RE("Ana", d1, -3, 2), true, 100, Cuenta, 1, "Alquiler", ct);
            Op(c, false, 20, "Propietarios", "D1", Cuenta, ct);
            using (var f = new EstadoContratosFrm(new List<cContrato> { ct }))
            {
                string fechas = F(-9) + "|" + F(20) + "|";
                // The 900 is split evenly, 450 a unit, and the 100 counts 50 on each (last
                // column). So D2 is left with 450 - 50 = 400, and D1, also carrying the 20 paid
                // out for it, with 450 - 50 - 20 = 380.
                Assert.Equal(fechas + "D1|Juan|450|380|20|50;" + fechas + "D2|Juan|450|400|0|50", T(Ver(f)));
            }
        }

        [Fact]
        public void FacturacionMensual()
        {
            cReserva r = R("Ana", -3, 2);
            E(r, U("101"), 2, 300);
            Venta(E(r, U("102"), 2, 200), 2, 15);
            r.Cerrar();
            cEstadiaCompleja b = RE("Beto", UE("D1", new cPropietario("Juan")), -5, -1, 2, 400);
            b.Reserva().Cerrar();
            cCaja c = Caja();
            Op(c, true, 25, "Bar", "Consumos externos");
            Op(c, false, 10, "Bar", "Consumos externos");
            using (var f = new FacturacionMensualFrm(c))
            {
                ReportViewer v = Ver(f);
                // The 2 x 15 sold on the 102 stay is billed on the 101 row, whose stay was passed
                // first, and the 102 row shows 0.
                Assert.Equal("HOTEL|101|300|30|1;HOTEL|102|200|0|1;Inmobiliaria|D1|400|0|2", T(v));
                // The expected 25 is the incoming Bar operation alone; the outgoing 10 on the same
                // concept is not subtracted.
                Assert.Equal("25", P(v, "Externos"));
                Assert.Equal(c.ToString(), P(v, "Nombre"));
            }
        }

        [Fact]
        public void Forecast()
        {
            RE("Ana", U("101"), -1, 1, 2, 300);
            RE("Beto", U("102"), 0, 2, 3, 400);
            using (var f = new ForecastFrm(D, D.AddDays(2)))
            {
                ReportViewer v = Ver(f);
                Assert.Equal("1,0", Col(v, "In"));
                Assert.Equal("0,1", Col(v, "Out"));
                Assert.Equal("2,1", Col(v, "OcupationQuantity"));
                Assert.Equal("0,1", Col(v, "FreeQuantity"));
                // 175 is the mean of 300 / 2 and 400 / 2, the amounts passed over their two-day
                // ranges; on D+1 only 400 / 2 = 200 is left. The guest counts follow the same way:
                // 2 + 3 = 5, then 3.
                Assert.Equal("175,200", Col(v, "ADR"));
                Assert.Equal("5,3", Col(v, "PaxQuantity"));
                Assert.Equal(F(0) + " al " + F(2), P(v, "Fecha"));
            }
        }

        [Fact]
        public void In_Out()
        {
            cCaja c = Caja();
            cEstadiaCompleja a = RE("Ana", U("101"), 0, 3, 2, 300, eComida.pensionCompleta);
            a.Reserva().Origen = "Web";
            Pago(c, a, true, 100);
            Venta(RE("Beto", U("102"), -2, 0, 2, 200), 2, 15);
            using (var f = new In_OutFrm(D))
            {
                ReportViewer v = Ver(f);
                Assert.Equal("1|Ana|101|2|pensionCompleta|200|Web", T(v, "IN"));
                // Arrivals show 300 less the 100 paid (200), and departures show 200 plus the 2 x
                // 15 sold (230).
                Assert.Equal("2|Beto|102|230", T(v, "OUT"));
                Assert.Equal(F(0), P(v, "Fecha"));
            }
        }

        [Fact]
        public void Lavadero()
        {
            cTarea sabanas = new cTarea("Sabanas", 1, false, true), toallas = new cTarea("Toallas", 2);
            new ctrlTareas().DevolverLista().AddRange(new[] { sabanas, toallas });
            cPaquete paq = new cPaquete("P", new cServicio("Mucama", false, new cDeber(sabanas, 0), new cDeber(toallas, 0)));
            cReserva r = R("Ana", 0, 3);
            E(r, U("101"), 3, 100, paq);
            E(r, U("102"), 2, 100, paq);
            U("103");
            UE("D1", new cPropietario("Juan"));
            X(r, "Cuna", TExtra, 0, "101");
            using (var f = new LavaderoFrm(D, THotel))
            {
                ReportViewer v = Ver(f);
                Assert.Equal("103,102,101 (Cuna-IN)", Col(v, "Unidad"));
                Assert.Equal(",1,1", Col(v, "in0"));
                // Toallas are 2 a guest: 2 x 2 = 4 for 102 and 2 x 3 = 6 for 101. Sabanas, flagged
                // per double bed, give 1 each. 103, with nothing passed for it, is blank, and D1
                // is not listed at all.
                Assert.Equal(",4,6", Col(v, "in1"));
                Assert.Equal("Sabanas", P(v, "Columna0"));
                // The column titles follow the order the tasks were added to ctrlTareas' list.
                Assert.Equal("Toallas", P(v, "Columna1"));
                Assert.Equal(F(0), P(v, "Fecha"));
            }
        }

        [Fact]
        public void Notas()
        {
            List<cNota> notas = new List<cNota> { new cNota("Conserje", new cUsuario("Ana"), D, "Llamar"),
                new cNota("Taller", new cUsuario("Beto"), D.AddDays(1), "Canilla", true) { Resuelto = true, Respuesta = "Hecho" } };
            using (var f = new NotasFrm(notas))
            {
                ReportViewer v = Ver(f);
                // Resuelto shows as Si or No, and the note without a Respuesta leaves that field
                // empty.
                Assert.Equal("Conserje|Ana|" + F(0) + "||No|Llamar;Taller|Beto|" + F(1) + "|Hecho|Si|Canilla", T(v));
                Assert.StartsWith("Mantenimiento 11-3\n", v.Texto);
            }
        }

        [Fact]
        public void Novedades()
        {
            RE("Beto", U("102"), -1, 1, 3);
            RE("Ana", U("101"), 0, 2, 2);
            RE("Caro", U("103"), -2, 0);
            using (var f = new NovedadesFrm(D))
            {
                ReportViewer v = Ver(f);
                // Caro's range ends at 0, so only Ana and Beto are listed. Ana's 101 row comes
                // before Beto's 102, though Beto was passed first.
                Assert.Equal("DNIAna|Ana|101|2;DNIBeto|Beto|102|3", T(v));
                Assert.Equal(F(0), P(v, "Fecha"));
            }
        }

        [Fact]
        public void OcupacionBalneario()
        {
            cEstadiaCompleja a = RE("Ana", U("101"), -1, 2, 2, 300);
            a.Reserva().Observaciones = "VIP";
            Pago(Caja(), a, true, 100);
            U("102");
            UE("D1", new cPropietario("Juan"));
            using (var f = new OcupacionBalnearioFrm(D))
            {
                ReportViewer v = Ver(f);
                // Unit 102, with nothing passed for it, still gets a row of zeros, while D1 does
                // not appear. Ana's row shows 300 - 100 = 200 outstanding, 100 paid and 300 in
                // all, and the totals match her row alone.
                Assert.Equal("1|Ana|101|200|100|300|VIP;||102|0|0|0|", T(v));
                Assert.Equal("300", P(v, "TotalReservas"));
                Assert.Equal("200", P(v, "TotalSaldo"));
                Assert.Equal("100", P(v, "TotalDepositado"));
                Assert.Equal(F(0), P(v, "Fecha"));
            }
        }

        [Fact]
        public void Ocupacion()
        {
            cEstadiaCompleja a = RE("Ana", U("101"), -1, 2, 2, 300, eComida.pensionCompleta);
            a.Reserva().Observaciones = "VIP";
            Pago(Caja(), a, true, 100);
            U("102");
            using (var f = new OcupacionFrm(D))
            {
                ReportViewer v = Ver(f);
                // Here the meal plan shows as PC, where In_Out prints pensionCompleta in full. The
                // empty unit 102 has 0 only in the guests field, with the rest blank.
                Assert.Equal("1|Ana|101|2|PC|200|VIP;||102|0|||", T(v));
                Assert.Equal(F(0), P(v, "Fecha"));
            }
        }

        [Fact]
        public void ResumenDeCuenta()
        {
            cReserva r = R("Ana", -2, 2);
            cEstadiaCompleja e = E(r, U("101"), 2, 300);
            X(r, "Cuna", TExtra, 20, "101");
            X(r, "Catre", TExtra, 15, "999");
            Venta(e, 2, 15);
            cCaja c = Caja();
            Pago(c, e, true, 10, Dolar, 3.456m);
            Pago(c, e, true, 30, null, 1, "Pago venta");
            // HoraCheckIn is static, so the value set here is what the CheckIN text appends to the
            // arrival date, and it stays set for whatever runs later in the same process.
            cConfiguracion.HoraCheckIn = "14:00";
            using (var f = new ResumenDeCuentaFrm(r, "Cuenta"))
            {
                ReportViewer v = Ver(f);
                // Charges come first, with "-" as their form: 300, then 35 = 20 + 15 for the two
                // extras, then 30 = 2 x 15 sold. Payments follow as negatives: 10 dollars at 3.456
                // gives -34.56, and the 30 with no form passed shows as Efectivo.
                Assert.Equal("300,35,30,-34.56,-30", Col(v, "Importe", "Pagos"));
                Assert.Equal("-,-,-,Dolar a 3.456,Efectivo", Col(v, "Forma", "Pagos"));
                // The Catre, passed with unit 999, is in the 35 above but not among the
                // consumptions, which keep the 101 Cuna; the sale and "Pago venta" cancel out, 30
                // - 30.
                Assert.Equal("Agua,Pago venta,Adicional Cuna", Col(v, "Descripcion", "Consumos"));
                Assert.Equal("30,-30,20", Col(v, "Importe", "Consumos"));
                Assert.Equal("1", P(v, "NroReserva"));
                Assert.Equal(F(-2) + " 14:00", P(v, "CheckIN"));
                Assert.Equal("Ana", P(v, "Cliente"));
                Assert.Equal("101", P(v, "Unidad"));
            }
        }

        [Fact]
        public void TarjetaRegistro()
        {
            cReserva r = R("Ana", 0, 4);
            cEstadiaCompleja e = E(r, U("101"), 3, 400);
            X(r, "Carpa 7", TPlaya, 50, "101");
            X(r, "Cuna", TExtra, 10, "101", 1, 3);
            X(r, "Catre", TExtra, 10, "101", 4, 6);
            using (var f = new TarjetaRegistroFrm(e))
            {
                ReportViewer v = Ver(f);
                // The Catre's range 4 to 6 starts where the reservation's 0 to 4 ends and gives no
                // row.
                Assert.Equal("Playa|" + F(0) + " al " + F(4) + "|Dueño Carpa 7|3;Extra - Cuna|" + F(1) + " al " + F(3) + "|101|3", T(v));
                Assert.Equal("Hotel Sol", P(v, "Nombre"));
                Assert.Equal("Habitación : 101", P(v, "Unidad"));
                Assert.Equal("470", P(v, "Tarifa"));
                Assert.Equal("DNIAna", P(v, "DNI"));
            }
        }

        [Fact]
        public void RenderReportDaUnPdf()
        {
            string pdf = Encoding.GetEncoding(28591).GetString(new RenderReport().RenderAutorizationOfCity(false, R("Ana", 0, 3)));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("Nombre: Inmo Mar", pdf);
            Assert.Contains("Cliente: Ana", pdf);
            Assert.Contains("Llegada: " + F(0), pdf);
        }
    }
}
