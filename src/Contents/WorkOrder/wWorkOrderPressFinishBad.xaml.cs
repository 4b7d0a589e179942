/*
 * Runs a window where the operator builds a list of defect rows for a press work order. On load it
 * fetches the defect-code list once through LIB.XProc and keeps it in list. Each add click builds
 * a wWorkOrderPressFinishBadItems row bound to that same list, numbers it, and adds it to both
 * badItems and the _sp panel. Save, close and the title bar all hide the window instead of closing
 * it, so the owner can still read badItems.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderPressFinishBad.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderPressFinishBad : DevExpress.Xpf.Core.ThemedWindow
    {
        /// <summary>
        /// Public so the owner can read the entered rows after the window hides. Add and remove
        /// always touch this list and the panel together, so both keep the same rows in the same
        /// order.
        /// </summary>
        public List<wWorkOrderPressFinishBadItems> badItems = new List<wWorkOrderPressFinishBadItems>();
        private List<Entities.BCA200V> list;
        public wWorkOrderPressFinishBad()
        {
            InitializeComponent();
            Loaded += WWorkOrderPressFinishBad_Loaded;
            // The title bar's close button hides the window as btnClose does, so the owner can
            // show it again; the owner's Close after Hide ends it.
            Closing += (s, e) => { if (IsVisible) { e.Cancel = true; Hide(); } };

        }

        private void WWorkOrderPressFinishBad_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                object result = LIB.XProc.ExecuteQuerySelect<Entities.BCA200V>(eSP.SP_BCA200V, new Entities.BCA200V(), qryType.SELECT);
                // If the result is not a List of BCA200V, the as-cast leaves list null, and rows
                // added later get no combo-box choices.
                list = result as List<Entities.BCA200V>;
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("불량 정보를 가져오는 과정에서 오류가 발생했습니다.\n창을 닫고 다시 시도해 주세요.\nERROR: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        private void btnAddBadItem_Click(object sender, MouseButtonEventArgs e)
        {
            wWorkOrderPressFinishBadItems item;
            try
            {
                item = new wWorkOrderPressFinishBadItems(list);
                // The number comes from the count before the add, so with two rows present the new
                // row shows 3.
                item.lbno.Content = (badItems.Count + 1).ToString();
                item.btnDelete.Click += (ss, ee) =>
                {
                    if (Controller.XMessageBox.Show("선택한 항목을 삭제하시겠습니까? 삭제 후에는 복구할 수 없습니다.", "알림", CommonComponent.XMessageBoxButton.YesNo, CommonComponent.XMessageBoxImage.Warning) == CommonComponent.XMessageBoxResult.Yes)
                    {
                        // Nothing is removed unless the answer is Yes. The row then leaves both
                        // badItems and the panel, so the two stay in step.
                        badItems.Remove(item);
                        _sp.Children.Remove(item);
                    }
                };

                badItems.Add(item);
                _sp.Children.Add(item);
            }
            catch { }
        }

        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            Hide();
        }

        private void btnSave_Click(object sender, MouseButtonEventArgs e)
        {
            // Save only hides the window, which leaves the rows in badItems for the owner to read.
            Hide();
        }
    }
}
