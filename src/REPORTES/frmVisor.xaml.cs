/*
 * Shows a Crystal Reports document: callers set up the public cryRpt before the window loads, and
 * Window_Loaded hands it to the viewer.
 */
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

using CrystalDecisions.CrystalReports.Engine;

namespace Reportes
{
    /// <summary>
    /// Interaction logic for frmVisor.xaml
    /// </summary>
    public partial class frmVisor : Window
    {
        public ReportDocument cryRpt= new ReportDocument();

        public frmVisor()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ReportVisor.ViewerCore.ReportSource = cryRpt;
        }
    }
}
