/*
 * Produces the daily housekeeping sheet for a date. Each unit gets one row with its maid, a state
 * such as Cambio, Servicio, Out/In, IN, OUT or OK, and notes on guests and extras. For internal
 * place types the units come from ctrlUnidades and the maid is looked up per unit; for external
 * types the rows come from the maid selection list passed to the second constructor. While rows
 * are built, CambioDeSabanas tallies task quantities per maid into _recuentos. Only after all rows
 * exist is each maid's name replaced by her descriptive tally, so row building must come first.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using CLASES;
using CONTROLADORA;

namespace REPORTES {
    /// <summary>
    /// Summary description for CambiosUnidadesFrm.
    /// </summary>
    public partial class CambiosUnidadesFrm : System.Windows.Forms.Form
    {
        public CambiosUnidadesFrm(System.DateTime Fecha, cTipoLugar tipo)
        {
            _tipo = tipo;
            _fecha = Fecha;
            InitializeComponent();
        }
        /// <summary>
        /// External place types need this constructor, because Form1_Shown enumerates
        /// _mucamaSeleccion for them.
        /// </summary>
        public CambiosUnidadesFrm(System.DateTime Fecha, cTipoLugar tipo, List<cMucamaSeleccion> lista)
        {
            _tipo = tipo;
            _fecha = Fecha;
            _mucamaSeleccion = lista;
            
            InitializeComponent();
        }
        private List<cRecuento> _recuentos = new List<cRecuento>();
        private List<cMucamaSeleccion> _mucamaSeleccion = null;

        private cTipoLugar _tipo;

        private DateTime _fecha;
        private void Form1_Load(object sender, EventArgs e)
        {
            reportViewer1.RefreshReport();


        }

        private DataTable CrearDataTable()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("Mucama");
            tabla.Columns.Add("Unidad");
            tabla.Columns.Add("Estado");
            tabla.Columns.Add("Observaciones");
            return tabla;
        }
        /// <summary>
        /// Linear search that matches maids by DNI; returns null when the maid has no tally yet.
        /// </summary>
        private cRecuento Buscar(cMucama obj)
        {
            foreach (cRecuento elem in _recuentos)
                if (elem.Mucama.DNI == obj.DNI)
                    return elem;
            return null;
        }
        /// <summary>
        /// Get-or-create, so each maid has one cRecuento and repeated calls accumulate into it.
        /// </summary>
        private void AgregarARecuento(cMucama obj, cTarea oTarea, int cant)
        {
            cRecuento recuento = Buscar(obj);
            if (recuento == null)
            {
                recuento = new cRecuento(obj);
                _recuentos.Add(recuento);
            }
            recuento.AgregarEquipo(oTarea, cant);
        }
        /// <summary>
        /// Walks every duty of every service in the stay's package. When a duty applies on _fecha,
        /// or cambioAutomatizado is set, its task quantity is tallied for the maid if positive.
        /// Returns true if any applying task is PorDosPlazas or PorUnaPlaza, even when its quantity
        /// is zero.
        /// </summary>
        private bool CambioDeSabanas(cEstadiaCompleja objIn, cMucama oMucama, bool cambioAutomatizado)
        {
            bool retorno = false;
            int cantidad = 0;
            foreach (cServicio serv in objIn.Paquete().Servicios())
            {
                foreach (cDeber obj in serv.Deberes())
                {
                    //Solo calcularlo si en realidad se tiene que servir hoy
                    if (obj.TieneDeber(objIn, _fecha) || cambioAutomatizado)
                    {
                        cantidad = obj.oTarea.CalcularCantidad(objIn);
                        if (cantidad > 0)
                        {
                            AgregarARecuento(oMucama, obj.oTarea, cantidad);
                        }
                        if (obj.oTarea.PorDosPlazas || obj.oTarea.PorUnaPlaza)
                            retorno = true;
                    }
                }
            }
            return retorno;
        }
        /// <summary>
        /// A non-null selection overrides the unit argument and supplies the maid; otherwise the
        /// maid is looked up by unit.
        /// </summary>
        private DataRow CrearFila(DataTable tabla, cUnidad obj,cMucamaSeleccion mucamaDeber)
        {
            DataRow row = tabla.NewRow();
            cMucama mucama = null;
            if (mucamaDeber != null)
            {
                obj = mucamaDeber.DeberUnidad.Unidad;
                mucama = mucamaDeber.Mucama;
            }
            else
                mucama = _mucamas.Buscar(obj);
           
            row["Unidad"] = obj.Nombre;

            row["Mucama"] = mucama.Nombre;

            
            cEstadiaCompleja objIn = obj.BuscarOcupacion(_fecha);
            cEstadiaCompleja objOut;


            if (objIn != null)
            {
                // Rebuilt with = for each occupied unit, so notes never carry over from a previous
                // row.
                this._observacion = "Pax: "+objIn.Pax+ " -Tipo: "+objIn.Tipo.Nombre;
                foreach (cEstadia ocu in objIn.Reserva().Adicionales())
                {
                    // Only extras active on _fecha count: Desde on or before it and Hasta strictly
                    // after it.
                    if (ocu.Desde <= _fecha && ocu.Hasta > _fecha)
                    {
                        if (ocu.Descripcion == objIn.Lugar.Nombre && ocu.Lugar.Nombre.Contains("Cuna"))
                            this._observacion += " +Cuna";
                        else if (ocu.Lugar.Nombre == "Catres")
                            this._observacion += " +Catre";
                    }
                }
                // Adds the crib note from the stay itself only if an extra did not already add it.
                if (objIn.Cuna() && !_observacion.Contains("Cuna"))
                    this._observacion += " +Cuna";
                this._observacion += " |in: " + objIn.Desde.ToString("dd-MM") + " out: " + objIn.Hasta.ToString("dd-MM");
                //DETERMINAR QUE PAPEL CUMPLE
                row["Observaciones"] = _observacion;
                // A stay that began yesterday or earlier is continuing: for example, _fecha on the
                // 10th and Desde on the 9th gives 9 <= 9. The state is Cambio when a sheet task
                // applies, Servicio otherwise.
                if (objIn.Desde <= _fecha.AddDays(-1))
                {
                    if (CambioDeSabanas(objIn, mucama, false))
                        row["Estado"] = "Cambio";
                    else
                        row["Estado"] = "Servicio";

                }
                else
                {
                    // For an arrival today, tasks are still tallied, and the state depends on
                    // whether the unit was occupied the day before.
                    objOut = obj.BuscarOcupacion(_fecha.AddDays(-1));

                    //Cambio por las dudas
                    CambioDeSabanas(objIn, mucama, false);
                    if (objOut != null)
                    {
                        row["Estado"] = "Out/In";
                    }
                    else
                    {
                        row["Estado"] = "IN";
                    }
                }
            }
            else
            {
                row["Observaciones"] = "";
                // For a unit empty today, the state is OUT if it was occupied yesterday and OK if
                // it was empty both days.
                objOut = obj.BuscarOcupacion(_fecha.AddDays(-1));

                if (objOut != null)
                {
                    row["Estado"] = "OUT";
                    if (obj.TipoOriginal != null)
                        row["Observaciones"] = "Armado original: " + obj.TipoOriginal.Nombre;
                }
                else
                {
                    row["Estado"] = "OK";
                    row["Observaciones"] = "";
                }
            }
            return row;
        }
        private CONTROLADORA.ctrlMucamas _mucamas = new CONTROLADORA.ctrlMucamas();
        private string _observacion;
        private CONTROLADORA.ctrlReservas ctrl = new ctrlReservas();
        private void Form1_Shown(object sender, EventArgs e)
        {
            DataTable tabla = CrearDataTable();

            if (!_tipo.UnidadExterna)
            {
                CONTROLADORA.ctrlUnidades ctrUnidades = new CONTROLADORA.ctrlUnidades();

                foreach (cUnidad unidad in ctrUnidades.DevolverLista())
                {
                    // InsertAt 0 prepends, so the final table lists units in reverse of the
                    // enumeration order.
                    tabla.Rows.InsertAt(CrearFila(tabla, unidad,null), 0);
                }
            }
            else
            {
                foreach (cMucamaSeleccion uni in _mucamaSeleccion)
                {
                    tabla.Rows.InsertAt(CrearFila(tabla, uni.DeberUnidad.Unidad,uni), 0);
                }
            }

            // Runs after all rows are built, since only CrearFila fills _recuentos; rows are
            // matched to their maid by the displayed name.
            foreach (cRecuento recuento in _recuentos)
            {
                foreach (DataRow row in tabla.Rows)
                {
                    if (row["Mucama"].ToString() == recuento.Mucama.Nombre)
                        row["Mucama"] = recuento.MucamaDescriptivo();
                }
            }

            this.reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("Fecha", _fecha.ToShortDateString()));

            this.bs_cambios.DataSource = tabla;
            reportViewer1.RefreshReport();

        }

    }
}
