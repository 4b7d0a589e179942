/*
 * Records the end of work on the current line by saving a work order with stat_bc "300" through
 * the work-order procedure. The finish time is either the current time or a time the user builds
 * from the date, hour and minute labels. Both save paths copy the line code, line name and plc_ip
 * from EnvCode, close the window only when the update returns 1, and show any exception in a
 * message box. The four arrow handlers step the hour and minute labels in a loop so the chosen
 * time stays in range.
 */
using DevExpress.Xpf.Core;
using LORDELIX.Entities;
using LORDELIX.LIB;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderFinish.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderFinish
    {
        public wWorkOrderFinish()
        {
            InitializeComponent();
        }

        private void btnWorkFinish1_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                WORKORDER workOrder = new WORKORDER();
                workOrder.wc_cd = EnvCode.wc_cd;
                workOrder.wc_nm = EnvCode.wc_nm;
                workOrder.fr_tm = DateTime.Now;
                workOrder.stat_bc = "300";
                workOrder.ip = EnvCode.plc_ip;

                // Only a result of exactly 1 counts as success. Any other number leaves the window
                // open without a message.
                if (XProc.ExecuteQueryUpdate<WORKORDER>(eSP.SP_WORKORDER, workOrder, qryType.SAVE) == 1)
                {
                    Controller.XMessageBox.Show("작업이 종료되었습니다!", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Information);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("btnWorkFinish1_Click Error: " + ex.Message, "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        private void btnWorkFinish2_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                WORKORDER workOrder = new WORKORDER();
                workOrder.wc_cd = EnvCode.wc_cd;
                workOrder.wc_nm = EnvCode.wc_nm;
                // The date label is never set here; if it is empty, the string is " H:M:00" and
                // DateTime.Parse yields today at that time. If it holds text that cannot be
                // parsed, the exception is shown below.
                workOrder.fr_tm = DateTime.Parse(lbDate.Content?.ToString() + " " + lbHour.Content?.ToString() + ":" + lbMinute.Content?.ToString() + ":00");
                workOrder.stat_bc = "300";
                workOrder.ip = EnvCode.plc_ip;

                if (XProc.ExecuteQueryUpdate<WORKORDER>(eSP.SP_WORKORDER, workOrder, qryType.SAVE) == 1)
                {
                    Controller.XMessageBox.Show("작업이 종료되었습니다!", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Information);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("btnWorkFinish2_Click Error: " + ex.Message, "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        private void btnClose_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnHourUp_Click(object sender, RoutedEventArgs e)
        {
            // The label is the only place the hour is kept, so it must already hold a whole number
            // when the button is pressed.
            int hour = Convert.ToInt32(lbHour.Content.ToString());

            // The hour wraps so it stays in 0–23: 23 goes to 0, and any other value goes up by 1.
            if (hour == 23)
            {
                hour = 0;
            }
            else
            {
                hour++;
            }

            // The int is stored back as Content. The next click and the finish-time parse both
            // read it through ToString.
            lbHour.Content = hour;
        }

        private void btnHourDown_Click(object sender, RoutedEventArgs e)
        {
            int hour = Convert.ToInt32(lbHour.Content.ToString());

            // This is the mirror of the up button: 0 wraps to 23.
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

            // The minute steps by 5 and 55 wraps to 0, so starting from 0 the label cycles through
            // 0, 5, …, 55.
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

            // 0 wraps back to 55, the mirror of the up button.
            if (minute == 0)
            {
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
