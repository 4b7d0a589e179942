/*
 * Holds a single stop-entry row. Both constructors stamp the from and to fields with the current
 * time to the minute, and the list-taking constructor also binds the stop-code combo box to the
 * shared list and selects its first entry.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderPressFinishStopItems.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderPressFinishStopItems : System.Windows.Controls.UserControl
    {
        public wWorkOrderPressFinishStopItems()
        {
            InitializeComponent();
            destop_fr.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            destop_to.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        }

        public wWorkOrderPressFinishStopItems(List<Entities.BCA200V> bca200v)
        {
            InitializeComponent();
            cbstop_cd.ItemsSource = bca200v;
            cbstop_cd.SelectedIndex = 0;

            destop_fr.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            destop_to.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
