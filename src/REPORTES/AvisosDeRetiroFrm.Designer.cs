namespace REPORTES
{
    partial class AvisosDeRetiroFrm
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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.bs_retiro0 = new System.Windows.Forms.BindingSource(this.components);
            this.dt_base = new dt_base();
            this.bs_retiro1 = new System.Windows.Forms.BindingSource(this.components);
            this.bs_retiro2 = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.bs_retiro0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_retiro1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_retiro2)).BeginInit();
            this.SuspendLayout();
            // 
            // bs_retiro0
            // 
            this.bs_retiro0.DataMember = "RETIROS";
            this.bs_retiro0.DataSource = this.dt_base;
            // 
            // dt_base
            // 
            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bs_retiro1
            // 
            this.bs_retiro1.DataMember = "RETIROS1";
            this.bs_retiro1.DataSource = this.dt_base;
            // 
            // bs_retiro2
            // 
            this.bs_retiro2.DataMember = "RETIROS2";
            this.bs_retiro2.DataSource = this.dt_base;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "Retiro0";
            reportDataSource1.Value = this.bs_retiro0;
            reportDataSource2.Name = "Retiro1";
            reportDataSource2.Value = this.bs_retiro1;
            reportDataSource3.Name = "Retiro2";
            reportDataSource3.Value = this.bs_retiro2;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.AvisosDeRetiro.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // AvisosDeRetiroFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.Name = "AvisosDeRetiroFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Avisos de retiro";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bs_retiro0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_retiro1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_retiro2)).EndInit();
            this.ResumeLayout(false);

        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource bs_retiro0;
        private dt_base dt_base;
        private System.Windows.Forms.BindingSource bs_retiro1;
        private System.Windows.Forms.BindingSource bs_retiro2;
    }
}
