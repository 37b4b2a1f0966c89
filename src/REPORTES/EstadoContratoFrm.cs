/*
 * Shows a contract statement report built from a payments DataTable and a cContrato, both passed
 * to the constructor. When the form is first shown, each payment row is copied into a five-column
 * table, which is bound through bs_pagos to the report source "DataSet2". Header values are taken
 * from the contract and sent as report parameters. The Saldo parameter is the contract total minus
 * the sum of the copied amounts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using CONTROLADORA;
using CLASES;

namespace REPORTES
{
    public class EstadoContratoFrm : Form
    {
        private cContrato _obj;
        /// <summary>
        /// Rows are read by column name: Fecha, Concepto, Subconcepto, Num, FormaDePago and
        /// Importe, plus Ingreso, which is read only when the account is Propia.
        /// </summary>
        private DataTable _dt;
        private ReportViewer reportViewer1;
        private dt_base dt_base;
        private BindingSource bs_pagos;
        private IContainer components = null;

        public EstadoContratoFrm(DataTable dt, cContrato obj)
        {
            _obj = obj;
            _dt = dt;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// The column names must match those written in CrearFilaPago and summed in Form1_Shown,
        /// and Importe is typed decimal so that Compute can add it.
        /// </summary>
        private DataTable CrearDataTablePagos()
        {
            return new DataTable()
            {
                Columns = {
                    {"Fecha", typeof(string)},
                    {"Concepto", typeof(string)},
                    {"Subconcepto", typeof(string)},
                    {"Forma", typeof(string)},
                    {"Importe", typeof(decimal)}
                }
            };
        }

        /// <summary>
        /// The new row is created from tabla but not added to it, and Importe is left for the
        /// caller because its sign depends on the account. For example, Subconcepto "Alquiler" with
        /// Num 3 becomes "Alquiler Nro: 3".
        /// </summary>
        private DataRow CrearFilaPago(DataTable tabla, DataRow DR)
        {
            DataRow dr = tabla.NewRow();
            dr["Fecha"] = DR["Fecha"];
            dr["Concepto"] = DR["Concepto"];
            dr["Subconcepto"] = DR["Subconcepto"] + " Nro: " + DR["Num"];
            dr["Forma"] = DR["FormaDePago"];
            return dr;
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            DataRow dr;
            DataTable tabla = CrearDataTablePagos();
            decimal importe;
            foreach (DataRow DR in _dt.Rows)
            {
                dr = CrearFilaPago(tabla, DR);
                // On a Propia account, rows whose Ingreso is false are negated, so an outgoing 500
                // becomes -500 and lowers the sum. Otherwise amounts are copied unchanged.
                if (!_obj.Cuenta.Propia)
                    dr["Importe"] = DR["Importe"];
                else
                {
                    if (Convert.ToBoolean(DR["Ingreso"])) dr["Importe"] = DR["Importe"];
                    else
                    {
                        importe = Convert.ToDecimal(DR["Importe"]) * (-1);
                        dr["Importe"] = importe.ToString();
                    }
                }
                tabla.Rows.Add(dr);
            }
            bs_pagos.DataSource = tabla;

            reportViewer1.LocalReport.SetParameters(new ReportParameter("Nombre", _obj.ToString()));
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Propietario", _obj.Cuenta.Propietario));
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Desde", _obj.Desde.ToShortDateString()));
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Hasta", _obj.Hasta.ToShortDateString()));
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Limite", _obj.Limite.ToString()));
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Total", _obj.Total.ToString()));
            importe = 0;
            // Compute over an empty table yields DBNull, which Convert.ToDecimal rejects, so the
            // sum stays 0 when there are no rows. For example, a total of 1000 with amounts 300
            // and -100 gives Saldo 800.
            if (tabla.Rows.Count > 0) importe = Convert.ToDecimal(tabla.Compute("sum(Importe)", ""));
            reportViewer1.LocalReport.SetParameters(new ReportParameter("Saldo", (_obj.Total - importe).ToString()));

            bs_pagos.DataSource = tabla;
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
            ReportDataSource dsPagos = new ReportDataSource();
            this.dt_base = new dt_base();
            reportViewer1 = new ReportViewer();
            bs_pagos = new BindingSource(components);
            ((ISupportInitialize)this.dt_base).BeginInit();
            ((ISupportInitialize)bs_pagos).BeginInit();
            SuspendLayout();

            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            reportViewer1.Dock = DockStyle.Fill;
            dsPagos.Name = "DataSet2";
            dsPagos.Value = bs_pagos;
            reportViewer1.LocalReport.DataSources.Add(dsPagos);
            reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.EstadoContrato.rdlc";
            reportViewer1.Location = new Point(10, 10);
            reportViewer1.Name = "reportViewer1";
            reportViewer1.Size = new Size(766, 486);
            reportViewer1.TabIndex = 0;

            bs_pagos.DataMember = "PAGOS";
            bs_pagos.DataSource = this.dt_base;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(166, 70, 134);
            ClientSize = new Size(786, 506);
            Controls.Add(reportViewer1);
            Name = "EstadoContratoFrm";
            Padding = new Padding(10);
            Text = "Estado de contrato";
            Load += new EventHandler(Form1_Load);
            Shown += new EventHandler(Form1_Shown);
            ((ISupportInitialize)this.dt_base).EndInit();
            ((ISupportInitialize)bs_pagos).EndInit();
            ResumeLayout(false);
        }
    }
}
