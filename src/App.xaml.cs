/*
 * Handles a startup event by calling DevExpress ApplicationThemeHelper.UpdateApplicationThemeName;
 * the App constructor holds no code of its own.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Markup;
using System.Security.Principal;

namespace LORDELIX
{
    public partial class App : Application
    {
        public App()
        {

        }

        private void OnAppStartup_UpdateThemeName(object sender, StartupEventArgs e)
        {
            ApplicationThemeHelper.UpdateApplicationThemeName();
        }
    }
}
