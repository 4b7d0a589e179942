/*
 * Lets an operator add a produced quantity to a work order. The constructor shows the order's
 * number and item in labels. The count button fills the quantity label, and save builds a count
 * record from the labels and sends it through XProc as one SAVE. On a result of 1 it reports the
 * old count and the added count, then closes the window.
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
using System.Windows.Input;

namespace LORDELIX.Contents.WorkOrder
{
    public partial class wWorkOrderManageCount : ThemedWindow
    {
        /// <summary>
        /// Set only by the WORKLIST constructor; the parameterless constructor leaves it null, and
        /// saving then fails in the catch, which shows the error.
        /// </summary>
        private WORKLIST _worklist;

        public wWorkOrderManageCount()
        {
            InitializeComponent();
        }

        public wWorkOrderManageCount(WORKLIST workOrder)
        {
            InitializeComponent();
            _worklist = workOrder;
            lbwo_no.Content = workOrder.wo_no;
            lbitm_cd.Content = workOrder.itm_cd;
            lbitm_nm.Content = workOrder.itm_nm;
        }
        
        private void btnAddCount_Click(object sender, RoutedEventArgs e)
        {
            // The returned value is stored as label content, and save later converts that content
            // back to an integer.
            lbwo_cnt.Content = TouchPadControl.GetValue();
        }

        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // This is a text comparison, so only content that is exactly "0" is refused here;
                // content that is not a number fails in Convert.ToInt32 below and ends in the
                // catch message.
                if (lbwo_cnt.Content.ToString() == "0")
                {
                    XMessageBox.Show("생산수량을 0개로 등록할 수 없습니다.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return;
                }
                WORKCOUNT workCount = new WORKCOUNT();                
                workCount.ip = EnvCode.plc_ip;
                workCount.wo_no = lbwo_no.Content.ToString();
                workCount.wo_cnt = Convert.ToInt32(lbwo_cnt.Content.ToString());
                // Only a result of exactly 1 counts as success, and any other value shows the
                // retry message and keeps the window open.
                int result = XProc.ExecuteQueryUpdate<WORKCOUNT>(eSP.SP_WORKCOUNT, workCount, qryType.SAVE);
                if (result == 1)
                {
                    // The message puts the order's earlier work_cnt next to the amount just added.
                    // For example, 120 earlier and 30 entered reads "120개 에서 30개가 추가되었습니다!"
                    XMessageBox.Show("정상적으로 등록되었습니다!\n" + _worklist.work_cnt + "개 에서 " + workCount.wo_cnt.ToString() + "개가 추가되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);
                    this.Close();
                }
                else
                {
                    XMessageBox.Show("등록 실패! 다시 시도해 주세요.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Error);
                }
            }

            catch (Exception ex)
            {
                XMessageBox.Show("btnSave_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }
    }
}
