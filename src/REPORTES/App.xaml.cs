using System.Windows;

namespace Reportes
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Wired to Startup in App.xaml, so keep this name and signature.
        /// </summary>
        void OnAppStartup_UpdateThemeName(object sender, StartupEventArgs e)
        {

        }
    }
}
