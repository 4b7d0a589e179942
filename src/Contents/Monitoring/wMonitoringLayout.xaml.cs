/*
 * Runs a full-window production monitor that pages line tables and keeps equipment tiles updated
 * from database queries. The constructor gathers 24 equipment borders, creates three polling
 * threads and a one-second clock timer, then GetLineList loads the line rows, builds pages of
 * eight table items and starts the threads. thCount refreshes each tile's count, thLamp recolours
 * each tile from its lamp flags and thUPH calls Run on every table item; each thread sleeps
 * between passes and routes UI work through Dispatcher.Invoke. Closing the window clears the
 * shared isThread flag, stops the timer and interrupts the sleeping threads.
 */
using DevExpress.Xpf.WindowsUI;
using LORDELIX.Entities;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using LORDELIX.LIB;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace LORDELIX.Contents.Monitoring
{
    /// <summary>
    /// wMonitoringLayout.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wMonitoringLayout : DevExpress.Xpf.Core.ThemedWindow
    {
        /// <summary>
        /// Equipment tiles: each Border's Tag holds the ip string matched against BOARD rows, and
        /// its Child is cast to the Label that shows the count.
        /// </summary>
        Border[] equList;

        DispatcherTimer t = new DispatcherTimer();

        /// <summary>
        /// Every table item GetLineList creates, kept in one flat list so thUPH can call Run on
        /// them without walking the pages.
        /// </summary>
        List<ucMonitoringTable_Items> monitoringItems = new List<ucMonitoringTable_Items>();

        /// <summary>
        /// Created in the constructor and started in GetLineList's finally block; the Closed
        /// handler checks IsAlive before interrupting each one.
        /// </summary>
        Thread th1, th2, th3;

        /// <summary>
        /// Shared loop condition for all three polling threads; only the Closed handler sets it
        /// false.
        /// </summary>
        bool isThread = true;

        /// <summary>
        /// Lamp colours for thLamp; a tile with none of the three flags set gets LightGray instead.
        /// </summary>
        System.Windows.Media.SolidColorBrush scbRed = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 56, 106));
        System.Windows.Media.SolidColorBrush scbYellow = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(245, 187, 104));
        System.Windows.Media.SolidColorBrush scbGreen = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(17, 180, 119));

        public wMonitoringLayout()
        {
            InitializeComponent();

            try
            {
                // 24 tiles in a fixed order; thLamp queries them one at a time in this order.
                equList = new Border[] { equ101, equ102, equ103, equ104, equ105, equ106, equ107, equ108, equ109, equ110, equ111, equ112, equ113, equ114, equ115, equ116, equ117, equ118, equ119, equ120, equ121, equ136, equ137, equ138 };

                // Threads built with default settings are foreground threads, so they keep the
                // process alive until their loops see isThread false.
                th1 = new Thread(thCount);
                th2 = new Thread(thLamp);
                th3 = new Thread(thUPH);

                t = new DispatcherTimer();
                // The one-second tick drives the clock text, the day/night labels and the page
                // rotation in T_Tick.
                t.Interval = new TimeSpan(0, 0, 1);
                t.Tick += T_Tick;
                t.Start();

                // Clearing isThread ends each polling loop after its current pass. Interrupt cuts
                // short a Sleep that may be up to 10 s long. The clock timer stops with the window.
                this.Closed += (s, e) => 
                {
                    isThread = false;
                    t.Stop();

                    if (th1.IsAlive)
                    {
                        th1.Interrupt();
                        th1 = null;
                    }

                    if (th2.IsAlive)
                    {
                        th2.Interrupt();
                        th2 = null;
                    }

                    if (th3.IsAlive)
                    {
                        th3.Interrupt();
                        th3 = null;
                    }
                };

                // Loading runs last so the threads it starts find equList and the Closed handler
                // already in place.
                GetLineList();
            }
            catch
            {

            }
        }

        List<PPZ100> list;
        private void GetLineList()
        {
            PageViewItem pvItem;
            ucMonitoringTable table;

            try
            {
                // A null result ends loading early, but the finally block still runs, so the tiles
                // keep polling even with no table pages.
                object ret = XProc.ExecuteQuerySelect<PPZ100>(eSP.SP_PPZ100, new PPZ100(), qryType.SELECT);

                if(ret == null)
                {
                    return;
                }

                list = ret as List<PPZ100>;

                if(list.Count > 0)
                {
                    table = new ucMonitoringTable() { Margin = new Thickness(0, 15, 0, 0) };

                    this.Dispatcher.Invoke(() => 
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Index 0 and every multiple of 8 open a new page, so each page holds
                            // up to eight items; for 17 rows, items 0–7, 8–15 and 16 fall on three
                            // pages.
                            if(i == 0)
                            {
                                pvItem = new PageViewItem();

                                table = new ucMonitoringTable();

                                ucMonitoringTable_Items item = new ucMonitoringTable_Items(list[i]);

                                table.Add(item);

                                pvItem.Content = table;

                                _pv.Items.Add(pvItem);

                                monitoringItems.Add(item);
                            }
                            else if(i % 8 == 0)
                            {
                                pvItem = new PageViewItem();

                                table = new ucMonitoringTable();

                                ucMonitoringTable_Items item = new ucMonitoringTable_Items(list[i]);

                                table.Add(item);

                                pvItem.Content = table;

                                _pv.Items.Add(pvItem);

                                monitoringItems.Add(item);
                            }
                            else
                            {
                                // Any other index joins the table of the page opened most
                                // recently.
                                ucMonitoringTable_Items item = new ucMonitoringTable_Items(list[i]);

                                table.Add(item);

                                monitoringItems.Add(item);
                            }
                        }
                    });
                }
            }
            catch
            {

            }
            finally
            {
                // Starting the threads in finally means polling begins whether the query returned
                // rows, returned null or threw.
                th1.Start();
                th2.Start();
                th3.Start();
            }
        }

        /// <summary>
        /// 1초간격으로 날짜/시간 출력되게 함
        /// 20:00 ~ 08:00 글자 색상 변경되게 함
        /// 매 분 0초에 PageView 다음 페이지로 전환
        /// </summary>
        private void T_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer ticks on the window's dispatcher thread, so these Invoke calls run
                // their delegates at once on that same thread.
                this.Dispatcher.Invoke(() =>
                {
                    lbDateTime.Content = DateTime.Now.ToString("yyyy년 MM월 dd일 (ddd) HH:mm");
                });

                // Hours 20–23 and 0–7 count as night: at 07:59 lbYagan is white, and at 08:00
                // lbJugan takes over.
                if ((DateTime.Now.Hour >= 20 || DateTime.Now.Hour < 8))
                {
                    this.Dispatcher.Invoke(() => 
                    {
                        lbYagan.Foreground = System.Windows.Media.Brushes.White;
                        lbJugan.Foreground = new SolidColorBrush(Color.FromRgb(60, 60, 60));
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        lbYagan.Foreground = new SolidColorBrush(Color.FromRgb(60, 60, 60));
                        lbJugan.Foreground = System.Windows.Media.Brushes.White;
                    });
                }

                // Second only ranges from 0 to 59, so this is true only on ticks that land on
                // second 0; from the last page the index wraps to 0.
                if (DateTime.Now.Second % 120 == 0)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        if (_pv.SelectedIndex == _pv.Items.Count - 1)
                        {
                            _pv.SelectedIndex = 0;
                        }
                        else
                        {
                            _pv.SelectedIndex += 1;
                        }
                    });
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// BOARD[COUNT] 테이블의 데이터를 주기적으로 가져와 생산수량 갱신
        /// </summary>
        private void thCount()
        {
            while (isThread)
            {
                try
                {
                    BOARD item = new BOARD();

                    // One query returns counts for all equipment, and rows are paired to tiles by
                    // comparing each tile's Tag with the row's ip.
                    object ret = XProc.ExecuteQuerySelect<BOARD>(eSP.SP_BOARD_COUNT, item, qryType.SELECT);

                    if (ret != null)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            List<BOARD> list = ret as List<BOARD>;

                            for (int i = 0; i < equList.Length; i++)
                            {
                                for (int j = 0; j < list.Count; j++)
                                {
                                    // If several rows share an ip, the last matching row's count
                                    // is the one left on the label.
                                    if (equList[i].Tag.ToString() == list[j].ip)
                                    {
                                        (equList[i].Child as Label).Content = list[j].count.ToString();
                                    }
                                }
                            }
                        });
                    }
                }
                catch
                {

                }
                finally
                {
                    // Sleep sits in finally so a failed query still waits 10 s before retrying,
                    // and an interrupt just ends the wait early.
                    try { Thread.Sleep(10000); } catch (ThreadInterruptedException) { }
                }
            }
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closing here raises Closed, whose handler stops the threads and the timer.
            this.Close();
        }

        /// <summary>
        /// BOARD[LAMP] 테이블의 데이터를 주기적으로 가져와 lamp_R:빨강, lamp_Y:노랑, lamp_G:초록, 그 외 회색으로 표시
        /// </summary>
        private void thLamp()
        {
            while (isThread)
            {
                try
                {
                    // Unlike thCount, lamps are queried once per tile, with the tile's ip as the
                    // query parameter.
                    for (int i = 0; i < equList.Length; i++)
                    {
                        BOARD item = new BOARD();

                        // Invoke waits for the delegate to finish, so the captured loop index i is
                        // read before the loop moves on.
                        Dispatcher.Invoke(() => 
                        {
                            item.ip = equList[i].Tag.ToString();
                        });

                        object ret = XProc.ExecuteQuerySelect<BOARD>(eSP.SP_BOARD_LAMP, item, qryType.SELECT);

                        if(ret != null)
                        {
                            List<BOARD> list = ret as List<BOARD>;

                            if(list.Count > 0)
                            {
                                // Tile i is paired with every tile sharing its Tag, which always
                                // includes j == i, so it is recoloured at least once per pass.
                                for (int j = 0; j < equList.Length; j++)
                                {
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        if (equList[i].Tag.ToString() == equList[j].Tag.ToString())
                                        {
                                            // Only the first returned row is used, and red
                                            // outranks yellow, which outranks green: a row with
                                            // lamp_R and lamp_G both 1 shows red.
                                            if (list[0].lamp_R == 1)
                                            {
                                                equList[i].Background = scbRed;
                                            }
                                            else if (list[0].lamp_Y == 1)
                                            {
                                                equList[i].Background = scbYellow;
                                            }
                                            else if (list[0].lamp_G == 1)
                                            {
                                                equList[i].Background = scbGreen;
                                            }
                                            else
                                            {
                                                equList[i].Background = System.Windows.Media.Brushes.LightGray;
                                            }
                                        }
                                    });
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
                finally
                {
                    try { Thread.Sleep(10000); } catch (ThreadInterruptedException) { }
                }
            }
        }

        private void thUPH()
        {
            while (isThread)
            {
                try
                {
                    // Run is called on this worker thread, not through the dispatcher.
                    for (int i = 0; i < monitoringItems.Count; i++)
                    {
                        monitoringItems[i].Run();
                    }
                }
                catch
                {

                }
                finally
                {
                    // Table items refresh every 5 s, twice as often as counts and lamps.
                    try { Thread.Sleep(5000); } catch (ThreadInterruptedException) { }
                }
            }
        }
    }
}
