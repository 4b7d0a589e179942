/*
 * Collects the result of finishing one press work order. The constructor fills the labels from the
 * order it is given and starts a worker thread that reads the device counter since the work start
 * and posts it to the UI. The operator sets a quantity and adds defect and downtime rows through
 * two child windows. These child windows live as long as this one, so their rows persist between
 * openings. Save runs a chain of four stored-procedure calls, and only when the last one succeeds
 * does the window set Tag to "FIN" and close, which tells the opener to reload.
 */
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using LORDELIX.LIB;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// Interaction logic for wWorkOrderPressFinish.xaml
    /// </summary>
    public partial class wWorkOrderPressFinish : ThemedWindow
    {
        /// <summary>
        /// This is the order passed in by the opener. The last save step overwrites its status and
        /// total count before sending it.
        /// </summary>
        private Entities.PPB200 _ppb200;
        private string _ip;
        /// <summary>
        /// Created once with this window and shown again on each button press, so rows entered
        /// earlier are still there.
        /// </summary>
        private wWorkOrderPressFinishBad wBad = new wWorkOrderPressFinishBad();
        private wWorkOrderPressFinishStop wStop = new wWorkOrderPressFinishStop();

        /// <summary>
        /// Number of the saved result record. It stays empty until the first save step succeeds; it
        /// is then attached to every defect and downtime row and makes a retry skip the first step.
        /// </summary>
        private string pw_no = string.Empty;

        public wWorkOrderPressFinish()
        {
            InitializeComponent();
        }

        public wWorkOrderPressFinish(Entities.PPB200 ppb200, string ip)
        {
            InitializeComponent();

            _ppb200 = ppb200;
            _ip = ip;
            // The two child windows are only hidden between uses, so they close with this one.
            Closed += (s, e) => { wBad.Close(); wStop.Close(); };

            lbwc_nm.Content = ppb200.wc_nm;
            lbwo_no.Content = ppb200.wo_no;
            lbwo_dt.Content = ppb200.wo_dt;
            lbitm_cd.Content = ppb200.itm_cd;
            lbitm_nm.Content = ppb200.itm_nm;
            lbwork_fr.Content = ppb200.work_fr.ToString();
            lbdn_bc.Content = ppb200.dn_bc;
            lbwo_cnt.Content = ppb200.wo_qty.ToString();

            // The count query runs off the UI thread, so the window opens without waiting for it.
            Thread th = new Thread(GetGatheringCount);
            th.Start();
        }

        /// <summary>
        /// Runs on the worker thread, so every label change goes through Dispatcher.Invoke. A null
        /// result or any exception leaves both labels as they were.
        /// </summary>
        private void GetGatheringCount()
        {
            try
            {
                // The counter is requested by device address and work start time; a null start
                // gives a null fr_tm.
                Entities.IOTCOUNT _count = new Entities.IOTCOUNT()
                {
                    ip = _ip,
                    fr_tm = _ppb200.work_fr?.ToString("yyyy-MM-dd HH:mm:ss"),
                };

                var result = XProc.ExecuteQuerySelect<Entities.IOTCOUNT>(eSP.SP_IOT_COUNT, _count, qryType.SELECT);

                if (result == null)
                    return;
                else
                {
                    var counts = result as List<Entities.IOTCOUNT>;

                    Dispatcher.Invoke(new Action(() =>
                    {
                        // When no count row exists, only the counter label gets "0" and the
                        // production quantity label is left unchanged. A quantity the operator
                        // already entered is kept.
                        if (counts.Count > 0)
                        {
                            lbwo_total.Content = counts[0].cnt.ToString();
                            if (lbwo_qty.Content == null)
                                lbwo_qty.Content = counts[0].cnt.ToString();
                        }
                        else
                            lbwo_total.Content = "0";
                    }));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The touch-pad value replaces the quantity, including one that was filled in from the
        /// counter.
        /// </summary>
        private void btnInputQty_Click(object sender, RoutedEventArgs e)
        {
            lbwo_qty.Content = Controller.TouchPadControl.GetValue();
        }

        /// <summary>
        /// Shows the shared defect window modally, then shows how many rows it now holds.
        /// </summary>
        private void btnBadManager_Click(object sender, RoutedEventArgs e)
        {
            wBad.ShowDialog();
            lbbad_cnt.Content = wBad.badItems.Count.ToString() + "개가 등록되어 있음";
        }

        /// <summary>
        /// Shows the shared downtime window the same way and then shows its row count.
        /// </summary>
        private void btnStopManager_Click(object sender, RoutedEventArgs e)
        {
            wStop.ShowDialog();
            lbstop_cnt.Content = wStop.stopItems.Count.ToString() + "개가 등록되어 있음";
        }

        /// <summary>
        /// Closing without saving needs a Yes answer; the child windows then close through the
        /// Closed handler.
        /// </summary>
        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            if (Controller.XMessageBox.Show("입력한 정보가 있다면 모두 잃게 됩니다.\n창을 닫으시겠습니까?", "알림", CommonComponent.XMessageBoxButton.YesNo, CommonComponent.XMessageBoxImage.Warning) == CommonComponent.XMessageBoxResult.Yes)
                Close();
        }

        private void btnSave_Click(object sender, MouseButtonEventArgs e)
        {
            POP_SET_PPC100_PR();
        }

        #region Save
        /// <summary>
        /// This begins the save chain: result record, then defects, then downtime, then the order
        /// status. Each step calls the next only on success, so a failure stops everything after
        /// it. Once the result record is saved (pw_no set), a retry goes on from the defect rows,
        /// and rows already saved have left their lists, so nothing is saved twice.
        /// </summary>
        private void POP_SET_PPC100_PR()
        {
            try
            {
                if (pw_no != string.Empty)
                {
                    POP_SET_QMP100();
                    return;
                }

                Entities.PPC100 data = new Entities.PPC100();
                data.wo_no = _ppb200.wo_no;
                data.wo_dt = _ppb200.wo_dt;
                data.wc_cd = _ppb200.wc_cd;
                data.itm_id = _ppb200.itm_id;
                // The start time goes to a string and back. A null work_fr gives an empty string,
                // so Parse throws and the catch shows the error.
                data.fr_tm = DateTime.Parse(_ppb200.work_fr.ToString());
                data.to_tm = DateTime.Now;
                // Throws if the quantity label is empty or not numeric. The exception is shown and
                // the chain stops.
                data.wo_cnt = Convert.ToInt32(lbwo_qty.Content.ToString());

                // Worked minutes are truncated; a start at 09:00:00 and a save at 10:30:45 give
                // 90.75 minutes, stored as 90.
                TimeSpan timediff = data.to_tm - data.fr_tm;
                data.work_tm = (int)timediff.TotalMinutes;

                // A count of 1 continues the chain and 0 shows an error. Any other value ends the
                // chain with no message.
                int r = XProc.ExecuteQueryUpdate<Entities.PPC100>(eSP.SP_PPC100_PR, data, qryType.SAVE);
                if (r == 1)
                {
                    // pw_no takes the value the save call left in data.pw_no.
                    pw_no = data.pw_no;
                    POP_SET_QMP100();
                }
                else if (r == 0)
                {
                    Controller.XMessageBox.Show("실적정보를 저장하는 과정에서 오류가 발생했습니다. 다시 시도해 주세요.", "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("POP_SET_PPC100_PR Error: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Saves each defect row against pw_no, then moves on to downtime. An empty list goes
        /// straight to the next step.
        /// </summary>
        private void POP_SET_QMP100()
        {
            try
            {
                if (wBad.badItems.Count > 0)
                {
                    // Rows are saved one at a time. If a row fails, the rows saved before it
                    // remain in the database and have left the list and the panel.
                    for (int i = 0; i < wBad.badItems.Count; i++)
                    {
                        Entities.QMP100_PR data = new Entities.QMP100_PR();
                        data.wo_no = _ppb200.wo_no;
                        data.pw_no = pw_no;
                        // The code comes from the row's selected combo item; with nothing selected
                        // the access throws and the chain stops with an error message.
                        data.bad_cd = (wBad.badItems[i].cbbad_cd.SelectedItem as Entities.BCA200V).base_cd;
                        data.bad_qty = Convert.ToInt32(wBad.badItems[i].lbbad_qty.Content.ToString());

                        if (XProc.ExecuteQueryUpdate<Entities.QMP100_PR>(eSP.SP_QMP100, data, qryType.SAVE) == 0)
                        {
                            Controller.XMessageBox.Show("불량정보를 저장하는 과정에서 오류가 발생했습니다. 다시 시도해 주세요.", "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                            return;
                        }
                        wBad._sp.Children.Remove(wBad.badItems[i]);
                        // i-- undoes the loop's increment after a removal, so the next row, now at
                        // the same index, is not skipped. With three rows, index 0 is saved three
                        // times, once for each row.
                        wBad.badItems.RemoveAt(i--);
                    }
                }

                POP_SET_PPW100();
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("POP_SET_QMP100 Error: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Saves each downtime row against pw_no the same way, then runs the final status step.
        /// </summary>
        private void POP_SET_PPW100()
        {
            try
            {
                if (wStop.stopItems.Count > 0)
                {
                    for (int i = 0; i < wStop.stopItems.Count; i++)
                    {
                        Entities.PPW100_PR data = new Entities.PPW100_PR();
                        data.wo_no = _ppb200.wo_no;
                        data.pw_no = pw_no;
                        data.stop_fr = wStop.stopItems[i].destop_fr.DateTime;
                        data.stop_to = wStop.stopItems[i].destop_to.DateTime;
                        // Only characters 5 through 9 of the base code are stored; for
                        // "ABCDE12345" that is "12345". A code shorter than ten characters throws,
                        // and the chain stops with an error message.
                        data.stop_cd = (wStop.stopItems[i].cbstop_cd.SelectedItem as Entities.BCA200V).base_cd.Substring(5, 5);
                        data.rmks = wStop.stopItems[i].rmks.Text.ToString();

                        if (XProc.ExecuteQueryUpdate<Entities.PPW100_PR>(eSP.SP_PPW100, data, qryType.SAVE) == 0)
                        {
                            Controller.XMessageBox.Show("비가동 정보를 저장하는 과정에서 오류가 발생했습니다. 다시 시도해 주세요.", "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                            return;
                        }
                        wStop._sp.Children.Remove(wStop.stopItems[i]);
                        wStop.stopItems.RemoveAt(i--);
                    }
                }

                POP_SET_WORKORDER();
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("POP_SET_PPW100 Error: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Marks the order finished and uses the entered quantity as its total. If this call
        /// returns anything but 1, the window stays open. A second Save then skips the first step
        /// because pw_no is set and finds both lists empty, so only this step repeats.
        /// </summary>
        private void POP_SET_WORKORDER()
        {
            try
            {
                _ppb200.stat_bc = "작업종료";
                _ppb200.total_cnt = Convert.ToInt32(lbwo_qty.Content.ToString());

                if (XProc.ExecuteQueryUpdate<Entities.PPB200>(eSP.SP_WORKORDER_PRESS, _ppb200, qryType.SAVE) == 1)
                {
                    Controller.XMessageBox.Show("실적 정보가 정상적으로 등록되었습니다!", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Information);
                    // The opener checks Tag for null after ShowDialog to decide whether to reload.
                    Tag = "FIN";


                    Close();
                }
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("POP_SET_WORKORDER Error: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }
        #endregion
    }
}
