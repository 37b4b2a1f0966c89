namespace REPORTES
{
    partial class ResumenDeCuentaFrm
    {
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private REPORTES.dt_base dt_base;
        private System.Windows.Forms.BindingSource bs_consumos;
        private System.Windows.Forms.BindingSource bs_pagos;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.bs_consumos = new System.Windows.Forms.BindingSource(this.components);
            this.dt_base = new REPORTES.dt_base();
            this.bs_pagos = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.bs_consumos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_pagos)).BeginInit();
            this.SuspendLayout();
            // 
            // bs_consumos
            // 
            this.bs_consumos.DataMember = "CONSUMOS";
            this.bs_consumos.DataSource = this.dt_base;
            // 
            // dt_base
            // 
            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bs_pagos
            // 
            this.bs_pagos.DataMember = "PAGOS";
            this.bs_pagos.DataSource = this.dt_base;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "Consumos";
            reportDataSource1.Value = this.bs_consumos;
            reportDataSource2.Name = "Pagos";
            reportDataSource2.Value = this.bs_pagos;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.ResumenDeCuenta.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // ResumenDeCuentaFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.Name = "ResumenDeCuentaFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Resumen de Cuenta";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bs_consumos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_pagos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
