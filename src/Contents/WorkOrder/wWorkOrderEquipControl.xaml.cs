/*
 * Gives line equipment controls in a dialog whose warning text names the line. The start handler
 * shows an information message as soon as it is clicked. The stop handler first asks Yes/No and
 * shows its "requested" message only after Yes. Neither handler closes the window, so only the
 * close button does.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderEquipControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderEquipControl
    {
        public wWorkOrderEquipControl(string wc_nm)
        {
            InitializeComponent();

            // The line name is wrapped in single quotes inside the warning. A null name leaves
            // empty quotes, because string concatenation treats null as empty.
            tbMsg.Text = "'" + wc_nm + "' 라인의 장비를 제어합니다. 가동중인 설비의 경우 문제가 발생할 수 있으니 신중하게 선택하세요.";
        }

        private void btnClose_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnStart_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Unlike stop, this message is shown at once, with no confirmation question before it.
            Controller.XMessageBox.Show("장비가 가동 되었습니다!",
                                        "장비 가동",
                                        CommonComponent.XMessageBoxButton.OK,
                                        CommonComponent.XMessageBoxImage.Information);
        }

        private void btnStop_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Any answer other than Yes leaves the equipment untouched.
            if (Controller.XMessageBox.Show("생산중인 경우 문제가 발생할 수 있습니다. 정말로 장비를 중지하시겠습니까?",
                                            "장비 정지",
                                            CommonComponent.XMessageBoxButton.YesNo,
                                            CommonComponent.XMessageBoxImage.Warning) == CommonComponent.XMessageBoxResult.Yes)
            {
                Controller.XMessageBox.Show("장비정지가 요청되었습니다.",
                                            "장비 정지",
                                            CommonComponent.XMessageBoxButton.OK,
                                            CommonComponent.XMessageBoxImage.Information);
            }
        }
    }
}
