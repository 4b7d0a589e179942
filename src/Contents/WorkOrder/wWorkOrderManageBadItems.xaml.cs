using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using LORDELIX.Entities;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using LORDELIX.Controller;
using LORDELIX.CommonComponent;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderManageBadItems.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderManageBadItems
    {
        public wWorkOrderManageBadItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All rows share the same code list instance.
        /// </summary>
        public wWorkOrderManageBadItems(List<BCA200V> item)
        {
            InitializeComponent();

            this.cbBad.ItemsSource = item;
        }

        /// <summary>
        /// Hides the row by setting Height to 0 instead of removing it; the parent window deletes
        /// it on save.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if(XMessageBox.Show("목록에서 삭제하시겠습니까? 삭제 후에는 반드시 저장 버튼을 눌러주세요.", 
                                "알림", 
                                XMessageBoxButton.YesNo, 
                                XMessageBoxImage.Warning) == XMessageBoxResult.Yes)
            {
                Height = 0;
            }
        }

        private void btnTouchPad_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the count with the touch pad entry; its format is checked only when saving.
            lbbad_cnt.Content = TouchPadControl.GetValue();
        }
    }
}
