/*
 * Builds a monthly cash summary for one cCaja and can copy its totals into an existing
 * spreadsheet. On Shown it fills a billing table from the complex stays of non-cancelled
 * reservations whose last night falls in the caja's month, plus VARIOS and CONSUMOS EXTERNOS rows.
 * It also fills an operations table from the caja's operations and binds both tables to the
 * report's Facturaciones and Operaciones sources. While filling them it accumulates per-concept
 * totals in _lista and _listaFacturacion, keyed by upper-cased names, which F1 later writes under
 * matching header cells of a chosen workbook.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using CONTROLADORA;
using CLASES;
using System.Collections.Generic;
using System.Data;

namespace REPORTES
{
    public class CajaMensualResumenFrm : Form
    {
        cCaja _caja;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private dt_base dt_base;
        private System.Windows.Forms.BindingSource bs_operaciones;
        private System.Windows.Forms.BindingSource bs_facturaciones;
        /// <summary>
        /// Per-concept totals of listed operations, looked up by the export using row 27 headers.
        /// </summary>
        List<cResumenConcepto> _lista = new List<cResumenConcepto>();
        /// <summary>
        /// Per-concept billing totals under HOTEL, INMOBILIARIA and VARIOS, looked up by the export
        /// using row 1 headers.
        /// </summary>
        List<cResumenConcepto> _listaFacturacion = new List<cResumenConcepto>();
        /// <summary>
        /// Sum of the counted reservations' sales and additional items; it is only ever added to,
        /// so it relies on Shown running once per form.
        /// </summary>
        decimal _varios = 0;
        private System.ComponentModel.IContainer components = null;
        public CajaMensualResumenFrm(cCaja obj)
        {
            _caja = obj;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }
        private DataTable CrearDataTable()
        {
            return new DataTable()
            {
                Columns ={
                    {"Hotel",typeof(string)},
                    {"Unidad",typeof(string)},
                    {"Importe",typeof(decimal)},
                    {"Varios",typeof(decimal)},
                    {"Nro",typeof(string)}
                }
            };
        }
        /// <summary>
        /// Returns the first entry whose Concepto text equals nombre exactly (case-sensitive); if
        /// none matches, a new entry built from nombre is appended and returned, so every lookup,
        /// the export's included, leaves a matching entry in the list.
        /// </summary>
        private cResumenConcepto Buscar(List<cResumenConcepto> lista, string nombre)
        {
            foreach (cResumenConcepto obj in lista)
            {
                if (obj.Concepto.ToString() == nombre)
                    return obj;
            }
            cResumenConcepto objnew = new cResumenConcepto(nombre);
            lista.Add(objnew);
            return objnew;
        }
        /// <summary>
        /// Upper-cases the key before lookup, so 'Hotel' and 'HOTEL' share one entry; the export
        /// passes header text unchanged, without this step.
        /// </summary>
        private void AgregarAConcepto(List<cResumenConcepto> lista, string nombre, decimal importe)
        {
            cResumenConcepto con = Buscar(lista, nombre.ToUpper());
            con.AgregarOperacion(importe);
        }
        /// <summary>
        /// Builds one billing row per complex stay and, as a side effect, adds its amount to the
        /// HOTEL or INMOBILIARIA billing total; when contartodo is true, the reservation's sales
        /// and additional items are also added to _varios.
        /// </summary>
        private DataRow CrearFila(DataTable tabla, cEstadiaCompleja obj, bool contartodo)
        {
            DataRow fila = tabla.NewRow();
            if (obj.Lugar is cUnidadExterna)
                fila["Hotel"] = "INMOBILIARIA";
            else
                fila["Hotel"] = "HOTEL";
            fila["Unidad"] = obj.Lugar.Nombre;
            fila["Importe"] = obj.Importe;
            fila["Nro"] = obj.Reserva().ID().ToString();
            if (contartodo)
                _varios += (obj.Reserva().TotalVentas()+obj.Reserva().TotalItemsAdicionales());
            AgregarAConcepto(_listaFacturacion, fila["Hotel"].ToString(), obj.Importe);
            fila["Varios"] = 0;
            return fila;
        }
        #region Exportar Excel
        private void CajaMensualResumenFrm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                OpenFileDialog open = new OpenFileDialog();
                open.Filter = "Excel 2007(*.xlsx)|*.xlsx|Excel 2003 (*.xls)|*.xls|Todos (*.*)|*.*";
                if (open.ShowDialog() == DialogResult.OK)
                {
                    ExportarDataGridViewExcel(open.FileName);
                }
            }
        }
        private void ExportarDataGridViewExcel(string direccion)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Application myExcel = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
                myExcel.Visible = true;
                Microsoft.Office.Interop.Excel._Workbook workbooks = myExcel.Workbooks.Open(direccion);
                Microsoft.Office.Interop.Excel._Worksheet worksheet = (Microsoft.Office.Interop.Excel._Worksheet)workbooks.ActiveSheet;
                string valor;
                // Operation totals go to row 28 plus the month, e.g. March to row 31, in each of
                // columns 3 to 49 whose row 27 header is not empty.
                int posx = 28 + _caja.Fecha.Month;
                for (int j = 3; j < 50; j++)
                {
                    valor = Convert.ToString(worksheet.Cells[27, j].Value);
                    if (valor != "" && valor!=null)
                    {
                        cResumenConcepto con = Buscar(_lista, valor);
                        worksheet.Cells[posx, j] = con.Total;
                    }
                }
                // Billing totals use rows 4 to 6 for January to March and rows 13 to 21 for April
                // to December, e.g. April goes to row 13, in columns 8 to 13 headed in row 1.
                if (_caja.Fecha.Month < 4)
                    posx = _caja.Fecha.Month + 3;
                else
                    posx = _caja.Fecha.Month + 9;
                for (int j = 8; j < 14; j++)
                {
                    valor = Convert.ToString(worksheet.Cells[1, j].Value);
                    if (valor != "" && valor != null)
                    {
                        cResumenConcepto con = Buscar(_listaFacturacion, valor);
                        worksheet.Cells[posx, j] = con.Total;
                    }
                }
                myExcel.Visible = true;
                myExcel.UserControl = true;
            }
            catch (Exception ex)
            {
                // Any failure in the export ends here and is shown in a message box, so the form
                // stays open.
                string mensaje = "Error: ";
                mensaje += ex.Message;
                mensaje += " Line: ";
                mensaje += ex.Source;
                MessageBox.Show(mensaje, "Error");
            }
        }
        #endregion
        private void Form1_Shown(object sender, EventArgs e)
        {
            ctrlReservas controlReservas = new ctrlReservas();
            DataTable tabla = CrearDataTable();
            bool contartodo = true;
            ctrlOcupaciones controlOcupaciones = new ctrlOcupaciones();
            // Loads occupancies from the first day of the caja's month up to the first day of the
            // next; e.g. a Fecha of 17 March gives 1 March to 1 April.
            controlOcupaciones.CargarDesde(_caja.Fecha.AddDays(-_caja.Fecha.Day + 1), _caja.Fecha.AddDays(-_caja.Fecha.Day + 1).AddMonths(1));
            foreach (cReserva reserva in controlReservas.DevolverLista())
            {
                // A reservation belongs to the month of its last night, the day before Hasta; one
                // ending on 1 April, with its last night on 31 March, counts for March.
                DateTime last = reserva.Hasta.AddDays(-1);
                if (reserva.Estado.Cancelada == false && last.Month == _caja.Fecha.Month && last.Year == _caja.Fecha.Year)
                {
                    // Reset per reservation and cleared after the first complex stay, so each
                    // reservation's sales and additional items enter _varios once, however many
                    // stays it has.
                    contartodo = true;
                    controlReservas.CargarVentas(reserva);
                    foreach (cEstadiaCompleja obj in reserva.EstadiasComplejas())
                    {
                        tabla.Rows.Add(CrearFila(tabla, obj, contartodo));
                        contartodo = false;
                    }
                }
            }
            DataRow fila;
            fila = tabla.NewRow();
            fila["Hotel"] = "VARIOS";
            fila["Unidad"] = "";
            fila["Importe"] = _varios;
            fila["Nro"] = "";
            fila["Varios"] = 0;
            tabla.Rows.Add(fila);
            AgregarAConcepto(_listaFacturacion, "VARIOS", _varios);
            this.Text = _caja.ToString();
            DataTable tabla2 = new DataTable();
            tabla2.Columns.Add("Ingreso", typeof(string));
            tabla2.Columns.Add("Concepto", typeof(string));
            tabla2.Columns.Add("Subconcepto", typeof(string));
            tabla2.Columns.Add("Cuenta", typeof(string));
            tabla2.Columns.Add("Importe", typeof(decimal));
            bool agregar = true;
            decimal consumos = 0;
            decimal consumosegresosempresa = 0;
            foreach (cOperacion obj in _caja.Operaciones())
            {
                agregar = true;
                // Pending señas are left out; every other operation goes on to the checks below.
                if (obj is cSenia)
                    agregar = !((cSenia)obj).Pendiente;
                if (agregar)
                {
                    fila = tabla2.NewRow();
                    if (obj.EsIngreso())
                    {
                        // External consumption income is only summed into consumos for the later
                        // CONSUMOS EXTERNOS row and gets no operations row.
                        if (obj.Subconcepto.Descripcion == "Consumos externos")
                        {
                            consumos += obj.Importe;
                        }
                        else
                        {
                            // Other income is listed only when its payment form shows accounts, it
                            // has a contract, and the contract's account is not Propia; it is then
                            // shown as EGRESOS under a concept chosen by the account holder, and
                            // all other income is left out.
                            if (obj.FormaPago.VerCuentas && obj.oContrato() != null)
                            {
                                if (!obj.oContrato().Cuenta.Propia)
                                {
                                    fila["Ingreso"] = "EGRESOS";
                                    if (obj.oContrato().Cuenta.Titular == "Carlos Gomez Ruiz (3)")
                                        fila["Concepto"] = "BALNEARIOS";
                                    else
                                        fila["Concepto"] = "DEPARTAMENTOS CON SERVICIOS ";
                                    fila["Subconcepto"] = "";
                                    consumosegresosempresa += obj.Importe;
                                    fila["Importe"] = obj.Importe;
                                    fila["Cuenta"] = "";
                                    tabla2.Rows.Add(fila);

                                    AgregarAConcepto(_lista, fila["Concepto"].ToString(), obj.Importe);

                                }
                            }
                        }
                    }
                    else
                    {
                        fila["Ingreso"] = "EGRESOS";
                        // For Proveedores and Servicios the subconcept names the row, and for
                        // anything else the concept does, upper-cased like the keys
                        // AgregarAConcepto builds.
                        if (obj.Concepto.Descripcion == "Proveedores")
                            fila["Concepto"] = obj.Subconcepto.ToString().ToUpper();
                        else if (obj.Concepto.Descripcion == "Servicios")
                            fila["Concepto"] = obj.Subconcepto.ToString().ToUpper();
                        else
                            fila["Concepto"] = obj.Concepto.ToString().ToUpper();
                        fila["Subconcepto"] = "";
                        consumosegresosempresa += obj.Importe;
                        fila["Importe"] = obj.Importe;
                        fila["Cuenta"] = "";
                        tabla2.Rows.Add(fila);

                        AgregarAConcepto(_lista, fila["Concepto"].ToString(), obj.Importe);
                    }
                }
            }
            // CONSUMOS EXTERNOS is a separate report row, but its amount is booked to the VARIOS
            // billing concept, which already received _varios.
            fila = tabla.NewRow();
            fila["Hotel"] = "CONSUMOS EXTERNOS";
            fila["Unidad"] = "";
            fila["Importe"] = consumos;
            fila["Nro"] = "";
            fila["Varios"] = 0;
            tabla.Rows.Add(fila);
            AgregarAConcepto(_listaFacturacion, "VARIOS", consumos);
            // Assigning the built tables replaces the designer's dt_base tables as the binding
            // sources before the report is refreshed.
            bs_facturaciones.DataSource = tabla;
            reportViewer1.LocalReport.SetParameters(
                new ReportParameter("Fecha", _caja.ToString()));
            reportViewer1.LocalReport.DisplayName = "Balance mensual " + _caja.ToString();
            bs_operaciones.DataSource = tabla2;
            reportViewer1.RefreshReport();
        }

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
            this.bs_operaciones = new System.Windows.Forms.BindingSource(this.components);
            this.dt_base = new dt_base();
            this.bs_facturaciones = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.bs_operaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_facturaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // bs_operaciones
            // 
            this.bs_operaciones.DataMember = "OPERACIONES";
            this.bs_operaciones.DataSource = this.dt_base;
            // 
            // dt_base
            // 
            this.dt_base.DataSetName = "dt_base";
            this.dt_base.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bs_facturaciones
            // 
            this.bs_facturaciones.DataMember = "FACTURACIONES";
            this.bs_facturaciones.DataSource = this.dt_base;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "Operaciones";
            reportDataSource1.Value = this.bs_operaciones;
            reportDataSource2.Name = "Facturaciones";
            reportDataSource2.Value = this.bs_facturaciones;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "REPORTES.CajaMensualResumen.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(10, 10);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(766, 486);
            this.reportViewer1.TabIndex = 0;
            // 
            // CajaMensualResumenFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(166, 70, 134);
            this.ClientSize = new System.Drawing.Size(786, 506);
            this.Controls.Add(this.reportViewer1);
            this.KeyPreview = true;
            this.Name = "CajaMensualResumenFrm";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Resumen de caja mensual";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CajaMensualResumenFrm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bs_operaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dt_base)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs_facturaciones)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
