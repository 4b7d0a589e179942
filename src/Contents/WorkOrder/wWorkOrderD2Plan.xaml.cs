/*
 * Shows the plan query's rows for one line code and date as a list of row controls, followed by a
 * shaded totals row. The constructor keeps the line code for the query and the line name for the
 * title and rows, and sets the date picker to now. Each search that gets a result clears the panel
 * before filling it, so repeated searches replace the rows instead of stacking them. An empty
 * result leaves the panel empty and shows a warning.
 */
using LORDELIX.Entities;
using LORDELIX.LIB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderD2Plan.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderD2Plan
    {
        /// <summary>
        /// Line code passed to the plan query; the title and rows use the separate display name.
        /// </summary>
        private string _wc_cd;
        private string _wc_nm;

        public wWorkOrderD2Plan(string wc_cd, string wc_nm)
        {
            InitializeComponent();
            _wc_cd = wc_cd;
            _wc_nm = wc_nm;

            lbtitle.Content = "[" + wc_nm + "] D2 정보 조회";
            destd_dt.DateTime = DateTime.Now;
        }

        private void btnSearch_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The picker value is sent as yyyy-MM-dd text, so only its date part reaches the query
            // and any time of day is dropped.
            SDB200 par = new SDB200()
            {
                wc_cd = _wc_cd,
                std_dt = destd_dt.DateTime.ToString("yyyy-MM-dd")
            };
            var result = XProc.ExecuteQuerySelect<SDB200>(eSP.SP_D2PLAN, par);

            // A null result returns before the panel is cleared, so the previous search's rows
            // stay on screen.
            if (result == null) return;

            List<SDB200> list = result as List<SDB200>;

            spD2Plan.Children.Clear();

            if (list.Count == 0)
            {
                Controller.XMessageBox.Show("D2 정보가 존재하지 않습니다.", "D2 정보 조회", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Warning);
            }
            else if (list.Count > 0)
            {
                //합계 계산용 변수
                int d0 = 0;
                int d1 = 0;
                int d2 = 0;
                int d3 = 0;
                int d4 = 0;
                int tot = 0;

                for (int i = 0; i < list.Count; i++)
                {
                    // Every row shows the line name passed to this window, as the title does.
                    wWorkOrderD2PlanItems _item = new wWorkOrderD2PlanItems(list[i], _wc_nm);
                    // Row numbers start at 1 and follow the order the query returned.
                    _item.lbno.Content = (i + 1).ToString();

                    //합계 계산
                    d0 += Convert.ToInt32(list[i].d0);
                    d1 += Convert.ToInt32(list[i].d1);
                    d2 += Convert.ToInt32(list[i].d2);
                    d3 += Convert.ToInt32(list[i].d3);
                    d4 += Convert.ToInt32(list[i].d4);
                    tot += Convert.ToInt32(list[i].tot);

                    spD2Plan.Children.Add(_item);
                }

                // The totals row is created only after the loop and added last, so it always sits
                // at the bottom of the panel. Its gray background sets it apart from the data
                // rows.
                wWorkOrderD2PlanItems _d2Plan = new wWorkOrderD2PlanItems(d0, d1, d2, d3, d4, tot);
                _d2Plan._grid.Background = new SolidColorBrush(Color.FromRgb(235, 235, 235));

                spD2Plan.Children.Add(_d2Plan);
            }
        }

        private void btnClose_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
