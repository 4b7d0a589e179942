// Stand-in for the DevExpress WPF controls (see DevExpress.csproj): windows, button and theme helper.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/windowsui", "DevExpress.Xpf.WindowsUI")]

namespace DevExpress.Xpf.Core
{
    public class ThemedWindow : Window { }

    public class DXWindow : Window { }

    public class SimpleButton : Button { }

    public static class ApplicationThemeHelper
    {
        /// <summary>
        /// Themes belong to the maker's rendering and are not rebuilt: WPF's own look stays.
        /// </summary>
        public static void UpdateApplicationThemeName() { }
    }
}
