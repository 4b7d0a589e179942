// Stand-in for the DevExpress WPF controls (see DevExpress.csproj): a page view, one tab a page.
using System.Windows.Controls;

namespace DevExpress.Xpf.WindowsUI
{
    public class PageView : TabControl { }

    public class PageViewItem : TabItem { }
}
