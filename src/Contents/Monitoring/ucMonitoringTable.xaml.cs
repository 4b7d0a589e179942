/*
 * Hosts monitoring rows. Its only behavior beyond construction is Add, which appends each given
 * ucMonitoringTable_Items to the _sp panel, so rows appear in the order they are added.
 */
using System.Windows.Controls;
using LORDELIX.Entities;
using LORDELIX.LIB;
using System.Windows;

namespace LORDELIX.Contents.Monitoring
{
    /// <summary>
    /// ucMonitoringTable.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ucMonitoringTable : UserControl
    {
        public ucMonitoringTable()
        {
            InitializeComponent();
        }

        public void Add(ucMonitoringTable_Items items)
        {
            _sp.Children.Add(items);
        }
    }
}
