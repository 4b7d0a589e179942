using System.Windows.Controls;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderPressFinishProductPopupItems.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderPressFinishProductPopupItems : UserControl
    {
        /// <summary>
        /// One tile in the product grid; the popup fills lbitm_nm and both Tags.
        /// </summary>
        public wWorkOrderPressFinishProductPopupItems()
        {
            InitializeComponent();
        }
    }
}
