/*
 * Provides one row control for the plan dialog, built in one of two ways. One constructor copies
 * each field of a query record, plus the line name, straight into its label. The other takes six
 * already-summed integers, fills only the item-name and numeric labels, and centers a totals
 * caption.
 */
using LORDELIX.Entities;
using System.Windows;
using System.Windows.Controls;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderD2PlanItems.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderD2PlanItems : UserControl
    {
        public wWorkOrderD2PlanItems()
        {
            InitializeComponent();
        }

        public wWorkOrderD2PlanItems(SDB200 sdb200, string wc_nm)
        {
            InitializeComponent();

            lbwc_nm.Content = wc_nm;
            lbmodel_cd.Content = sdb200.model_cd;
            lbitm_cd.Content = sdb200.itm_cd;
            lbitm_nm.Content = sdb200.itm_nm;
            lbd0.Content = sdb200.d0;
            lbd1.Content = sdb200.d1;
            lbd2.Content = sdb200.d2;
            lbd3.Content = sdb200.d3;
            lbd4.Content = sdb200.d4;
            lbtot.Content = sdb200.tot;
        }

        public wWorkOrderD2PlanItems(int d0, int d1, int d2, int d3, int d4, int tot)
        {
            InitializeComponent();

            // On the totals row, the line name, model and item code labels keep whatever the
            // designer gave them, because only this caption and the numbers are set.
            lbitm_nm.Content = "합    계";
            lbitm_nm.HorizontalAlignment = HorizontalAlignment.Center;
            lbd0.Content = d0.ToString();
            lbd1.Content = d1.ToString();
            lbd2.Content = d2.ToString();
            lbd3.Content = d3.ToString();
            lbd4.Content = d4.ToString();
            lbtot.Content = tot.ToString();
        }
    }
}
