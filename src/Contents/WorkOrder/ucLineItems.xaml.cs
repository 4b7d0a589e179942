using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Threading;
using LORDELIX.LIB;
using LORDELIX.Entities;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// ucLineItems.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ucLineItems : UserControl
    {

        /// <summary>
        /// PRIVATE 변수 : thread
        /// </summary>
        Thread th;

        /// <summary>
        /// PRIVATE 변수 : bool isThread = true
        /// <para>- true : thread 관련 쓰레드 On</para>
        /// <para>- false : thread 관련 쓰레드 OFF</para>
        /// </summary>
        private bool isThread = true;

        /// <summary>
        /// ucLineItems 생성자
        /// </summary>
        public ucLineItems()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ucLineItems 생성자
        /// <para>- param : string ip</para>
        /// <para>- thread 준비</para>
        /// </summary>
        /// <param name="ip"></param>
        public ucLineItems(string ip)
        {
            InitializeComponent();
            // Only this constructor starts polling. The parameterless one creates a tile that
            // never updates. A background thread does not keep the program alive on exit.
            th = new Thread(RunTh);
            th.IsBackground = true;
            th.Start();

            // On unload the loop flag is cleared and the thread is aborted. Any error from Abort
            // is ignored.
            this.Unloaded += (s, e) =>
            {
                try
                {
                    this.isThread = false;
                    th.Abort();
                }
                catch { }
            };
        }

        /// <summary>
        /// thread 구현부
        /// </summary>
        private void RunTh()
        {
            // Polls every 30 seconds, whether the query succeeds or not.
            while (isThread)
            {
                try
                {
                    // Reads this tile's Tag (its line index) on the UI thread and looks up that
                    // line's code, leaving the shared EnvCode.num alone.
                    int index = Convert.ToInt32(this.Dispatcher.Invoke(() => this.Tag));

                    WORKORDER condition = new WORKORDER()
                    {
                        wc_cd = LORDELIX.LIB.Env.Read("FACTORY", "wc_cd").Split(',')[index]
                    };

                    // Runs on the background thread, so the brush changes below must go through
                    // the Dispatcher.
                    var result = LORDELIX.LIB.XProc.ExecuteQuerySelect<WORKORDER>(eSP.SP_WORKORDER, condition, qryType.SELECT);

                    // A null result leaves the colour unchanged. A list with at least one work
                    // order shows green (RGB 62, 211, 116), and an empty list shows light gray.
                    if (result != null)
                    {
                        if ((result as List<WORKORDER>).Count > 0)
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                this.wc_status.Background = new SolidColorBrush(System.Windows.Media.Color.FromRgb(62, 211, 116));
                            });
                        }
                        else
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                this.wc_status.Background = System.Windows.Media.Brushes.LightGray;
                            });
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    Thread.Sleep(30000);
                }
            }
        }
    }
}
