/*
 * Builds a printable list of cash operations and shows it in a report viewer that uses the
 * embedded ConsultaOperaciones report. The caller passes either a list of cOperacion objects or a
 * DataTable of rows. When the form is first shown, Form1_Shown turns whichever source was given
 * into one flat table with nine columns, sorts it through a DataView and binds it to the binding
 * source behind the report's "Operaciones" data source. The title from the constructor becomes
 * both the window text and the report's Titulo parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using CONTROLADORA;
using CLASES;

namespace REPORTES
{    
    public class ConsultaOperacionesFrm : Form
    {
        /// <summary>
        /// Which of _lista and _tabla is set depends on the constructor used; Form1_Shown reads
        /// _lista first and falls back to _tabla when _lista is null.
        /// </summary>
        private List<cOperacion> _lista;
        private System.Data.DataTable _tabla;
        private string _titulo;
        private ReportViewer reportViewer1;
        private dt_base dt_base;
        private BindingSource bs_operaciones;
        private IContainer components = null;

        public ConsultaOperacionesFrm(List<cOperacion> lista, string titulo)
        {
            _lista = lista;
            _titulo = titulo;

            InitializeComponent();
        }

        public ConsultaOperacionesFrm(DataTable tabla, string titulo)
        {
            _tabla = tabla;
            _titulo = titulo;

            InitializeComponent();
        }

        /// <summary>
        /// Runs before Shown, so the report is first drawn with the designer-time binding; the real
        /// rows are bound and the report refreshed again in Form1_Shown.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            DataTable table = new DataTable();

            table.Columns.Add("Ingreso", typeof(string));
            table.Columns.Add("Concepto", typeof(string));
            table.Columns.Add("Subconcepto", typeof(string));
            table.Columns.Add("Caja", typeof(string));
            table.Columns.Add("Comentarios", typeof(string));
            table.Columns.Add("Cuenta", typeof(string));
            table.Columns.Add("Importe", typeof(decimal));
            table.Columns.Add("Fecha", typeof(string));
            table.Columns.Add("Num", typeof(string));

            this.Text = _titulo;

            DataRow row = null;
            if (_lista != null)
            {                
                bool resultado = true;
                foreach (cOperacion op in _lista)
                {
                    resultado = true;
                    // Deposits of type cSenia that are still pending are skipped; every other
                    // operation gets a row.
                    if (op is CLASES.cSenia)
                        resultado = !((CLASES.cSenia)op).Pendiente;
                    if (resultado)
                    {
                        row = table.NewRow();
                        if (op.EsIngreso())
                        {
                            row["Ingreso"] = "Ingresos";
                            row["Importe"] = op.Importe;
                        }
                        else
                        {
                            row["Ingreso"] = "Egresos";
                            // Expenses are negated here, so an expense of 250 appears as -250 and
                            // a report sum nets income against expenses.
                            row["Importe"] = op.Importe * -1;
                        }
                        row["Comentarios"] = op.Comentario.ToString();
                        row["Caja"] = op.Caja().ToString();
                        row["Concepto"] = op.Concepto.ToString();
                        row["Subconcepto"] = op.Subconcepto.ToString();
                        // Operations without a contract leave Cuenta as DBNull.
                        if (op.oContrato() != null)
                            row["Cuenta"] = op.oContrato().Cuenta.Titular + "-" + op.FormaPago.Nombre;
                        row["Fecha"] = op.Fecha.ToLongDateString();
                        row["Num"] = op.Nro.ToString();
                        table.Rows.Add(row);
                    }
                }
            }
            else
            {
                foreach (DataRow op in _tabla.Rows)
                {
                    row = table.NewRow();
                    // The table path tags rows "I" or "E" instead of the full words, and copies
                    // Importe as stored without changing its sign.
                    if (Convert.ToBoolean(op["Ingreso"]))
                        row["Ingreso"] = "I";
                    else
                        row["Ingreso"] = "E";
                    row["Concepto"] = op["Concepto"].ToString();
                    row["Subconcepto"] = op["Subconcepto"].ToString();
                    row["Comentarios"] = op["Comentario"].ToString();
                    row["Caja"] = op["Caja"].ToString();
                    if (!(op["Cuenta"] is DBNull))
                        row["Cuenta"] = op["Cuenta"] + "-" + op["FormaDePago"];
                    row["Importe"] = Convert.ToDecimal(op["Importe"]);
                    row["Fecha"] = op["Fecha"];
                    row["Num"] = op["Num"];
                    table.Rows.Add(row);
                }
            }

            DataView dv = new DataView(table);
            // Both tag styles put expenses first, since "Egresos" < "Ingresos" and "E" < "I";
            // within each group concepts run in descending order.
            dv.Sort = "Ingreso ASC, Concepto DESC";

            this.reportViewer1.LocalReport.SetParameters(new ReportParameter("Titulo", _titulo));
            this.bs_operaciones.DataSource = dv;
            this.reportViewer1.RefreshReport();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Links the report's "Operaciones" data source to bs_operaciones and hooks Load and Shown,
        /// so it must run in the constructor before the form is displayed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.dt_base = new REPORTES.dt_base();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.bs_operaciones = new System.Windows.Forms.BindingSource(this.components);

            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_operaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // dt_base
            // 
            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "Operaciones";
            reportDataSource1.Value = this.bs_operaciones;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.ConsultaOperaciones.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // bs_operaciones
            // 
            this.bs_operaciones.DataMember = "OPERACIONES";
            this.bs_operaciones.DataSource = this.dt_base;
            // 
            // Form1            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.Name = "ConsultaOperacionesFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Caja Mensual";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_operaciones)).EndInit();
            this.ResumeLayout(false);            
        }                       
    }
}
