/*
 * Holds a single defect-entry row. The list-taking constructor fills the code combo box from the
 * shared list and preselects its first entry, and the quantity button writes the touch-pad result
 * into lbbad_qty.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderPressFinishBadItems.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderPressFinishBadItems : UserControl
    {
        public wWorkOrderPressFinishBadItems()
        {
            InitializeComponent();
        }

        public wWorkOrderPressFinishBadItems(List<Entities.BCA200V> bca200v)
        {
            InitializeComponent();
            cbbad_cd.ItemsSource = bca200v;
            cbbad_cd.SelectedIndex = 0;
        }

        private void btnInputQty_Click(object sender, RoutedEventArgs e)
        {
            lbbad_qty.Content = Controller.TouchPadControl.GetValue();
        }
    }
}
