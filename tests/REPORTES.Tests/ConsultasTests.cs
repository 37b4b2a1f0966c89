/*
 * Checks the day queries of ctrlReservas and ctrlOcupaciones and the totals and rules of cReserva,
 * cCaja, cTarea and cDeber on small data sets set up through helpers inherited from Hotel, with
 * dates counted in days from D. The theories fold several answers into one expected value, such as
 * a six-digit string of counts, so one case covers many queries. The facts compare amounts worked
 * out by hand from the numbers passed to the helpers.
 */
using System;
using CLASES;
using CONTROLADORA;
using Xunit;

namespace REPORTES.Tests
{
    // The controllers' queries and the classes' sums.
    public class ConsultasTests : Hotel
    {
        // ReservasDelDia, OcupacionesDelDia, Check_In, Check_Out, Retiros, BuscarOcupacion.
        [Theory]
        [InlineData(-1, "000000")]
        [InlineData(0, "111001")]
        [InlineData(1, "110001")]
        [InlineData(2, "000110")]
        public void ConsultasDelDia(int dia, string esperado)
        {
            cUnidad u = U("101");
            RE("Ana", u, 0, 2);
            E(R("Baja", 0, 2, eComida.sinPension, true), u);
            ctrlReservas c = new ctrlReservas();
            DateTime f = D.AddDays(dia);
            // Each count is written as one digit, so the string only lines up while every count
            // stays below 10. At day 0, "111001" means one reservation, one occupation, one
            // check-in, no check-out, no withdrawal of either kind, and an occupation found on u.
            Assert.Equal(esperado, string.Concat(c.ReservasDelDia(f).Count, c.OcupacionesDelDia(f).Count, c.Check_In(f).Count,
                c.Check_Out(f, false).Count, c.Retiros(f, THotel).Count + c.Retiros(f, TDpto).Count, u.BuscarOcupacion(f) == null ? 0 : 1));
        }

        // March: from D-9 (1 March) up to D+22 (1 April).
        [Theory]
        [InlineData(-11, -9, 0)]
        [InlineData(-10, -8, 1)]
        [InlineData(21, 23, 1)]
        [InlineData(22, 24, 0)]
        public void CargarDesdeUnMes(int desde, int hasta, int cantidad)
        {
            RE("Ana", U("101"), desde, hasta);
            E(R("Baja", -20, 30, eComida.sinPension, true), U("102"));
            ctrlOcupaciones c = new ctrlOcupaciones();
            // A range ending on the window's first day (-11 to -9) is not loaded, but one ending a
            // day later is. At the far end, a range from 21 is loaded and one from 22 is not. The
            // second entry spans the whole window, yet the counts stay at 0 or 1, so it is not
            // among the loaded ones.
            c.CargarDesde(D.AddDays(-9), D.AddDays(22));
            Assert.Equal(cantidad, c.DevolverLista().Count);
        }

        [Fact]
        public void TotalesDeLaReserva()
        {
            cReserva r = R("Ana", 0, 3);
            cEstadiaCompleja e = E(r, U("101"), 2, 300);
            E(r, U("102"), 2, 200);
            X(r, "Cuna", TExtra, 20, "101");
            Venta(e, 2, 15);
            cCaja c = Caja();
            Pago(c, e, true, 100);
            Pago(c, e, true, 10, Dolar, 3.456m);
            Pago(c, e, false, 5);
            Senia(c, e, 50, true);
            Senia(c, e, 40, false);
            new ctrlReservas().CargarVentas(r);
            new ctrlReservas().CargarPagos(r);
            // 550 = 300 + 200 + 20 + 2 x 15, the amounts passed above.
            Assert.Equal(550m, r.TotalEstadia());
            // 100 + 10 x 3.456 - 5 (a refund) + 40; the pending deposit is no payment yet.
            Assert.Equal(169.56m, r.TotalPagos());
            // 380.44 = 550 - 169.56.
            Assert.Equal(380.44m, r.TotalRestante());
        }

        [Fact]
        public void SaldoInicialDeCadaFormaDePago()
        {
            cCaja c = Caja();
            cPropietario p = new cPropietario("Juan");
            Op(c, true, 100);
            Op(c, false, 30);
            Senia(c, null, 50, true);
            Op(c, true, 500, fp: Dolar);
            Op(c, true, 200, fp: Cuenta, contrato: Contrato(p, false));
            Op(c, true, 80, fp: Cuenta, contrato: Contrato(p, true));
            // 930 = 1000 - 100 + 30: the closing cash less what came in, plus what went out. The
            // 50 passed to Senia and the 500 in Dolar leave this figure as it is.
            Assert.Equal(930m, c.CalcularSaldoInicial(new cSubtotal(Efectivo, 1000)).Importe);
            // An owner's money goes in and out again; only the house's own 80 moved.
            Assert.Equal(320m, c.CalcularSaldoInicial(new cSubtotal(Cuenta, 400)).Importe);
        }

        // Beds: 2 single, 1 double; 3 guests.
        [Theory]
        [InlineData(2, false, false, 6, 8)]
        [InlineData(1, true, false, 2, 2)]
        [InlineData(1, false, true, 1, 1)]
        [InlineData(2, true, true, 6, 6)]
        public void CantidadDeUnaTarea(int cantidad, bool porUna, bool porDos, int ocupada, int vacia)
        {
            cTipoReserva tipo = new cTipoReserva("Triple", 2, 1);
            cUnidad u = U("101");
            cEstadiaCompleja e = new cEstadiaCompleja(R("Ana", 0, 2), u, D, D.AddDays(2), 3, tipo, 100, null);
            cTarea t = new cTarea("Sabanas", cantidad, porUna, porDos);
            // With neither flag the quantity goes by people: 2 x 3 guests = 6 when occupied, and 2
            // x 4 places (two single beds and a double) = 8 when empty. With one flag it goes by
            // beds of that kind (2 single or 1 double), the same either way. Both flags give 2 x 3
            // = 6.
            Assert.Equal(ocupada, t.CalcularCantidad(e));
            Assert.Equal(vacia, t.CalcularCantidad(tipo, u));
        }

        // A stay from D to D+4.
        [Theory]
        [InlineData(0, 0, true)]
        [InlineData(0, 1, false)]
        [InlineData(0, 4, true)]
        [InlineData(2, 2, true)]
        [InlineData(2, 3, false)]
        [InlineData(3, 3, true)]
        [InlineData(2, -2, false)]
        [InlineData(2, 6, false)]
        public void DiasDeUnDeber(int frecuencia, int dia, bool esperado)
        {
            cEstadiaCompleja e = RE("Ana", U("101"), 0, 4);
            // Frequency 0 gives true on days 0 and 4 and false on day 1. Frequency 2 or 3 gives
            // true on that day of the stay, but 2 is false on day 3. Days outside the stay (-2, 6)
            // give false.
            Assert.Equal(esperado, new cDeber(new cTarea("Toallas", 1), frecuencia).TieneDeber(e, D.AddDays(dia)));
        }
    }
}
