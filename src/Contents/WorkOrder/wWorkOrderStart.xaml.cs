/*
 * Window that starts work at the configured work center by saving a WORKORDER with stat_bc "200"
 * through the SAVE query. btnWorkStart1 stamps the current time. btnWorkStart2 instead uses the
 * date label plus an hour and minute that the constructor presets and the up/down buttons step
 * with wrap-around. Either start button closes the window only when the query returns exactly 1.
 */
using LORDELIX.CommonComponent;
using LORDELIX.Controller;
using LORDELIX.Entities;
using LORDELIX.LIB;
using System;
using System.Windows;
using System.Windows.Input;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderStart.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderStart : DevExpress.Xpf.Core.ThemedWindow
    {
        public wWorkOrderStart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The labels that btnWorkStart2 and the step buttons read are filled only in this
        /// constructor, not in the parameterless one.
        /// </summary>
        public wWorkOrderStart(WORKLIST workOrder)
        {
            InitializeComponent();

            wc_nm.Content = EnvCode.wc_nm;

            lbDate.Content = DateTime.Now.ToString(@"yyyy-MM-dd");
            lbHour.Content = DateTime.Now.Hour.ToString();
            // Rounds the minute down to a multiple of 5 to match the minute buttons: 37 becomes
            // 35, and 40 stays 40.
            lbMinute.Content = (DateTime.Now.Minute - (DateTime.Now.Minute % 5)).ToString();
        }

        private void btnWorkStart1_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                WORKORDER item = new WORKORDER();

                item.wc_cd = EnvCode.wc_cd;
                item.wc_nm = EnvCode.wc_nm;
                item.fr_tm = DateTime.Now;
                item.stat_bc = "200"; // 작업중

                int result = XProc.ExecuteQueryUpdate<WORKORDER>(eSP.SP_WORKORDER, item, qryType.SAVE);

                // Any result other than 1 leaves the window open with no message.
                if (result == 1)
                {
                    XMessageBox.Show("작업이 시작되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show("btnWorkStart1_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }
        private void btnWorkStart2_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                WORKORDER item = new WORKORDER();

                item.wc_cd = EnvCode.wc_cd;
                item.wc_nm = EnvCode.wc_nm;
                // Seconds are fixed at zero. A string that does not parse throws, and the catch
                // below reports it.
                item.fr_tm = DateTime.Parse($@"{lbDate.Content?.ToString()} {lbHour.Content?.ToString()}:{lbMinute.Content?.ToString()}:00");
                item.stat_bc = "200"; // 작업중

                int result = XProc.ExecuteQueryUpdate<WORKORDER>(eSP.SP_WORKORDER, item, qryType.SAVE);

                if (result == 1)
                {
                    XMessageBox.Show("작업이 시작되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show("btnWorkStart2_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }

        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnHourUp_Click(object sender, RoutedEventArgs e)
        {
            int hour = Convert.ToInt32(lbHour.Content.ToString());
            // Wraps 23 to 0 without changing the date label, so stepping past midnight keeps the
            // same day.
            if (hour == 23)
            {
                hour = 0;
            }
            else
            {
                hour++;
            }

            lbHour.Content = hour;
        }
        private void btnHourDown_Click(object sender, RoutedEventArgs e)
        {
            int hour = Convert.ToInt32(lbHour.Content.ToString());
            if (hour == 0)
            {
                hour = 23;
            }
            else
            {
                hour--;
            }

            lbHour.Content = hour;
        }
        private void btnMinuteUp_Click(object sender, RoutedEventArgs e)
        {
            int minute = Convert.ToInt32(lbMinute.Content.ToString());
            // Values stay multiples of 5 because the constructor rounds the starting minute. 55
            // wraps to 0 without carrying into the hour.
            if (minute == 55)
            {
                minute = 0;
            }
            else
            {
                minute += 5;
            }

            lbMinute.Content = minute;
        }
        private void btnMinuteDown_Click(object sender, RoutedEventArgs e)
        {
            int minute = Convert.ToInt32(lbMinute.Content.ToString());
            if (minute == 0)
            {
                // 0 wraps back to 55 without borrowing from the hour.
                minute = 55;
            }
            else
            {
                minute -= 5;
            }

            lbMinute.Content = minute;
        }
    }
}
