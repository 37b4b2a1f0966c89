/*
 * Builds a laundry sheet for one date and one unit type, with one row per unit and up to six
 * tasks, each split into "in" and "out" quantities. DesignarColumnas sends the first six task
 * descriptions as Columna0 to Columna5, and Columnas maps a task to the same index, so both depend
 * on ctrlTareas returning tasks in the same order. For each unit, CrearFila fills the "out"
 * columns from the stay that is leaving or under way and the "in" columns from the stay arriving
 * or under way. It also appends crib markers to the unit name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using CONTROLADORA;
using CLASES;

namespace REPORTES
{
    public class LavaderoFrm : Form
    {
        ctrlReservas ctrl = new ctrlReservas();
        private DateTime _fecha;
        private cTipoLugar _tipo;
        private ReportViewer reportViewer1;
        private dt_base dt_base;
        private BindingSource bs_deberes;
        private IContainer components = null;

        public LavaderoFrm(DateTime Fecha, cTipoLugar tipo)
        {
            _fecha = Fecha;
            _tipo = tipo;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            reportViewer1.RefreshReport();
        }


        /// <summary>
        /// Thirteen columns: Unidad, then in0/out0 through in5/out5 interleaved, so the indexes
        /// match those returned by Columnas.
        /// </summary>
        private DataTable CrearDataTable()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("Unidad", typeof(string));
            for (int i = 0; i < 6; i++)
            {
                tabla.Columns.Add("in" + i, typeof(string));
                tabla.Columns.Add("out" + i, typeof(string));
            }
            return tabla;
        }

        /// <summary>
        /// Returns the task's position among the first six tasks, compared with ==, or -1 when it
        /// is not among them, which the callers skip. The task list is fetched again on every call.
        /// </summary>
        private int Columnas(cTarea obj)
        {
            ctrlTareas ctrl = new ctrlTareas();
            List<cTarea> lista = ctrl.DevolverLista();
            for (int i = 0; i < lista.Count && i < 6; i++)
            {
                if (lista[i] == obj) return i;
            }
            return -1;
        }

        /// <summary>
        /// When there are fewer than six tasks, the remaining Columna parameters are not set here.
        /// </summary>
        private void DesignarColumnas()
        {
            ctrlTareas ctrl = new ctrlTareas();
            List<cTarea> lista = ctrl.DevolverLista();
            for (int i = 0; i < lista.Count && i < 6; i++)
                reportViewer1.LocalReport.SetParameters(new ReportParameter("Columna" + i, lista[i].Descripcion));
        }

        /// <summary>
        /// Every deber of every service in the stay's package that applies on _fecha writes its
        /// task quantity. If two deberes map to the same task, the later one overwrites the
        /// earlier.
        /// </summary>
        private void CargarColumnasOUT(DataRow dr, cEstadiaCompleja objOut)
        {
            int col;

            foreach (cServicio SER in objOut.Paquete().Servicios())
                foreach (cDeber DEB in SER.Deberes())
                {
                    if (DEB.TieneDeber(objOut, _fecha))
                    {
                        col = Columnas(DEB.oTarea);
                        if (col >= 0) dr["out" + col] = DEB.oTarea.CalcularCantidad(objOut);
                    }
                }
        }

        private void CargarColumnasIN(DataRow dr, cEstadiaCompleja objIn)
        {
            int col;
            foreach (cServicio SER in objIn.Paquete().Servicios())
                foreach (cDeber DEB in SER.Deberes())
                    if (DEB.TieneDeber(objIn, _fecha))
                    {
                        col = Columnas(DEB.oTarea);
                        if (col >= 0) dr["in" + col] = DEB.oTarea.CalcularCantidad(objIn);
                    }
        }

        /// <summary>
        /// Used when a unit has no stay today: every in column for the first six tasks is filled
        /// from the reservation type and unit, with no deber check.
        /// </summary>
        private void CargarColumnasIN(DataRow dr, cTipoReserva tipo, cUnidad obj)
        {
            ctrlTareas ctrl = new ctrlTareas();
            List<cTarea> lista = ctrl.DevolverLista();
            for (int i = 0; i < lista.Count && i < 6; i++)
            {
                dr["in" + i] = lista[i].CalcularCantidad(tipo, obj);
            }
        }

        /// <summary>
        /// If a stay covers _fecha, it fills the in columns. When that stay began on or before the
        /// previous day, it also fills out; otherwise the previous day's occupant does. For
        /// example, a stay from the 10th checked on the 12th has Desde ≤ 11th, so both sides come
        /// from the same stay. With no stay today, out comes from yesterday's occupant and in from
        /// TipoOriginal.
        /// </summary>
        private DataRow CrearFila(DataTable tabla, cUnidad obj)
        {
            DataRow dr = tabla.NewRow();
            dr["Unidad"] = obj.Nombre;
            cEstadiaCompleja _in = obj.BuscarOcupacion(_fecha);
            if (_in != null)
            {
                if (_in.Cuna()) //CUNA
                    dr["Unidad"] += " (Cuna-IN)";
                CargarColumnasIN(dr, _in);
                if (_in.Desde <= _fecha.AddDays(-1))
                    CargarColumnasOUT(dr, _in);
                else
                {
                    cEstadiaCompleja _out = obj.BuscarOcupacion(_fecha.AddDays(-1));
                    if (_out != null)
                    {
                        if (_out.Cuna()) //CUNA
                            dr["Unidad"] += " (Cuna-OUT)";
                        CargarColumnasOUT(dr, _out);
                    }
                }
            }
            else
            {
                cEstadiaCompleja _out = obj.BuscarOcupacion(_fecha.AddDays(-1));
                if (_out != null)
                {
                    if (_out.Cuna()) //CUNA
                        dr["Unidad"] += " (Cuna-OUT)";
                    CargarColumnasOUT(dr, _out);
                    // Reached only when the unit was occupied yesterday but not today, and only
                    // when it has a TipoOriginal.
                    if (obj.TipoOriginal != null) CargarColumnasIN(dr, obj.TipoOriginal, obj);
                }
            }
            return dr;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            DesignarColumnas();

            ctrlUnidades ctrl = new ctrlUnidades();
            DataTable tabla = CrearDataTable();

            foreach (cUnidad UNI in ctrl.DevolverLista())
                if (UNI.Tipo() == _tipo) tabla.Rows.InsertAt(CrearFila(tabla, UNI), 0);

            reportViewer1.LocalReport.SetParameters(new ReportParameter("Fecha", _fecha.ToShortDateString()));
            bs_deberes.DataSource = tabla;
            reportViewer1.RefreshReport();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ReportDataSource dsDeberes = new ReportDataSource();
            this.dt_base = new dt_base();
            reportViewer1 = new ReportViewer();
            bs_deberes = new BindingSource(components);
            ((ISupportInitialize)this.dt_base).BeginInit();
            ((ISupportInitialize)bs_deberes).BeginInit();
            SuspendLayout();

            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            reportViewer1.Dock = DockStyle.Fill;
            dsDeberes.Name = "Deberes";
            dsDeberes.Value = bs_deberes;
            reportViewer1.LocalReport.DataSources.Add(dsDeberes);
            reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.Lavadero.rdlc";
            reportViewer1.Location = new Point(10, 10);
            reportViewer1.Name = "reportViewer1";
            reportViewer1.Size = new Size(766, 486);
            reportViewer1.TabIndex = 0;

            bs_deberes.DataMember = "DEBERES";
            bs_deberes.DataSource = this.dt_base;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(166, 70, 134);
            ClientSize = new Size(786, 506);
            Controls.Add(reportViewer1);
            Name = "LavaderoFrm";
            Padding = new Padding(10);
            Text = "Planilla de lavaredo";
            Load += new EventHandler(Form1_Load);
            Shown += new EventHandler(Form1_Shown);
            ((ISupportInitialize)this.dt_base).EndInit();
            ((ISupportInitialize)bs_deberes).EndInit();
            ResumeLayout(false);
        }
    }
}
