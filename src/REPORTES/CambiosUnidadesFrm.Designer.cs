namespace REPORTES
{
    partial class CambiosUnidadesFrm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.bs_cambios = new System.Windows.Forms.BindingSource(this.components);
            this.dt_base = new dt_base();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.bs_cambios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            this.SuspendLayout();
            // 
            // bs_cambios
            // 
            this.bs_cambios.DataMember = "CAMBIOS";
            this.bs_cambios.DataSource = this.dt_base;
            // 
            // dt_base
            // 
            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "Cambios";
            reportDataSource1.Value = this.bs_cambios;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.CambiosUnidades.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // CambiosUnidadesFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.Name = "CambiosUnidadesFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Cambios de unidades";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bs_cambios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            this.ResumeLayout(false);

        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private dt_base dt_base;
        private System.Windows.Forms.BindingSource bs_cambios;
    }
}
