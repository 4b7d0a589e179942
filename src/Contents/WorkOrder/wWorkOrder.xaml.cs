/*
 * Runs a production-line work-order screen: it builds one selectable tile per line index, shows
 * that line's work orders in a list grid, and fills detail, defect and stop grids for the selected
 * order. A background thread calls thRunWorkList every 30 seconds, and line clicks and dialog
 * buttons also call it, passing true to force a rebind. All loaders run their query on the calling
 * thread and only touch controls inside Dispatcher.Invoke. State is shared through the global
 * EnvCode (num, plc_ip, wc_nm, wc_cd), which every query and label reads at call time, and through
 * selectedWorkOrder, which the child loaders and edit buttons read. StopThreadAll, run on
 * Unloaded, ends both the clock timer and the polling loop.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;
using LORDELIX.Entities;
using LORDELIX.Controller;
using LORDELIX.LIB;
using LORDELIX.CommonComponent;
using System.Net;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrder.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrder : DevExpress.Xpf.Core.DXWindow
    {
        /// <summary>
        /// Loop flag for Run. StopThreadAll clears it, and the loop exits the next time it checks
        /// the flag, after its current sleep ends or is interrupted.
        /// </summary>
        bool isThread = true;
        /// <summary>
        /// Clock timer that refreshes the date, time and shift labels each second. Loaded creates
        /// it only while this is null.
        /// </summary>
        private DispatcherTimer t;
        /// <summary>
        /// Polling thread running Run. It is started in the constructor, so its first poll can
        /// begin before the window has loaded.
        /// </summary>
        Thread t1;
        /// <summary>
        /// Last row taken from the list grid. It stays null until a row is selected, and isWork,
        /// the child loaders and the edit buttons all depend on it.
        /// </summary>
        WORKLIST selectedWorkOrder;
        /// <summary>
        /// Sum of order_cnt from the last bind. Unforced polls compare against it to decide whether
        /// to rebind the list.
        /// </summary>
        int nLastTotalCnt;
        public wWorkOrder()
        {
            InitializeComponent();

            // Keeps the highest line index before the loop below overwrites EnvCode.num.
            int tmpNum = EnvCode.num;
            EnvCode.num = 0;//라인 갯수 확인위해 강제로 0입력

            lbLine.Content = EnvCode.wc_nm;
            lbDeviceIP.Content = "장비 : " + GetMyIP();

            // Builds tmpNum + 1 tiles with indices 0..tmpNum. For example, tmpNum 2 gives tiles 0,
            // 1 and 2. Each tile is built while EnvCode.num equals its index and receives the
            // plc_ip and wc_nm values read at that moment. If tmpNum is negative, no tile is built
            // and num stays 0.
            for (int i = 0; i <= tmpNum; i++)
            {
                EnvCode.num = i;

                ucLineItems c = new ucLineItems(EnvCode.plc_ip);
                // The index kept in Tag is what the click handler converts back to an int, both to
                // compare with and to assign to EnvCode.num.
                c.Tag = i;
                c.wc_nm.Content = EnvCode.wc_nm;
                c.MouseLeftButtonUp += (s, e) =>
                {
                    Dispatcher.Invoke(() =>
                    {
                        // Clicking the line that is already selected only shows a warning and
                        // changes nothing.
                        if (EnvCode.num == Convert.ToInt32((s as ucLineItems).Tag.ToString()))
                        {
                            XMessageBox.Show("이미 선택되어 있는 라인입니다.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                            return;
                        }
                        EnvCode.num = Convert.ToInt32((s as ucLineItems).Tag);
                        // Clears all four grids so the previous line's rows are not left visible
                        // while the new line loads.
                        _gridList.ItemsSource = null;
                        _gridDetail.ItemsSource = null;
                        _gridBad.ItemsSource = null;
                        _gridStop.ItemsSource = null;

                        lbLine.Content = EnvCode.wc_nm;
                        lbPLCIP.Content = "설비 : " + EnvCode.plc_ip;

                        // Passing true rebinds the list grid for the new line even when its summed
                        // order quantity equals the last one shown.
                        thRunWorkList(true);
                    });
                };
                sp_Linelist.Children.Add(c);
            }

            // The last loop pass left EnvCode.num at tmpNum, so the last tile's line is the
            // initial selection shown in these labels.
            lbLine.Content = EnvCode.wc_nm;
            lbPLCIP.Content = "설비 : " + EnvCode.plc_ip;

            this.Loaded += WWorkOrder_Loaded;

            t1 = new Thread(Run);
            t1.Start();

            this.Unloaded += WWorkOrder_Unloaded;
        }
        /// <summary>
        /// Clears the loop flag, stops and drops the timer, and interrupts the polling thread. The
        /// interrupt wakes it from its 30-second sleep so it can see the cleared flag and leave
        /// Run.
        /// </summary>
        private void StopThreadAll()
        {
            isThread = false;

            if(t.IsEnabled == true)
            {
                t.Stop();
                t = null;
            }

            if (t1.IsAlive == true)
            {
                t1.Interrupt();
                t1 = null;
            }
        }
        /// <summary>
        /// Wires the paging buttons: the list and detail grids get first, previous page, next page
        /// and last, while the defect and stop grids get previous and next page only.
        /// </summary>
        private void WWorkOrder_Loaded(object s, RoutedEventArgs e)
        {
            btnListUp1.Click += (ss, ee) =>
            {
                _tvList.MoveFirstRow();
            };
            btnListUp.Click += (ss, ee) =>
            {
                _tvList.MovePrevPage();
            };
            btnListDown.Click += (ss, ee) =>
            {
                _tvList.MoveNextPage();
            };
            btnListDown1.Click += (ss, ee) =>
            {
                _tvList.MoveLastRow();
            };

            btnCountUp1.Click += (ss, ee) =>
            {
                _tvDetail.MoveFirstRow();
            };
            btnCountUp.Click += (ss, ee) =>
            {
                _tvDetail.MovePrevPage();
            };
            btnCountDown.Click += (ss, ee) =>
            {
                _tvDetail.MoveNextPage();
            };
            btnCountDown1.Click += (ss, ee) =>
            {
                _tvDetail.MoveLastRow();
            };

            btnBadUp.Click += (ss, ee) =>
            {
                _tvBad.MovePrevPage();
            };
            btnBadDown.Click += (ss, ee) =>
            {
                _tvBad.MoveNextPage();
            };

            btnStopUp.Click += (ss, ee) =>
            {
                _tvStop.MovePrevPage();
            };
            btnStopDown.Click += (ss, ee) =>
            {
                _tvStop.MoveNextPage();
            };

            if(t == null)
            {
                t = new DispatcherTimer();
                t.Tick += (ss, ee) =>
                {
                    lbToday.Content = DateTime.Now.ToString("yy-MM-dd");
                    lbDateTime.Content = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    // Night is an hour before 8 or from 20 on. For example, 07:59 and 20:00 get
                    // the first label, and 08:00 through 19:59 get the second.
                    lbJuya.Content = DateTime.Now.Hour < 8 || DateTime.Now.Hour >= 20 ? "야간" : "주간";
                };
                t.Interval = new TimeSpan(0, 0, 1);
                t.Start();
            }
        }
        private void WWorkOrder_Unloaded(object sender, RoutedEventArgs e)
        {
            StopThreadAll();
        }
        /// <summary>
        /// Each new selection is stored, and the detail, defect and stop grids are reloaded for it
        /// one after another on the UI thread.
        /// </summary>
        private void _gridList_SelectionChanged(object sender, DevExpress.Xpf.Grid.GridSelectionChangedEventArgs e)
        {
            if (_gridList.SelectedItem != null)
            {
                selectedWorkOrder = _gridList.SelectedItem as WORKLIST;
                thRunWorkDetail();
                thRunWorkBad();
                thRunWorkStop();
            }
        }
        #region THread---------------------------------------------------------------------------------------------
        /// <summary>
        /// Polls until isThread is cleared. Exceptions from a poll are swallowed so one failure
        /// does not end the loop. The ThreadInterruptedException thrown by StopThreadAll's
        /// Interrupt is caught so the loop goes back to checking the flag.
        /// </summary>
        private void Run()
        {
            while (isThread)
            {
                try
                {
                    thRunWorkList(false);
                }
                catch
                {

                }
                finally
                {
                    try { Thread.Sleep(30000); } catch (ThreadInterruptedException) { }
                }
            }
        }
        /// <summary>
        /// This is called from the polling thread and from UI handlers. The query runs on the
        /// calling thread, and only the grid, label and selection work goes through Dispatcher.Invoke.
        /// On the UI thread, Invoke runs at once.
        /// </summary>
        private void thRunWorkList(bool isRefresh)
        {
            // The ip is captured in inputData so the Invoke block below can tell whether the line
            // changed while the query ran.
            WORKLIST inputData = new WORKLIST()
            {
                ip = EnvCode.plc_ip,
            };

            // A null result skips the Invoke entirely, so the grid and total keep their previous
            // contents.
            object ret = XProc.ExecuteQuerySelect<WORKLIST>(eSP.SP_WORKLIST, inputData, qryType.SELECT);

            if (ret != null)
            {
                // Running total of order_cnt. For example, rows with 100 and 250 give 350.
                int totalcnt = 0;

                Dispatcher.Invoke(() =>
                {
                    // Rows of a poll that began before a line switch belong to the old line.
                    if (inputData.ip != EnvCode.plc_ip) return;

                    List<WORKLIST> list = ret as List<WORKLIST>;
                    for(int i = 0; i < list.Count; i++)
                    {
                        // Numbers rows from 1. It maps an uploaded code of "2" to "Y" and any
                        // other value to empty, and "Y" is the value the edit buttons and
                        // btnWorkFinishAll_Click treat as already posted.
                        list[i].no = i + 1;
                        list[i].uploaded = list[i].uploaded == "2" ? "Y" : "";

                        totalcnt += Convert.ToInt32(list[i].order_cnt);
                    }

                    // An unforced poll rebinds only when the sum differs from nLastTotalCnt. For
                    // example, if the total stays 350 while a row's upload status changes, the
                    // grid is not updated until a forced refresh.
                    if (!isRefresh)
                    {
                        if (nLastTotalCnt != totalcnt)
                        {
                            lbtotal_cnt.Content = "총 생산수량 : " + totalcnt;
                            nLastTotalCnt = totalcnt;
                            _gridList.ItemsSource = list;
                        }
                    }
                    else
                    {
                        lbtotal_cnt.Content = "총 생산수량 : " + totalcnt;
                        nLastTotalCnt = totalcnt;
                        _gridList.ItemsSource = list;
                    }
                    // Takes selectedWorkOrder from the grid's current selection. If the grid has
                    // no selection, the previously stored order is kept.
                    if (_gridList.SelectedItem != null)
                    {
                        selectedWorkOrder = _gridList.SelectedItem as WORKLIST;
                    }
                });
            }
        }
        /// <summary>
        /// Loads production detail rows for the selected order's wo_no on the current line. It
        /// numbers them from 1 and shows ispop as "Y" when it reads "True". Any exception is
        /// swallowed, leaving the grid as it was.
        /// </summary>
        private void thRunWorkDetail()
        {
            try
            {
                if (selectedWorkOrder == null) return;

                WORKDETAIL inputData = new WORKDETAIL()
                {
                    ip = EnvCode.plc_ip,
                    wo_no = selectedWorkOrder.wo_no,
                };

                object ret = XProc.ExecuteQuerySelect<WORKDETAIL>(eSP.SP_WORKDETAIL, inputData, qryType.SELECT);

                if (ret != null)
                {
                    Dispatcher.Invoke(() =>
                    {
                        List<WORKDETAIL> list = ret as List<WORKDETAIL>;
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].no = (i + 1).ToString();
                            list[i].ispop = list[i].ispop == "True" ? "Y" : "";
                        }
                        _gridDetail.ItemsSource = list;
                    });
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// This loads the defect rows for the selected work order by its seq and itm_cd, since
        /// WORKBAD has no wo_no. Row numbers start at 1.
        /// </summary>
        private void thRunWorkBad()
        {
            try
            {
                if (selectedWorkOrder == null) return;

                WORKBAD inputData = new WORKBAD()
                {
                    ip = EnvCode.plc_ip,
                    seq = selectedWorkOrder.seq,
                    itm_cd = selectedWorkOrder.itm_cd,
                };

                object ret = XProc.ExecuteQuerySelect<WORKBAD>(eSP.SP_WORKBAD, inputData, qryType.SELECT);

                if (ret != null)
                {
                    Dispatcher.Invoke(() =>
                    {
                        List<WORKBAD> list = ret as List<WORKBAD>;
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].no = (i + 1).ToString();
                        }
                        _gridBad.ItemsSource = list;
                    });
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Loads stop rows by wo_no with the same numbering and ispop mapping as thRunWorkDetail.
        /// Exceptions are swallowed here as well.
        /// </summary>
        private void thRunWorkStop()
        {
            try
            {
                if (selectedWorkOrder == null) return;

                WORKSTOP inputData = new WORKSTOP()
                {
                    ip = EnvCode.plc_ip,
                    wo_no = selectedWorkOrder.wo_no,
                };

                object ret = XProc.ExecuteQuerySelect<WORKSTOP>(eSP.SP_WORKSTOP, inputData, qryType.SELECT);

                if (ret != null)
                {
                    Dispatcher.Invoke(() =>
                    {
                        List<WORKSTOP> list = ret as List<WORKSTOP>;
                        for (int i = 0; i < list.Count; i++)
                        {
                            list[i].no = (i + 1).ToString();
                            list[i].ispop = list[i].ispop == "True" ? "Y" : "";
                        }
                        _gridStop.ItemsSource = list;
                    });
                }
            }
            catch
            {

            }
        }       
        /// <summary>
        /// Only checks that a row has been selected. The order's state is not examined.
        /// </summary>
        private bool isWork()
        {
            if (selectedWorkOrder == null) return false;
            return true;
        }
        #endregion End of Thread-------------------------------------------------------------------------------------

        /// <summary>
        /// Opens the plan dialog with the global work center code and the line name currently shown
        /// in lbLine.
        /// </summary>
        private void btnD2Plan_Click(object sender, MouseButtonEventArgs e)
        {
            wWorkOrderD2Plan win = new wWorkOrderD2Plan(EnvCode.wc_cd, lbLine.Content.ToString());
            win.ShowDialog();
        }
        private void btnLogout_MouseLeftButtonUp(object s, MouseButtonEventArgs e)
        {
            if (XMessageBox.Show("종료 하시겠습니까?", "종료", XMessageBoxButton.YesNo, XMessageBoxImage.Warning) == XMessageBoxResult.Yes)
            {
                Close();
            }
        }
        private void btnLineMoveLeft_Click(object sender, RoutedEventArgs e)
        {
            sv_Linelist.ScrollToLeftEnd();
        }
        private void btnLineMoveRight_Click(object sender, RoutedEventArgs e)
        {
            sv_Linelist.ScrollToRightEnd();
        }
        /// <summary>
        /// Allowed only with a selected order that is not posted. After the modal dialog closes,
        /// the list is force-refreshed.
        /// </summary>
        private void btnBad_Click(object sender, MouseButtonEventArgs e)
        {
            if(isWork())
            {
                if (selectedWorkOrder.uploaded == "Y")
                {
                    XMessageBox.Show("실적이 이미 등록되어 불량정보 등록이 불가능합니다.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return;
                }

                wWorkOrderManageBad win = new wWorkOrderManageBad(selectedWorkOrder);
                win.ShowDialog();

                thRunWorkList(true);
            }
            else
            {
                XMessageBox.Show("작업중이 아니거나 생산된 작업지시가 존재하지 않습니다.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Same guards and forced refresh as btnBad_Click, but opens the count dialog.
        /// </summary>
        private void btnCount_Click(object sender, MouseButtonEventArgs e)
        {
            if (isWork())
            {
                if (selectedWorkOrder.uploaded == "Y")
                {
                    XMessageBox.Show("실적이 이미 등록되어 불량정보 등록이 불가능합니다.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return;
                }

                wWorkOrderManageCount win = new wWorkOrderManageCount(selectedWorkOrder);
                win.ShowDialog();

                thRunWorkList(true);
            }
            else
            {
                XMessageBox.Show("작업중이 아니거나 생산된 작업지시가 존재하지 않습니다.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Posts every unposted row of the bound list one at a time with SP_WORKFINISH. It exits
        /// early when nothing is bound or every row already has "Y".
        /// </summary>
        private void btnWorkFinishAll_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_gridList.ItemsSource == null)
                {
                    XMessageBox.Show("등록 할 작업지시가 존재하지 않습니다.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                    return;
                }

                List<WORKLIST> list = _gridList.ItemsSource as List<WORKLIST>;

                bool hasUnposted = false;

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].uploaded != "Y")
                    {
                        hasUnposted = true;
                    }
                }

                if(hasUnposted == false)
                {
                    XMessageBox.Show("등록 할 작업지시가 존재하지 않습니다. 이미 등록 된 작업지시는 수정이 불가능합니다.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                    return;
                }

                // Each unposted row is stamped with the current plc_ip before it is sent. A result
                // of 0 shows an error, runs an unforced refresh and stops the loop. Any result
                // other than 0 or 1 lets the loop continue. For example, with three unposted rows
                // where the second returns 0, the first stays posted and the third is never sent.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].uploaded != "Y")//이미 등록되어있는 작업지시는 등록불가능하게
                    {
                        list[i].ip = EnvCode.plc_ip;
                        int ret = XProc.ExecuteQueryUpdate<WORKLIST>(eSP.SP_WORKFINISH, list[i], qryType.SAVE);
                        if (ret != 1)
                        {
                            if (ret == 0)
                            {
                                XMessageBox.Show("실적을 등록하는 과정에서 오류가 발생했습니다. 다시 시도 해 주세요.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                                thRunWorkList(false);
                                return;
                            }
                        }
                    }
                }

                XMessageBox.Show("정상적으로 등록되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);

                thRunWorkList(true);
            }
            catch (Exception ex)
            {
                XMessageBox.Show("btnWorkFinishAll_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Same flow as btnBad_Click but opens the stop dialog, with its own already-posted
        /// message.
        /// </summary>
        private void btnStop_Click(object sender, MouseButtonEventArgs e)
        {
            if (isWork())
            {
                if (selectedWorkOrder.uploaded == "Y")
                {
                    XMessageBox.Show("실적이 이미 등록되어 비가동정보 등록이 불가능합니다.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return;
                }

                wWorkOrderManageStop win = new wWorkOrderManageStop(selectedWorkOrder);
                win.ShowDialog();

                thRunWorkList(true);
            }
            else
            {
                XMessageBox.Show("작업중이 아니거나 생산된 작업지시가 존재하지 않습니다.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Passes whatever selectedWorkOrder holds, null if nothing has been selected, and does not
        /// refresh the list afterward.
        /// </summary>
        private void btnWorkStart_Click(object s, MouseButtonEventArgs e)
        {
            wWorkOrderStart win = new wWorkOrderStart(selectedWorkOrder);
            win.ShowDialog();
        }
        /// <summary>
        /// Opens the finish-time dialog without any selection check and always force-refreshes
        /// afterward.
        /// </summary>
        private void btnWorkFinishTime_Click(object s, MouseButtonEventArgs e)
        {
            wWorkOrderFinish win = new wWorkOrderFinish();
            win.ShowDialog();

            thRunWorkList(true);
        }
        /// <summary>
        /// After confirmation, saves a WORKORDER for the current line with stat_bc "300" and the
        /// current time. The success message and forced refresh happen only when the save returns
        /// exactly 1.
        /// </summary>
        private void btnWorkFinish_Click(object s, MouseButtonEventArgs e)
        {
            if (XMessageBox.Show("현재 라인의 작업을 종료하시겠습니까? 종료 후에는 실적이 등록됩니다.", "작업종료", XMessageBoxButton.YesNo, XMessageBoxImage.Warning) == XMessageBoxResult.Yes)
            {
                try
                {
                    WORKORDER inputData = new WORKORDER();
                    inputData.wc_cd = EnvCode.wc_cd;
                    inputData.wc_nm = EnvCode.wc_nm;
                    inputData.fr_tm = DateTime.Now;
                    inputData.stat_bc = "300";
                    inputData.ip = EnvCode.plc_ip;
                    int ret = XProc.ExecuteQueryUpdate<WORKORDER>(eSP.SP_WORKORDER, inputData, qryType.SAVE);
                    if (ret == 1)
                    {
                        XMessageBox.Show("작업이 종료되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);
                        thRunWorkList(true);
                    }
                }
                catch (Exception ex)
                {
                    XMessageBox.Show("btnWorkFinish_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                }
            }
        }
        private void imgLogo_Click(object sender, MouseButtonEventArgs e)
        {
            if (XMessageBox.Show("모니터링을 종료하시겠습니까?", "알림", XMessageBoxButton.YesNo, XMessageBoxImage.Warning) == XMessageBoxResult.Yes)
            {
                Close();
            }
        }
        /// <summary>
        /// Sends the same WORKORDER save as btnWorkFinish_Click but with stat_bc "100". On a result
        /// of 1, the refresh is unforced, so the grid rebinds only if the order total changed.
        /// Exceptions are swallowed.
        /// </summary>
        private void btnWorkCancle_Click(object s, MouseButtonEventArgs e)
        {
            if (XMessageBox.Show("작업을 취소하면 현재까지의 작업정보를 잃을 수도 있습니다.정말로 취소하시겠습니까?", "작업취소", XMessageBoxButton.YesNo, XMessageBoxImage.Warning) == XMessageBoxResult.Yes)
            {
                try
                {
                    WORKORDER inputData = new WORKORDER();
                    inputData.wc_cd = EnvCode.wc_cd;
                    inputData.wc_nm = EnvCode.wc_nm;
                    inputData.fr_tm = DateTime.Now;
                    inputData.stat_bc = "100";
                    inputData.ip = EnvCode.plc_ip;
                    int ret = XProc.ExecuteQueryUpdate<WORKORDER>(eSP.SP_WORKORDER, inputData, qryType.SAVE);

                    if (ret == 1)
                    {
                        XMessageBox.Show("작업이 종료되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);

                        thRunWorkList(false);
                    }
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// A Tag of "1" means the detail column is showing. Clicking collapses it to width 0, and
        /// clicking again restores it to 950, swapping both the label text and the Tag each time.
        /// </summary>
        private void btnShowHideCount(object sender, MouseButtonEventArgs e)
        {
            if (lbShowHideCount.Tag.ToString() == "1")
            {
                cdfCount.Width = new GridLength(0);
                lbShowHideCount.Content = "실적상세현황 보임";
                lbShowHideCount.Tag = "0";
            }
            else
            {
                cdfCount.Width = new GridLength(950);
                lbShowHideCount.Content = "실적상세현황 숨김";
                lbShowHideCount.Tag = "1";
            }
        }

        /// <summary>
        /// Returns the first address the local host name resolves to, shown in the device label.
        /// </summary>
        private string GetMyIP()
        {
            return Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString();
        }
        private void btnEquipControl_Click(object sender, MouseButtonEventArgs e)
        {
            wWorkOrderEquipControl win = new wWorkOrderEquipControl(EnvCode.wc_nm);
            win.ShowDialog();
        }
        /// <summary>
        /// Has the same guards as the other edit buttons. It passes the grid's current
        /// SelectedItem, which the selection handler has also stored in selectedWorkOrder.
        /// </summary>
        private void btnWorkTimeManager_Click(object sender, MouseButtonEventArgs e)
        {
            if (isWork())
            {
                if (selectedWorkOrder.uploaded == "Y")
                {
                    XMessageBox.Show("실적이 이미 등록되어 작업시간 변경이 불가능합니다.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return;
                }

                wWorkOrderManageWorkTime win = new wWorkOrderManageWorkTime(_gridList.SelectedItem as WORKLIST);
                win.ShowDialog();

                thRunWorkList(true);
            }
            else
            {
                XMessageBox.Show("작업중이 아니거나 생산중인 작업지시가 존재하지 않습니다.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }
    }
}
