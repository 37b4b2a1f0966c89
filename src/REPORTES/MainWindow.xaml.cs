/*
 * Builds and shows a settlement report for either one shift or a date range. On load,
 * LlenarParametros fills the shift combo from MTURNO and stores the business name from TPARAMETRO
 * in NombreLocal, which cmdEmitir_Click later prints on the report. cmdEmitir_Click checks the
 * selection and reads the shift's start date and user. It then gathers the first and last document
 * number per document type through raw SQL and swaps the user's short name for its detailed name.
 * Finally it sets the report parameters and header text and opens frmVisor modally.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Reportes;
using System.Data.SqlClient;
using System.Data;
using Reportes.Clases;

namespace Reportes
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set by LlenarParametros on load; it stays null if TPARAMETRO has no rows, and with
        /// several rows the last one read wins.
        /// </summary>
        private string NombreLocal;

        public MainWindow()
        {
            InitializeComponent();
        }

        private void cmdSalir_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void cmdEmitir_Click(object sender, RoutedEventArgs e)
        {
            INFORESTEntities db = new INFORESTEntities();
            try
            {
                // 2 means date-range mode (checkbox on) and 1 means single-shift mode; the report
                // receives it as @tipooper.
                int tOperativo;
                DateTime _fInicio = DateTime.Now;
                string _tturno = "", _usuario = "";
                string _mensaje = "";
                if (chkTurno.IsChecked == true)
                {
                    tOperativo = 2;
                }
                else
                {
                    tOperativo = 1;
                }

                // A shift is required only in shift mode; in range mode the lookups below still
                // run with whatever text the combo holds.
                if (cmbTurno.Text.ToString().Trim() == "" && (chkTurno.IsChecked == false))
                {
                    MessageBox.Show("Es necesario elegir un turno!!!");
                    return;
                }
                // Checked only in range mode and only on the Date parts, so equal dates pass while
                // a start of the 5th with an end of the 3rd is rejected.
                if (dtpFinicio.SelectedDate.Value.Date > dtpFfin.SelectedDate.Value.Date && chkTurno.IsChecked == true)
                {
                    MessageBox.Show("Error en Rango de Dias, Favor de Verificar!!!");
                    return;
                }
                _tturno = cmbTurno.Text.ToString().Trim();
                // If several rows share the code, the loop keeps the last row's values; with none,
                // _fInicio stays at the current time and _usuario stays empty.
                var infoTurno = db.MTURNO.Where(d => d.tTurno == _tturno);
                foreach (var tinfo in infoTurno)
                {
                    _fInicio = tinfo.fInicial.Value;
                    _usuario = tinfo.tUsuario;
                }
                //Obtener el detalle de las facturas emitidas
                using (INFORESTEntities nDB = new INFORESTEntities())
                {
                    // Each row gives text like "Description : lowest - highest" for one document
                    // type of the shift, with type '00' left out; the lines become the txtFactura
                    // block.
                    var returnValue = db.Database.SqlQuery<clsDatos>
                       ("SELECT tdescripcion + ' : ' + MIN(TDOCUMENTO) +' - '+MAX(tDocumento) AS Dato,tTipoDocumento " +
                       "FROM MDOCUMENTO join TTIPODOCUMENTO on MDOCUMENTO.tTipoDocumento=TTIPODOCUMENTO.tCodigoTipoDocumento " +
                       "WHERE TTURNO=@turno AND ttipodocumento<>'00' GROUP BY MDOCUMENTO.tTipoDocumento,TTIPODOCUMENTO.tDescripcion",
                       new SqlParameter("@turno", _tturno));
                    foreach (var tresult in returnValue)
                    {
                        _mensaje += tresult.Dato + Environment.NewLine;
                    }
                }
                using (INFORESTEntities ndb = new INFORESTEntities())
                {
                    // Columns are aliased to the clsDatos property names so the same row class can
                    // be reused; only tDetallado replaces _usuario, and if no user matches, the
                    // short name is kept.
                    var returnValue = db.Database.SqlQuery<clsDatos>("select top 1 tcodigousuario as Dato, tDetallado as ttipodocumento from tusuario where tresumido=@usuario ", new SqlParameter("@usuario", _usuario ?? ""));
                    foreach (var tdata in returnValue)
                    {
                        _usuario = tdata.ttipodocumento.ToString();
                    }
                }
               
                RptLiquiacion cryRpt = new RptLiquiacion();
                // The report connects to the same server and database as the entity context.
                cryRpt.DataSourceConnections[0].SetConnection(db.Database.Connection.DataSource, db.Database.Connection.Database, "<db-user>", "<db-password>");
                cryRpt.SetParameterValue("@finicio", dtpFinicio.SelectedDate.Value.Date);
                cryRpt.SetParameterValue("@ffin", dtpFfin.SelectedDate.Value.Date);
                cryRpt.SetParameterValue("@turno", cmbTurno.Text.ToString().Trim());
                cryRpt.SetParameterValue("@tipooper", tOperativo);
                cryRpt.ReportDefinition.Sections[1].ReportObjects["txtTurno"].Text = "Turno " + cmbTurno.Text.ToString().Trim();
                cryRpt.ReportDefinition.Sections[1].ReportObjects["txtLocal"].Text = NombreLocal;
                cryRpt.ReportDefinition.Sections[1].ReportObjects["txtFechaTurno"].Text = _fInicio.ToLongDateString();
                cryRpt.ReportDefinition.Sections[1].ReportObjects["txtFactura"].Text = _mensaje;
                cryRpt.ReportDefinition.Sections[1].ReportObjects["txtUsuario"].Text = _usuario;
                frmVisor visor = new frmVisor();
                // ShowDialog blocks until the viewer closes, so db is disposed only after that.
                visor.cryRpt = cryRpt; visor.ShowDialog();
            }
            catch (Exception ex)
            {
                // The full exception text is shown, then rethrown so the failure still reaches the
                // caller.
                MessageBox.Show("Error: " + ex.ToString());
                throw;
            }
            finally
            {
                // Runs on every path, including the early validation returns.
                db.Dispose();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LlenarParametros();
        }

        private void LlenarParametros()
        {
            using (INFORESTEntities db = new INFORESTEntities())
            {
                var tdata = from P in db.TPARAMETRO select P;
                foreach (var tinfo in tdata)
                {
                    NombreLocal = tinfo.tRazonSocial;
                }
                var tTurno = from T in db.MTURNO select T;
                cmbTurno.SelectedValuePath = "tTurno";
                cmbTurno.DisplayMemberPath = "tTurno";
                // ToList loads the shifts before the context is disposed; both display and value
                // use the tTurno code, which cmdEmitir_Click reads back through cmbTurno.Text.
                cmbTurno.ItemsSource = tTurno.ToList();
            }
            // Both dates default to today, so a range report straight after load covers one day.
            dtpFinicio.SelectedDate = DateTime.Now;
            dtpFfin.SelectedDate = DateTime.Now;

        }

        private void chkTurno_Checked(object sender, RoutedEventArgs e)
        {
            // Range mode locks the shift combo and enables the date pickers.
            cmbTurno.IsEnabled = false;
            dtpFfin.IsEnabled = true;
            dtpFinicio.IsEnabled = true;
        }

        private void chkTurno_Unchecked(object sender, RoutedEventArgs e)
        {
            // Shift mode locks the pickers, yet their dates are still passed to the report as
            // @finicio and @ffin.
            dtpFfin.IsEnabled = false;
            dtpFinicio.IsEnabled = false;
            cmbTurno.IsEnabled = true;
        }
    }
}
