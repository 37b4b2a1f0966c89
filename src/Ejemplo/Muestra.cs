/*
 * Builds an in-memory sample hotel. Cargar empties the shared lists the controllers hand out, then
 * fills them with place types, units, maids, linen tasks, bookings, stays, extras, bar sales, one
 * month's cash book and notes, and sets the configuration texts. It must run before any form
 * opens, since the forms read those same lists. Contracts and notes live in this class's own
 * properties. Most dates come from M, so bookings and operations fall within one month, with day
 * 15 in the middle, when guests leave and arrive.
 */
using System;
using System.Collections.Generic;
using CLASES;
using CONTROLADORA;

namespace Ejemplo
{
    /// <summary>
    /// A small hotel made in code, in March 2026, around Sunday the 15th: 101 changes guests, 102-103
    /// hold a family with a crib and a beach tent, 201 and Dpto A are vacated, Dpto B gets its guests.
    /// </summary>
    public static class Muestra
    {
        // No controller keeps contracts or notes: the hotel program hands them to the forms.
        public static List<cContrato> Contratos { get; } = new List<cContrato>();
        public static List<cNota> Notas { get; } = new List<cNota>();

        /// <summary>
        /// Builds a time in the sample month from a day and an hour: M(13, 22) is day 13 at 22:00,
        /// and M(12) is midnight. A day the month lacks, such as 32, makes the DateTime constructor
        /// throw.
        /// </summary>
        private static DateTime M(int dia, int hora = 0)
        {
            return new DateTime(2026, 3, dia, hora, 0, 0);
        }

        // Fills every list afresh, so it can run more than once.
        public static void Cargar()
        {
            // ctrlTiposLugares, ctrlUnidades and ctrlTareas return their static lists themselves,
            // so adding to these locals fills the data shared with the forms.
            List<cTipoLugar> tipos = new ctrlTiposLugares().DevolverLista();
            List<cUnidad> unidades = new ctrlUnidades().DevolverLista();
            List<cTarea> tareas = new ctrlTareas().DevolverLista();
            List<cMucamaSeleccion> mucamas = new ctrlMucamas().DevolverLista();
            List<cReserva> reservas = new ctrlReservas().DevolverLista();
            ctrlVentas ventas = new ctrlVentas();
            List<cCaja> cajas = new ctrlConsultas().DevolverLista();
            // Emptying everything before filling is what lets Cargar run more than once without
            // duplicates; ventas is kept whole because it holds two lists, sales and items.
            tipos.Clear(); unidades.Clear(); tareas.Clear(); mucamas.Clear(); reservas.Clear();
            ventas.DevolverLista().Clear(); ventas.DevolverItems().Clear(); cajas.Clear(); Contratos.Clear(); Notas.Clear();

            cConfiguracion.Hotel = new cEstablecimiento
            {
                Nombre = "Hotel Mar Azul", Slogan = "Frente al mar", Direccion = "Av. Costanera 1234, Mar del Plata",
                Telefono = "0223 491-0000", Celular = "223 555-0101",
                // A 1x1 PNG: the reports get it as Base64 in their Imagen parameter.
                Logo = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==")
            };
            cConfiguracion.Inmobiliaria = new cEstablecimiento
            {
                Nombre = "Mar Azul Propiedades", Slogan = "Departamentos con servicios", Direccion = "Guemes 2100, Mar del Plata",
                Telefono = "0223 491-0099", Celular = "223 555-0199"
            };
            cConfiguracion.TextoCheckOut = "Le recordamos dejar la unidad antes de las 10:00. Gracias por su visita.";
            cConfiguracion.HoraCheckIn = "14:00";
            cConfiguracion.HoraCheckOut = "10:00";

            // Places: type 4 marks a beach extra (BolsoPlayeroFrm).
            cTipoLugar hotel = new cTipoLugar(1, "Hotel"), dpto = new cTipoLugar(2, "Departamento", true);
            cTipoLugar adicional = new cTipoLugar(3, "Adicional"), playa = new cTipoLugar(4, "Playa");
            // Ids 1 and 2 are the ones Programa looks up with Buscar for the hotel's reports and
            // the flats' reports.
            tipos.AddRange(new[] { hotel, dpto, adicional, playa });
            cTipoReserva mat = new cTipoReserva("Matrimonial", 0, 1), twin = new cTipoReserva("Twin", 2, 0);
            cTipoReserva triple = new cTipoReserva("Triple", 1, 1), familiar = new cTipoReserva("Familiar", 2, 1);
            cPropietario marta = new cPropietario("Marta Lopez"), jorge = new cPropietario("Jorge Paz"), carlos = new cPropietario("Carlos Gomez Ruiz");
            cUnidad u101 = new cUnidad("101", hotel, mat), u102 = new cUnidad("102", hotel, mat), u103 = new cUnidad("103", hotel, twin);
            cUnidad u201 = new cUnidad("201", hotel, twin), u202 = new cUnidad("202", hotel, mat);
            // Dpto A and Dpto B share one owner, so ListaUnidadesDe for that owner returns both,
            // in this order; Dpto C belongs to another owner.
            cUnidadExterna dA = new cUnidadExterna("Dpto A", dpto, marta, familiar), dB = new cUnidadExterna("Dpto B", dpto, marta, mat);
            cUnidadExterna dC = new cUnidadExterna("Dpto C", dpto, jorge, mat);
            // This order matters to the loop below: unit i gets maid de[i].
            unidades.AddRange(new cUnidad[] { u101, u102, u103, u201, u202, dA, dB, dC });
            cAdicional cuna = new cAdicional("Cuna 1", adicional), catres = new cAdicional("Catres", adicional);
            // The beach extras are built with an owner as a third argument; the cuna and the
            // catres are built without one.
            cAdicional carpa12 = new cAdicional("Carpa 12", playa, carlos), carpa14 = new cAdicional("Carpa 14", playa, carlos);
            cAdicional sombrilla = new cAdicional("Sombrilla 3", playa, carlos);

            // Every unit has its maid (CambiosUnidadesFrm needs one).
            cMucama rosa = new cMucama("28111222", "Rosa"), elena = new cMucama("30222333", "Elena"), nora = new cMucama("31333444", "Nora");
            // One entry per unit, in the order added above: the first maid has 101, 102 and 103,
            // the second 201 and 202, the third the three flats. If a unit is added without
            // lengthening de, de[i] throws IndexOutOfRangeException.
            cMucama[] de = { rosa, rosa, rosa, elena, elena, nora, nora, nora };
            for (int i = 0; i < unidades.Count; i++)
                mucamas.Add(new cMucamaSeleccion(de[i], unidades[i]));

            // Linen: sheets per bed, towels per guest; hotel rooms every few days, flats on arrival and departure.
            cTarea sab1 = new cTarea("Sabanas 1p", 2, true), sab2 = new cTarea("Sabanas 2p", 2, false, true);
            cTarea toallas = new cTarea("Toallas", 2), toallones = new cTarea("Toallones", 1);
            tareas.AddRange(new[] { sab1, sab2, toallas, toallones });
            // Limpieza has a cDeber for sheets and towels but not for Toallones, and all its
            // numbers are 0, while the maid service uses 3, 3, 1 and 2.
            cServicio mucama = new cServicio("Mucama", false, new cDeber(sab1, 3), new cDeber(sab2, 3), new cDeber(toallas, 1), new cDeber(toallones, 2));
            cServicio limpieza = new cServicio("Limpieza", false, new cDeber(sab1, 0), new cDeber(sab2, 0), new cDeber(toallas, 0));
            // Flats get only the cleaning package; the hotel packages pair the maid service with
            // meals, and each package builds its own Desayuno service.
            cPaquete conDesayuno = new cPaquete("Alojamiento y desayuno", mucama, new cServicio("Desayuno", true));
            cPaquete pension = new cPaquete("Pension completa", mucama, new cServicio("Desayuno", true), new cServicio("Almuerzo y cena", false));
            cPaquete departamento = new cPaquete("Departamento", limpieza);

            // Only cancelada is built with the extra true argument; booking 8 gets it below.
            cEstado confirmada = new cEstado("Confirmada"), cancelada = new cEstado("Cancelada", true);
            // Creates a booking over whole days, as M is called without an hour, adds it to the
            // shared booking list, and returns it. Every booking made through it starts as
            // Confirmada.
            cReserva Reserva(int id, cCliente cliente, int desde, int hasta, eComida comida)
            {
                cReserva r = new cReserva(id, cliente, confirmada, M(desde), M(hasta), comida);
                reservas.Add(r);
                return r;
            }
            cReserva r1 = Reserva(1, new cCliente("Juan Perez", "20111222", "Calle 50 123", "011 4444-1111", "11 5555-1111", "juan@correo.com", "Contador", new cLocalidad("La Plata")), 12, 15, eComida.sinPension);
            cReserva r2 = Reserva(2, new cCliente("Ana Gomez", "25333444", "San Martin 456", "0351 422-2222", "351 555-2222", "ana@correo.com", "Docente", new cLocalidad("Cordoba")), 12, 18, eComida.pensionCompleta);
            // Booking 3 passes 0 for its meal choice, which is the enum's zero value.
            cReserva r3 = Reserva(3, new cCliente("Luis Martinez", "27555666", "Belgrano 789", "0341 433-3333", "341 555-3333", "luis@correo.com", "Ingeniero", new cLocalidad("Rosario")), 15, 20, 0);
            cReserva r4 = Reserva(4, new cCliente("Sofia Diaz", "30777888", "Mitre 321", "", "11 5555-4444", "sofia@correo.com", "Abogada", new cLocalidad("Buenos Aires")), 10, 15, eComida.SoloAlmuerzo);
            cReserva r5 = Reserva(5, new cCliente("Pedro Ruiz", "22999000", "Colon 654", "", "261 555-5555", "pedro@correo.com", "Medico", new cLocalidad("Mendoza")), 15, 22, eComida.SoloDesayuno);
            cReserva r6 = Reserva(6, new cCliente("Carla Sosa", "33444555", "Rivadavia 987", "", "11 5555-6666", "carla@correo.com", "Arquitecta", new cLocalidad("Tandil")), 8, 15, eComida.SoloDesayuno);
            cReserva r7 = Reserva(7, new cCliente("Diego Fernandez", "24666777", "Sarmiento 159", "", "11 5555-7777", "diego@correo.com", "Comerciante", new cLocalidad("Lujan")), 1, 5, eComida.sinPension);
            cReserva r8 = Reserva(8, new cCliente("Laura Torres", "29888999", "Moreno 753", "", "11 5555-8888", "laura@correo.com", "Enfermera", new cLocalidad("Quilmes")), 14, 17, eComida.sinPension);
            cReserva r9 = Reserva(9, new cCliente("Marcos Alvarez", "26111000", "Alsina 852", "", "11 5555-9999", "marcos@correo.com", "Chef", new cLocalidad("Azul")), 17, 21, eComida.pensionCompleta);
            // Booking 8 is cancelled after it is made, but its stay in 202 is still built below;
            // the day-14 note asks to free that room.
            r8.Estado = cancelada;
            r3.Origen = "Booking"; r3.Comentarios = "Llegan tarde, despues de las 22"; r3.Observaciones = "Aniversario";
            r2.Observaciones = "Familia con bebe";
            // Cerrar runs only on the bookings whose stays end by day 15: r1, r4 and r6 leave on
            // day 15, and r7 on day 5. r2, r3, r5, r8 and r9 stay open.
            foreach (cReserva r in new[] { r1, r4, r6, r7 })
                r.Cerrar();

            cEstadiaCompleja e1 = new cEstadiaCompleja(r1, u101, M(12), M(15), 2, mat, 180000, conDesayuno);
            cEstadiaCompleja e2 = new cEstadiaCompleja(r2, u102, M(12), M(18), 2, mat, 540000, pension);
            // Booking 2 holds two rooms: 102 from day 12 and 103 from day 13, both until day 18.
            cEstadiaCompleja e2b = new cEstadiaCompleja(r2, u103, M(13), M(18), 2, twin, 450000, pension);
            // 101 changes guests on day 15: e1 ends and e3 starts on the same day.
            cEstadiaCompleja e3 = new cEstadiaCompleja(r3, u101, M(15), M(20), 3, triple, 350000, conDesayuno);
            cEstadiaCompleja e4 = new cEstadiaCompleja(r4, dA, M(10), M(15), 4, familiar, 500000, departamento);
            cEstadiaCompleja e5 = new cEstadiaCompleja(r5, dB, M(15), M(22), 2, mat, 700000, departamento);
            cEstadiaCompleja e6 = new cEstadiaCompleja(r6, u201, M(8), M(15), 2, twin, 420000, conDesayuno);
            cEstadiaCompleja e7 = new cEstadiaCompleja(r7, dC, M(1), M(5), 2, mat, 360000, departamento);
            // The cancelled booking's stay is not kept in a local; r9 takes 202 from day 17, the
            // day this stay ends.
            new cEstadiaCompleja(r8, u202, M(14), M(17), 2, mat, 270000, conDesayuno);
            cEstadiaCompleja e9 = new cEstadiaCompleja(r9, u202, M(17), M(21), 2, mat, 360000, pension);
            // Extras: Descripcion names the unit they go with.
            new cEstadia(r2, cuna, M(12), M(18), 25000, "102");
            // tienda is kept because an owner contract pays it on day 13 below; it starts on day
            // 14, later than the cuna.
            cEstadia tienda = new cEstadia(r2, carpa12, M(14), M(18), 80000, "102");
            new cEstadia(r3, catres, M(15), M(20), 20000, "101");
            new cEstadia(r3, carpa14, M(15), M(20), 100000, "101");
            new cEstadia(r6, sombrilla, M(8), M(15), 70000, "201");

            cConsumo cerveza = new cConsumo("Cerveza", 4000), agua = new cConsumo("Agua mineral", 2000);
            cConsumo gaseosa = new cConsumo("Gaseosa", 3000), vino = new cConsumo("Vino Malbec", 12000);
            // Registers a sale for a stay at a given time in ctrlVentas' shared sale list. Its
            // items go separately through Item, each pointing back at the sale, and
            // CargarItemsConsumos later gathers them.
            cVenta Venta(cEstadia estadia, DateTime fecha)
            {
                cVenta v = new cVenta(estadia, fecha);
                ventas.DevolverLista().Add(v);
                return v;
            }
            void Item(cVenta v, cConsumo consumo, int cant)
            {
                ventas.DevolverItems().Add(new cItemConsumo(v, consumo, cant));
            }
            // At these prices the day-13 sale is 2 × 4000 + 2000 = 10000 and the day-14 sale is 2
            // × 3000 = 6000, which totals the 16000 paid as Pago venta on day 15.
            cVenta bar = Venta(e1, M(13, 22));
            Item(bar, cerveza, 2);
            Item(bar, agua, 1);
            Item(Venta(e1, M(14, 18)), gaseosa, 2);
            // The wine is charged to 103, booking 2's second room.
            Item(Venta(e2b, M(14, 21)), vino, 1);

            // Owners' contracts: Marta's and Carlos' money goes to their own accounts, Jorge's to the agency's.
            cContrato cMarta = new cContrato(new cCuenta("Marta Lopez", false, marta), new DateTime(2025, 12, 1), M(31), 3000000, 500000);
            cContrato cCarlos = new cContrato(new cCuenta("Carlos Gomez Ruiz (3)", false, carlos), new DateTime(2025, 12, 1), M(31), 800000, 200000);
            // Only this account is built with true: the agency's own, which the opening comment
            // gives Jorge's money. The other two accounts belong to the owners.
            cContrato cJorge = new cContrato(new cCuenta("Mar Azul Propiedades", true, jorge), new DateTime(2026, 1, 1), M(31), 1200000, 300000);
            // Programa uses Contratos[0] in the single-contract reports, so this contract must
            // stay first.
            Contratos.AddRange(new[] { cMarta, cCarlos, cJorge });

            // March's cash book, in order of date.
            cCaja caja = new cCaja(M(1));
            // Programa finds this cash book by the year and month of its date, so it serves any
            // day of the sample month.
            cajas.Add(caja);
            // Dolares is the only form of payment built with a third true argument, and the only
            // one paid below with a cotizacion other than 1 (1180 and 1200).
            cFormaPago efectivo = new cFormaPago("Efectivo"), dolares = new cFormaPago("Dolares", false, true);
            cFormaPago transferencia = new cFormaPago("Transferencia"), cuenta = new cFormaPago("Cuenta propietario", true);
            cConcepto estadias = new cConcepto("Estadias"), sena = new cConcepto("Seña"), pago = new cConcepto("Pago estadia");
            cConcepto propietarios = new cConcepto("Propietarios");
            // Each operation below takes ++nro, so they are numbered 1 to 18 in written order,
            // which is also their date order.
            int nro = 0;
            // Records an income (true) under Estadias for a stay, with the given sub-concept; only
            // the owner-account payments pass a contract, and cotizacion stays 1 except for
            // dollars.
            void Pago(DateTime fecha, cEstadia estadia, decimal importe, cConcepto sub, cFormaPago forma, decimal cotizacion = 1, cContrato contrato = null)
            {
                new cPago(caja, ++nro, fecha, true, importe, estadias, sub, forma, estadia, cotizacion, contrato);
            }
            // Records an outflow (false) with a new sub-concept made from the text; a contract is
            // passed only when an owner is paid out.
            void Egreso(DateTime fecha, decimal importe, cConcepto concepto, string sub, cFormaPago forma, cContrato contrato = null)
            {
                new cOperacion(caja, ++nro, fecha, false, importe, concepto, new cConcepto(sub), forma, contrato);
            }
            new cSenia(caja, ++nro, M(1, 10), 50000, estadias, sena, transferencia, e1);
            Pago(M(1, 12), e7, 360000, pago, cuenta, 1, cJorge);
            new cSenia(caja, ++nro, M(2, 9), 300000, estadias, sena, transferencia, e2);
            Egreso(M(3, 11), 85000, new cConcepto("Proveedores"), "Lavanderia", efectivo);
            new cSenia(caja, ++nro, M(5, 16), 200, estadias, sena, dolares, e3, 1180);
            Egreso(M(5, 17), 120000, new cConcepto("Servicios"), "Luz", transferencia);
            Pago(M(8, 15), e6, 490000, pago, efectivo);
            Pago(M(10, 14), e4, 300000, pago, cuenta, 1, cMarta);
            new cSenia(caja, ++nro, M(10, 18), 100000, estadias, sena, efectivo, e9);
            Egreso(M(10, 19), 350000, new cConcepto("Sueldos"), "Mucamas", efectivo);
            Egreso(M(12, 10), 200000, propietarios, "Dpto A", transferencia, cMarta);
            Pago(M(13, 11), tienda, 80000, pago, cuenta, 1, cCarlos);
            new cSenia(caja, ++nro, M(14, 9), 150000, estadias, sena, transferencia, e5) { Pendiente = true };
            // This is built directly, not through Pago, because it has its own concept and no
            // stay.
            new cOperacion(caja, ++nro, M(14, 20), true, 45000, new cConcepto("Ventas"), new cConcepto("Consumos externos"), efectivo);
            Pago(M(15, 9), e1, 100, pago, dolares, 1200);
            Pago(M(15, 9), e1, 16000, new cConcepto("Pago venta"), efectivo);
            // Cash traced from 500000: −85000 +490000 +100000 −350000 +45000 +16000 +200000 =
            // 916000, the closing figure below.
            Pago(M(15, 10), e4, 200000, pago, efectivo);
            // Transfers from 700000: +50000 +300000 −120000 −200000 −300000 = 430000, the closing
            // figure, which leaves out the pending 150000 seña. The owner-account closing of
            // 360000 is only the day-1 payment under the agency's contract, not the two under the
            // owners' own accounts. Dollars: 1000 + 200 + 100 = 1300.
            Egreso(M(15, 12), 300000, propietarios, "Dpto C", transferencia, cJorge);
            // Closing balances; the opening ones (500000, US$ 1000, 700000, 0) follow from the book.
            caja.Subtotales().AddRange(new[] { new cSubtotal(efectivo, 916000), new cSubtotal(dolares, 1300),
                new cSubtotal(transferencia, 430000), new cSubtotal(cuenta, 360000) });

            cUsuario recepcion = new cUsuario("Recepcion"), gerencia = new cUsuario("Gerencia");
            // Programa keeps only the notes whose Aviso falls on the chosen day.
            Notas.Add(new cNota("Recepcion", gerencia, M(14, 18), "Reserva 8 cancelada: liberar la 202"));
            // Only this note passes a fifth true argument; it and the next one come with an answer
            // and are marked Resuelto.
            Notas.Add(new cNota("Mantenimiento", recepcion, M(15, 8), "Gotea la canilla del baño de la 201", true) { Respuesta = "Cambiado el cuerito", Resuelto = true });
            Notas.Add(new cNota("Mucamas", recepcion, M(15, 9), "La 102 pide una almohada extra") { Respuesta = "Entregada", Resuelto = true });
            Notas.Add(new cNota("Recepcion", gerencia, M(15, 11), "Luis Martinez (101) llega despues de las 22"));
        }
    }
}
