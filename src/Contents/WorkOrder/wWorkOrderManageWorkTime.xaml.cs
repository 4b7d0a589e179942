/*
 * Changes the start and end times of one work order. The constructor copies the order number into
 * a WORKTIME record, and shows the order and its current times in labels and in two editors. After
 * a Yes confirmation, save copies the editors' times into the record and sends it through XProc as
 * a SAVE. It closes only when the result is 1.
 */
using DevExpress.Xpf.Core;
using LORDELIX.CommonComponent;
using LORDELIX.Controller;
using LORDELIX.Entities;
using LORDELIX.LIB;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LORDELIX.Contents.WorkOrder
{
    public partial class wWorkOrderManageWorkTime : ThemedWindow
    {
        /// <summary>
        /// Holds wo_no from construction; its times are set on each save attempt, so a failed save
        /// leaves the same record to be sent again.
        /// </summary>
        private WORKTIME _worktime = new WORKTIME();

        public wWorkOrderManageWorkTime(WORKLIST worklist)
        {
            InitializeComponent();
            _worktime.wo_no = worklist.wo_no;

            lbwc_nm.Content = EnvCode.wc_nm;
            lbwo_no.Content = worklist.wo_no;            
            // A null fr_tm or to_tm yields null through ?., leaving the label empty.
            lbwork_fr.Content = worklist.fr_tm?.ToString("yyyy-MM-dd HH:mm:ss");
            lbwork_to.Content = worklist.to_tm?.ToString("yyyy-MM-dd HH:mm:ss");                    
            lbitm_cd.Content = worklist.itm_cd;
            lbitm_nm.Content = worklist.itm_nm;                    
            // The editors are seeded from text in the same format as the labels, and save reads
            // their DateTime values back.
            dework_fr.Text = worklist.fr_tm?.ToString("yyyy-MM-dd HH:mm:ss");                    
            dework_to.Text = worklist.to_tm?.ToString("yyyy-MM-dd HH:mm:ss");            
        }

        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, MouseButtonEventArgs e)
        {
            if(XMessageBox.Show("입력한 시간으로 작업시간을 변경하시겠습니까?" , "작업시간 변경" , XMessageBoxButton.YesNo, XMessageBoxImage.Warning) == XMessageBoxResult.Yes)
            {
                _worktime.work_fr = dework_fr.DateTime;
                _worktime.work_to = dework_to.DateTime;
                // Any result other than 1 is reported as a failure, and the window stays open for
                // another try.
                int res = XProc.ExecuteQueryUpdate<WORKTIME>(eSP.SP_WORKTIME, _worktime, qryType.SAVE);
                if(res == 1)
                {
                    XMessageBox.Show("작업시간이 정상적으로 변경되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);
                    this.Close();
                }
                else
                {
                    XMessageBox.Show("작업시간 저장 실패! 관리자에게 문의하세요.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Error);
                }
            }
        }
    }
}
