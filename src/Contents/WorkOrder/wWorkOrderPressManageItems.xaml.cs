/*
 * One work-order row with a delete button. After a Yes answer, the button sends the stored PORDER
 * to the delete query with to_tm stamped at the time of deletion.
 */
using LORDELIX.CommonComponent;
using LORDELIX.Controller;
using LORDELIX.Entities;
using LORDELIX.LIB;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderPressManageItems.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderPressManageItems : UserControl
    {
        /// <summary>
        /// Set by the PORDER constructor, which SearchWorkOrder uses for every row, so the row's
        /// labels and this record describe the same order.
        /// </summary>
        PORDER item;

        public wWorkOrderPressManageItems()
        {
            InitializeComponent();
        }

        public wWorkOrderPressManageItems(PORDER pOrder)
        {
            InitializeComponent();
            item = pOrder;
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (XMessageBox.Show("삭제 후에는 복구할 수 없습니다. 정말로 삭제하시겠습니까?", "삭제", XMessageBoxButton.YesNo, XMessageBoxImage.Warning) == XMessageBoxResult.Yes)
                {
                    item.to_tm = DateTime.Now;

                    int result = XProc.ExecuteQueryUpdate<PORDER>(eSP.SP_PORDER, item, qryType.DELETE);

                    // A return of 0 means the delete failed and the row stays visible. Any other
                    // value counts as deleted.
                    if (result == 0)
                    {
                        XMessageBox.Show("작업지시 삭제 중 오류가 발생했습니다.\n오류: 인터넷 연결 상태를 확인 해 주세요.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                        return;
                    }
                    else
                        XMessageBox.Show("정상적으로 삭제되었습니다!", "삭제", XMessageBoxButton.OK, XMessageBoxImage.Information);
                    
                    // The row is hidden by collapsing its height rather than removed. It stays
                    // among the parent panel's children until the next search clears them.
                    Height = 0;
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show("btnDelete_Click Error: " + ex.Message, "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }
    }
}
