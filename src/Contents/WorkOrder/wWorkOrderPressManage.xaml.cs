/*
 * Window for adding and listing press work orders for the configured work center. The constructor
 * fills today's date, the center name and a shift label. The item popup fills the item code, the
 * item name and a code kept in lbitm_cd.Tag. btnAdd checks those fields plus the quantity and
 * input date, then saves a PORDER. On success it calls SearchWorkOrder, which clears _sp and
 * rebuilds one wWorkOrderPressManageItems row per order for the date chosen in deDateTime.
 */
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
    /// <summary>
    /// wWorkOrderPressManage.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderPressManage : DevExpress.Xpf.Core.ThemedWindow
    {
        public wWorkOrderPressManage()
        {
            InitializeComponent();

            // 공통정보를 최초 한번만 Set
            lbwc_nm.Content = EnvCode.wc_nm;
            // lbwo_dt is set only here. An order added later in the same session still carries the
            // date the window was opened, not the date in deDateTime.
            lbwo_dt.Content = DateTime.Now.ToString(@"yyyy-MM-dd");

            deDateTime.DateTime = DateTime.Now;

            // Hours 8 through 19 inclusive get "주간". For example, 19:59 gets "주간", while 20:00 and
            // 07:59 get "야간".
            if (DateTime.Now.Hour >= 8 && DateTime.Now.Hour <= 19)
                lbdn_bc.Content = "주간";
            else
                lbdn_bc.Content = "야간";
        }

        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }


        private void btnTouchPad_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the quantity with whatever the touch pad returns. btnAdd later checks it
            // for empty text and for "0", and converts it with Convert.ToInt32.
            lbwo_cnt.Content = TouchPadControl.GetValue();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The checks run in order and stop at the first failure: item, empty quantity,
                // zero quantity, input date.
                if (lbitm_cd.Content.ToString() == "")
                {
                    XMessageBox.Show("품목을 선택해야 합니다.", "경고", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                    return;
                }

                if (lbwo_cnt.Content.ToString() == "")
                {
                    XMessageBox.Show("지시수량을 입력해야합니다.", "경고", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                    return;
                }
                if (lbwo_cnt.Content.ToString() == "0")
                {
                    XMessageBox.Show("지시수량은 0개보다 많도록 입력해 주세요.", "경고", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                    return;
                }

                if (teins_dt.Text == "")
                {
                    XMessageBox.Show("소재 투입일을 선택해 주세요.", "경고", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                    return;
                }

                PORDER item = new PORDER();

                item.wo_dt = lbwo_dt.Content.ToString();
                item.wc_cd = EnvCode.wc_cd;
                item.plc_ip = EnvCode.plc_ip;
                // The Tag is set only by btnShowItemPopup_Click, from the last field of the
                // popup's result.
                item.plc_cd = lbitm_cd.Tag.ToString();
                item.itm_cd = lbitm_cd.Content.ToString();
                // Non-numeric text throws here. The catch below reports it, and nothing is saved.
                item.wo_cnt = Convert.ToInt32(lbwo_cnt.Content.ToString());
                item.fr_tm = DateTime.Now;
                item.to_tm = DateTime.Now;
                item.ins_dt = teins_dt.DateTime.ToString(@"yyyy-MM-dd");

                int result = XProc.ExecuteQueryUpdate<PORDER>(eSP.SP_PORDER, item, qryType.SAVE);

                // A return of 0 is treated as failure; any other value counts as success.
                if (result == 0)
                {
                    XMessageBox.Show("작업지시 등록에 실패했습니다. 관리자에게 문의하세요.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return;
                }
                else
                    XMessageBox.Show("정상적으로 등록되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);

                // The refresh lists orders for the deDateTime date, which can differ from lbwo_dt.
                // The new order therefore appears only when the two dates match.
                SearchWorkOrder();
            }
            catch (Exception ex)
            {
                XMessageBox.Show($"작업지시 정보 등록 중 오류가 발생했습니다.\n오류: {ex.Message}", "EXCEPTION", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            SearchWorkOrder();
        }
        private void SearchWorkOrder()
        {
            try
            {
                PORDER item = new PORDER();

                item.wc_cd = EnvCode.wc_cd;
                // Orders are filtered by the date picker, not by lbwo_dt.
                item.wo_dt = deDateTime.DateTime.ToString(@"yyyy-MM-dd");
                item.plc_ip = EnvCode.plc_ip;

                item.fr_tm = DateTime.Now;
                item.to_tm = DateTime.Now;

                var list = XProc.ExecuteQuerySelect<PORDER>(eSP.SP_PORDER, item, qryType.SELECT);

                if (list == null)
                {
                    XMessageBox.Show("품목정보 조회 중 오류가 발생했습니다.\n오류: 인터넷 연결 상태를 확인 해 주세요.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return;
                }

                var data = list as System.Collections.Generic.List<PORDER>;

                // The panel is cleared before the count check, so an empty result leaves no rows
                // of the previous search on screen.
                _sp.Children.Clear(); // 모든 항목을 화면에서 제거하고
                if (data.Count == 0)
                {
                    XMessageBox.Show("해당 날짜의 작업지시가 존재하지 않습니다.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                    return;
                }

                if (data.Count > 0)
                {
                    // Row numbers start at 1 and follow the order the query returns.
                    for (int i = 0; i < data.Count; i++)
                    {
                        // Each row keeps its PORDER, so its own delete button can send that record
                        // back without a new lookup.
                        wWorkOrderPressManageItems items = new wWorkOrderPressManageItems(data[i]);

                        items.lbno.Content = (i + 1).ToString();
                        items.lbwo_no.Content = data[i].wo_no;
                        items.lbitm_cd.Content = data[i].itm_cd;
                        items.lbitm_nm.Content = data[i].itm_nm;
                        items.lbwo_cnt.Content = data[i].wo_cnt.ToString();
                        items.lbins_dt.Content = data[i].ins_dt;

                        _sp.Children.Add(items); // 조회 항목을 다시 화면에 출력
                    }
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show("SearchWorkOrder Error: " + ex.Message, "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }

        private void btnShowItemPopup_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wWorkOrderPressFinishProductPopup wWorkOrderPressFinishProductPopup = new wWorkOrderPressFinishProductPopup();
                wWorkOrderPressFinishProductPopup.ShowDialog();

                // The popup's Tag is read as "code,name,tag": the code ends at the first comma and
                // the tag starts after the last, so a comma inside the name stays in the name. If
                // Tag is null or has fewer than three fields, the catch leaves the labels partly
                // set or unchanged.
                string tag = wWorkOrderPressFinishProductPopup.Tag.ToString();
                lbitm_cd.Content = tag.Split(',')[0];
                // For the tag "A01,Bolt, M8,P3", this gives the name "Bolt, M8", and the next line
                // gives the tag "P3".
                lbitm_nm.Content = tag.Substring(tag.IndexOf(',') + 1, tag.LastIndexOf(',') - tag.IndexOf(',') - 1);
                lbitm_cd.Tag = tag.Substring(tag.LastIndexOf(',') + 1);
            }
            catch (Exception)
            {
            }
        }
    }
}
