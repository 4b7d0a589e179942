/*
 * One editable downtime row: start and end time editors, a stop-code combo, a remarks box and a
 * delete button. The stop window creates these rows, reads their fields when saving, and treats a
 * Height of 0 as deleted.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using LORDELIX.CommonComponent;
using LORDELIX.Controller;
using LORDELIX.Entities;
using LORDELIX.LIB;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace LORDELIX.Contents.WorkOrder
{
    public partial class wWorkOrderManageStopItems : UserControl
    {
        public wWorkOrderManageStopItems(List<BCA200V> item)
        {
            InitializeComponent();
            // Formatting to minutes and parsing back drops the seconds, so 10:42:37 becomes
            // 10:42:00. Start and end start out equal, so a row saved unchanged fails the 3-minute
            // check.
            defr_tm.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            deto_tm.DateTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            cbStop.ItemsSource = item;
            // Preselects the first code in the list.
            cbStop.SelectedIndex = 0;
        }

        public wWorkOrderManageStopItems()
        {
            InitializeComponent();
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (XMessageBox.Show("목록에서 삭제하시겠습니까? 삭제 후에는 반드시 저장 버튼을 눌러주세요.", "알림", XMessageBoxButton.YesNo, XMessageBoxImage.Warning) == XMessageBoxResult.Yes)
            {
                // The row is only hidden and stays in the parent's list; the real delete is sent
                // when the parent window saves.
                this.Height = 0;                 
            }
        }
    }
}
