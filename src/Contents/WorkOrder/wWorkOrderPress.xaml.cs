/*
 * Runs a touch-style screen for press work orders. On construction it lists the press lines from
 * the database as selectable items. It joins their codes into comma-terminated strings held in
 * EnvCode and marks the last line as current through EnvCode.num. Choosing a line item changes
 * EnvCode.num and clears the order grid, and the search button then loads that line's orders for
 * the picked date. Start and cancel save a new status for the selected order directly, while stop
 * opens wWorkOrderPressFinish and reloads only if that window set its Tag. A one-second timer,
 * started on Loaded and stopped on Unloaded, keeps the clock and day/night labels current.
 */
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using LORDELIX.LIB;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// Interaction logic for wWorkOrderPress.xaml
    /// </summary>
    public partial class wWorkOrderPress : DXWindow
    {
        /// <summary>
        /// Clock timer. It is null until the first Loaded event and is set back to null when
        /// Unloaded stops it, so a later Loaded builds a fresh one.
        /// </summary>
        DispatcherTimer t;

        public wWorkOrderPress()
        {
            InitializeComponent();

            // The four arrow buttons move through the order grid's view: the outer pair moves a
            // page, the inner pair a row.
            btnListUp1.Click += (s, e) => { _tv.MovePrevPage(); };
            btnListUp.Click += (s, e) => { _tv.MovePrevRow(); };
            btnListDown.Click += (s, e) => { _tv.MoveNextRow(); };
            btnListDown1.Click += (s, e) => { _tv.MoveNextPage(); };

            // The host address is read once here and never refreshed while the window is open.
            lbDeviceIP.Content = "장비 : " + GetMyIP();

            this.Loaded += WWorkOrderPress_Loaded;
            this.Unloaded += WWorkOrderPress_Unloaded;

            // The date picker starts on today. The line list is built here, before Loaded, so the
            // line labels are filled before the window first shows.
            dewo_dt.DateTime = DateTime.Now;
            GetPressList();
        }

        private void WWorkOrderPress_Unloaded(object sender, RoutedEventArgs e)
        {
            StopThreadAll();
        }

        #region TimeStop
        /// <summary>
        /// Stops the clock timer and drops it. Any exception here is swallowed, so the Unloaded
        /// handler always completes.
        /// </summary>
        private void StopThreadAll()
        {
            try
            {
                if (t.IsEnabled)
                {
                    t.Stop();
                    t = null;
                }
            }
            catch
            {
            }
        }
        #endregion TimeStop

        #region UserFunction
        /// <summary>
        /// Creates and starts the timer only when none exists, so repeated Loaded events do not
        /// stack timers. A DispatcherTimer ticks on the UI thread, so the handler can write labels
        /// directly.
        /// </summary>
        private void WWorkOrderPress_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (t == null)
                {
                    t = new DispatcherTimer();
                    t.Tick += (ss, ee) =>
                    {
                        // These labels stay blank until the first tick, one second after Start.
                        lbToday.Content = DateTime.Now.ToString("yy-MM-dd");
                        lbDateTime.Content = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

                        // Hours 20 through 7 count as night and hours 8 through 19 as day; for
                        // example, 07:59 shows night and 08:00 shows day.
                        lbJuya.Content = DateTime.Now.Hour < 8 || DateTime.Now.Hour >= 20 ? "야간" : "주간";
                    };
                    t.Interval = new TimeSpan(0, 0, 1);
                    t.Start();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds one ucLineItems per row returned by SP_PPZ100P, in query order, and adds it to
        /// the line panel. Each item's Tag holds its list index, which is the value later stored in
        /// EnvCode.num. A null or empty result, or an exception, leaves the panel empty and the
        /// line labels unset.
        /// </summary>
        private void GetPressList()
        {
            try
            {
                var result = XProc.ExecuteQuerySelect<Entities.PPZ100>(eSP.SP_PPZ100P, new Entities.PPZ100(), qryType.SELECT);

                if (result != null)
                {
                    var lines = result as List<Entities.PPZ100>;

                    if (lines.Count > 0)
                    {
                        // Each field is gathered into one string with a comma after every entry;
                        // lines with codes A and B give "A,B," for wc_cd.
                        string fac_cd = string.Empty;
                        string plc_ip = string.Empty;
                        string wc_cd = string.Empty;
                        string wc_nm = string.Empty;

                        for (int i = 0; i < lines.Count; i++)
                        {
                            var uc = new ucLineItems(lines[i].plc_ip);
                            uc.Tag = i;
                            uc.wc_nm.Content = lines[i].wc_nm;

                            // Picking the item that is already current only shows a warning.
                            // Otherwise EnvCode.num becomes this item's index and the grid is
                            // cleared, so orders from the previous line are not shown under the
                            // new one.
                            uc.MouseLeftButtonUp += (s, e) =>
                            {
                                Dispatcher.Invoke(new Action(() =>
                                {
                                    if (EnvCode.num == Convert.ToInt32((s as ucLineItems).Tag.ToString()))
                                    {
                                        Controller.XMessageBox.Show("이미 선택되어 있는 라인입니다.", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Warning);
                                        return;
                                    }
                                    else
                                        EnvCode.num = Convert.ToInt32((s as ucLineItems).Tag);

                                    lbLine.Content = EnvCode.wc_nm;
                                    lbPLCIP.Content = "설비 : " + EnvCode.plc_ip;
                                    _grid.ItemsSource = null;
                                }));
                            };

                            fac_cd = fac_cd + lines[i].fac_cd + ",";
                            plc_ip = plc_ip + lines[i].plc_ip + ",";
                            wc_cd = wc_cd + lines[i].wc_cd + ",";
                            wc_nm = wc_nm + lines[i].wc_nm + ",";

                            // This is overwritten on each pass, so after the loop num holds the
                            // last index, lines.Count - 1.
                            EnvCode.num = i;
                            sp_Linelist.Children.Add(uc);
                        }

                        // These are assigned only after the loop, once the joined strings are
                        // complete.
                        EnvCode.fac_cd = fac_cd;
                        EnvCode.plc_ip = plc_ip;
                        EnvCode.wc_cd = wc_cd;
                        EnvCode.wc_nm = wc_nm;

                        // EnvCode's getters pick the entry at num from each joined list, so the
                        // labels show the last line, the one num now holds.
                        lbLine.Content = EnvCode.wc_nm;
                        lbPLCIP.Content = "설비 : " + EnvCode.plc_ip;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Orders are not loaded at startup, so this button does the first load.
        /// </summary>
        private void btnSearchWorkOrder_Click(object sender, MouseButtonEventArgs e)
        {
            GetWorkOrder();
        }

        /// <summary>
        /// Reloads orders for the chosen date. The grid is cleared first so that a query with no
        /// rows, a null result or an exception leaves it empty. An empty result shows a warning,
        /// a null result or an exception an error.
        /// </summary>
        private void GetWorkOrder()
        {
            try
            {
                _grid.ItemsSource = null;

                // The query is keyed on the current line's code and device address from EnvCode
                // and on the picked date as a yyyy-MM-dd string. Both time fields are set to now.
                Entities.PORDER order = new Entities.PORDER();
                order.wc_cd = EnvCode.wc_cd;
                order.plc_ip = EnvCode.plc_ip;
                order.wo_dt = dewo_dt.DateTime.ToString("yyyy-MM-dd");
                order.fr_tm = DateTime.Now;
                order.to_tm = DateTime.Now;

                var result = XProc.ExecuteQuerySelect<Entities.PORDER>(eSP.SP_WORKORDER_PRESS, order, qryType.SELECT);

                if (result != null)
                {
                    if ((result as List<Entities.PORDER>).Count == 0)
                    {
                        Controller.XMessageBox.Show("해당 날짜의 작업지시가 존재하지 않습니다.", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Warning);
                        return;
                    }

                    _grid.ItemsSource = result as List<Entities.PORDER>;
                    // Nothing is left selected after a reload, so start, stop and cancel need a
                    // fresh pick.
                    _grid.UnselectAll();
                }
                else
                    Controller.XMessageBox.Show("데이터를 불러오지 못했습니다.", "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("GetWorkOrder Error: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        /// <summary>
        /// ShowDialog blocks until the management window closes. The grid is then reloaded to pick
        /// up any changes made there.
        /// </summary>
        private void btnManageWorkOrder_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                new wWorkOrderPressManage().ShowDialog();
                GetWorkOrder();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Marks the selected order as started by saving only its number and the start status. The
        /// grid reloads only when the call returns 1; any other count shows nothing.
        /// </summary>
        private void btnWorkStart_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_grid.SelectedItem == null)
                {
                    Controller.XMessageBox.Show("작업지시가 선택되지 않았습니다.\n작업지시를 먼저 선택 해 주세요.", "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                    return;
                }

                Entities.PPB200 ppb200 = new Entities.PPB200();
                ppb200.wo_no = (_grid.SelectedItem as Entities.PORDER).wo_no;
                ppb200.stat_bc = "작업시작";

                if (XProc.ExecuteQueryUpdate<Entities.PPB200>(eSP.SP_WORKORDER_PRESS, ppb200, qryType.SAVE) == 1)
                {
                    Controller.XMessageBox.Show("작업이 시작되었습니다!", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Information);
                    GetWorkOrder();
                }
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("btnWorkStart_Click Error: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Copies the selected order and the current line from EnvCode into a PPB200 and hands it
        /// to the finish window. Only an order whose status is the in-progress value can go on to
        /// the finish window.
        /// </summary>
        private void btnWorkStop_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_grid.SelectedItem == null)
                {
                    Controller.XMessageBox.Show("작업지시가 선택되지 않았습니다.\n작업지시를 먼저 선택 해 주세요.", "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                    return;
                }

                Entities.PPB200 ppb200 = new Entities.PPB200();

                var order = _grid.SelectedItem as Entities.PORDER;

                ppb200.wo_no = order.wo_no;
                ppb200.wo_dt = order.wo_dt;
                ppb200.wc_nm = EnvCode.wc_nm;
                ppb200.wc_cd = EnvCode.wc_cd;
                // A non-numeric itm_id throws here, and the empty catch below ends the handler
                // without a message.
                ppb200.itm_id = Convert.ToInt32(order.itm_id);
                ppb200.itm_cd = order.itm_cd;
                ppb200.itm_nm = order.itm_nm;
                ppb200.wo_qty = order.wo_cnt;
                ppb200.stat_bc = order.stat_bc;
                ppb200.work_fr = order.fr_tm;

                if (ppb200.stat_bc != "작업중")
                {
                    Controller.XMessageBox.Show("작업중이 아닙니다..\n먼저 작업을 시작해야 합니다.", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Warning);
                    return;
                }

                wWorkOrderPressFinish finish = new wWorkOrderPressFinish(ppb200, EnvCode.plc_ip);
                finish.ShowDialog();

                // The finish window sets its Tag only after its last save step succeeds. A null
                // Tag therefore means the window closed without finishing, and the grid is left as
                // it is.
                if (finish.Tag == null)
                    return;

                GetWorkOrder();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Follows the same steps as the start handler, but saves the cancel status.
        /// </summary>
        private void btnWorkCancle_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_grid.SelectedItem == null)
                {
                    Controller.XMessageBox.Show("작업지시가 선택되지 않았습니다.\n작업지시를 먼저 선택 해 주세요.", "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                    return;
                }

                Entities.PPB200 ppb200 = new Entities.PPB200();
                ppb200.wo_no = (_grid.SelectedItem as Entities.PORDER).wo_no;
                ppb200.stat_bc = "작업취소";

                if (XProc.ExecuteQueryUpdate<Entities.PPB200>(eSP.SP_WORKORDER_PRESS, ppb200, qryType.SAVE) == 1)
                {
                    Controller.XMessageBox.Show("작업이 취소되었습니다!", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Information);
                    GetWorkOrder();
                }
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("btnWorkCancle_Click Error: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The window closes only on a Yes answer.
        /// </summary>
        private void btnLogout_Click(object sender, MouseButtonEventArgs e)
        {
            if (Controller.XMessageBox.Show("종료 하시겠습니까?", "종료", CommonComponent.XMessageBoxButton.YesNo, CommonComponent.XMessageBoxImage.Warning) == CommonComponent.XMessageBoxResult.Yes)
            {
                Close();
            }
        }

        /// <summary>
        /// Opens the plan dialog for the current line's code from EnvCode.
        /// </summary>
        private void btnD2Plan_Click(object sender, MouseButtonEventArgs e)
        {
            // Passes the label text, the name of the line at EnvCode.num.
            new wWorkOrderD2Plan(EnvCode.wc_cd, lbLine.Content.ToString()).ShowDialog();
        }
        #endregion UserFunction

        /// <summary>
        /// Jumps straight to the first line items instead of scrolling by a step.
        /// </summary>
        private void btnLineMoveLeft_Click(object sender, RoutedEventArgs e)
        {
            sv_Linelist.ScrollToLeftEnd();
        }

        /// <summary>
        /// Jumps straight to the last line items.
        /// </summary>
        private void btnLineMoveRight_Click(object sender, RoutedEventArgs e)
        {
            sv_Linelist.ScrollToRightEnd();
        }

        /// <summary>
        /// Returns whichever address the resolver lists first for this host name.
        /// </summary>
        private string GetMyIP()
        {
            return Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString();
        }
    }
}
