/*
 * Shows one work center's live figures as a single row. The constructor keeps a PPZ100 and shows
 * its wc_nm. Each Run call queries PPZ370 by that record's plc_ip and copies the first returned
 * row into the labels. Every UI change in Run goes through the Dispatcher, so Run can be called
 * from a non-UI thread. Any exception is swallowed, leaving the row as it was.
 */
using System.Windows.Controls;
using LORDELIX.Entities;
using LORDELIX.CommonComponent;
using LORDELIX.LIB;
using System.Collections.Generic;
using System.Windows;

namespace LORDELIX.Contents.Monitoring
{
    /// <summary>
    /// ucMonitoringTable_Items.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ucMonitoringTable_Items : UserControl
    {
        /// <summary>
        /// Set only by the PPZ100 constructor. With the parameterless constructor it stays null, so
        /// Run throws at once and the catch leaves the row unchanged.
        /// </summary>
        PPZ100 _ppz100;

        public ucMonitoringTable_Items()
        {
            InitializeComponent();
        }

        public ucMonitoringTable_Items(PPZ100 ppz100)
        {
            InitializeComponent();
            try
            {
                _ppz100 = ppz100;
                wc_nm.Content = ppz100.wc_nm;
            }
            catch { }
        }

        public void Run()
        {
            try
            {
                LORDELIX.Entities.PPZ370 item = new Entities.PPZ370();
                item.plc_ip = _ppz100.plc_ip;

                // A null result returns without touching bdStatus. An empty list, or a result that
                // is not a List<PPZ370>, shows the status border instead.
                var list = XProc.ExecuteQuerySelect<PPZ370>(eSP.SP_PPZ370, item, qryType.SELECT);
                if (list == null)
                {
                    return;
                }

                var data = list as List<PPZ370>;
                if (data == null)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        bdStatus.Visibility = Visibility.Visible;
                    });
                    return;
                }

                if (data.Count == 0)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        bdStatus.Visibility = Visibility.Visible;
                    });
                    return;
                }

                if (data.Count > 0)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        bdStatus.Visibility = Visibility.Collapsed;
                        // Only the first returned row is shown; any further rows are ignored.
                        dn_bc.Content = data[0].dn_bc;
                        wo_cnt.Content = data[0].wo_cnt;
                        cycle_tm.Content = data[0].cycle_tm;
                        op_cycle_tm.Content = data[0].op_cycle_tm;
                        op_uph.Content = data[0].op_uph;
                        cur.Content = data[0].cur;
                        tur.Content = data[0].tur;
                    });
                }
            }
            catch { }
        }
    }
}
