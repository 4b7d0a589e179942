/*
 * Code-behind of a loading panel that only loads its markup.
 */
using System.Windows.Controls;

namespace LORDELIX.CommonComponent
{
    public partial class XLoadingPanel : UserControl
    {
        public XLoadingPanel()
        {
            InitializeComponent();
        }
    }
}
