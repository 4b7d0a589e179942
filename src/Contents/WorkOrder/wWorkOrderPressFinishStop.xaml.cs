/*
 * Works like the defect window, but for stop records. On load it fetches a code list through
 * eSP.SP_BCA200V2 into list. Each add click builds a wWorkOrderPressFinishStopItems row from that
 * list, numbers it, and adds it to both stopItems and the _sp panel. Delete asks for confirmation
 * before removing a row from both. Close, save and the title bar only hide the window, leaving
 * stopItems for the owner to read.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderPressFinishStop.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderPressFinishStop : DevExpress.Xpf.Core.ThemedWindow
    {
        /// <summary>
        /// Public for the owner to read after the window hides. Its order matches the panel's,
        /// since every add and remove updates both.
        /// </summary>
        public List<wWorkOrderPressFinishStopItems> stopItems = new List<wWorkOrderPressFinishStopItems>();
        private List<Entities.BCA200V> list;
        public wWorkOrderPressFinishStop()
        {
            InitializeComponent();
            Loaded += WWorkOrderPressFinishStop_Loaded;
            // The title bar's close button hides the window as btnClose does, so the owner can
            // show it again; the owner's Close after Hide ends it.
            Closing += (s, e) => { if (IsVisible) { e.Cancel = true; Hide(); } };
        }

        private void WWorkOrderPressFinishStop_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses a different stored procedure but the same BCA200V entity type. A failure
                // leaves list null, and rows added later start without choices.
                object result = LIB.XProc.ExecuteQuerySelect<Entities.BCA200V>(eSP.SP_BCA200V2, new Entities.BCA200V(), qryType.SELECT);
                list = result as List<Entities.BCA200V>;
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("불량 정보를 가져오는 과정에서 오류가 발생했습니다.\n창을 닫고 다시 시도해 주세요.\nERROR: " + ex.Message, "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        private void btnAddStopItem_Click(object sender, MouseButtonEventArgs e)
        {
            wWorkOrderPressFinishStopItems item;
            try
            {
                item = new wWorkOrderPressFinishStopItems(list);
                // Rows are numbered from the current count, so the first row shows 1.
                item.lbno.Content = (stopItems.Count + 1).ToString();
                item.btnDelete.Click += (ss, ee) =>
                {
                    if (Controller.XMessageBox.Show("선택한 항목을 삭제하시겠습니까? 삭제 후에는 복구할 수 없습니다.", "알림", CommonComponent.XMessageBoxButton.YesNo, CommonComponent.XMessageBoxImage.Warning) == CommonComponent.XMessageBoxResult.Yes)
                    {
                        stopItems.Remove(item);
                        _sp.Children.Remove(item);
                    }
                };

                stopItems.Add(item);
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
            // Save only hides the window, and the entered rows stay in stopItems.
            Hide();
        }
    }
}
