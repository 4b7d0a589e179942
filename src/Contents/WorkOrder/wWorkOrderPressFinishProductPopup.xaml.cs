/*
 * Shows a picker of products for the current work center and hands the chosen one back through the
 * window's Tag. On load it queries PPZ375 filtered by LIB.EnvCode.wc_cd, builds one tile per row
 * in _wrapPanel, and keeps the tiles in itemList so the search box can filter them. Clicking a
 * tile packs the item code, name and plc_cd into Tag as one comma-separated string, then closes
 * the window. The close button closes without setting Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderPressFinishProductPopup.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderPressFinishProductPopup : DevExpress.Xpf.Core.ThemedWindow
    {
        public wWorkOrderPressFinishProductPopup()
        {
            InitializeComponent();
            Loaded += WWorkOrderPressFinishProductPopup_Loaded;
        }

        /// <summary>
        /// Only the load handler fills this list, and the search handler walks it to show or hide
        /// tiles.
        /// </summary>
        private List<wWorkOrderPressFinishProductPopupItems> itemList = new List<wWorkOrderPressFinishProductPopupItems>();

        private void WWorkOrderPressFinishProductPopup_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Entities.PPZ375 entity = new Entities.PPZ375();
                entity.wc_cd = LIB.EnvCode.wc_cd;
                object result = LIB.XProc.ExecuteQuerySelect<Entities.PPZ375>(eSP.SP_PPZ375, entity, qryType.SELECT);
                // A null result is reported as a connection problem, and the panel stays empty.
                if (result == null)
                {
                    Controller.XMessageBox.Show("품목정보 조회 중 오류가 발생했습니다.\n오류: 인터넷 연결 상태를 확인 해 주세요.", "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                    return;
                }

                List<Entities.PPZ375> list = result as List<Entities.PPZ375>;
                // A non-null result that is not a List of PPZ375 turns into null here, and reading
                // Count on it throws into the catch below, which shows the exception message.
                if (list.Count == 0)
                {
                    Controller.XMessageBox.Show("품목정보가 존재하지 않습니다. 관리자에게 등록을 요청하세요.", "ERROR", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                    return;
                }

                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        wWorkOrderPressFinishProductPopupItems item = new wWorkOrderPressFinishProductPopupItems();
                        item.Margin = new Thickness(10, 0, 0, 10);
                        item.lbitm_nm.Content = list[i].itm_nm;
                        // The item code rides on the label's Tag and plc_cd on the tile's Tag, so
                        // the click handler can rebuild the result from the tile alone.
                        item.lbitm_nm.Tag = list[i].itm_cd;
                        item.Tag = list[i].plc_cd;
                        // item is declared inside the loop, so each handler holds its own tile.
                        item.MouseLeftButtonUp += (ss, ee) => {
                            // For example, code A01, name Bolt and plc_cd P1 give the Tag
                            // A01,Bolt,P1.
                            Tag = item.lbitm_nm.Tag.ToString() + "," + item.lbitm_nm.Content.ToString() + "," + item.Tag.ToString();
                            this.Close();
                        };
                        _wrapPanel.Children.Add(item);
                        itemList.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("품목정보 조회 중 오류가 발생했습니다.\n오류: " + ex.Message, "EXCEPTION", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
            
        }

        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void teSearchBox_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            foreach (wWorkOrderPressFinishProductPopupItems x in itemList)
            {
                // Contains is case-sensitive, and empty search text matches every tile, so
                // clearing the box shows all of them again.
                if (x.lbitm_nm.Content.ToString().Contains(teSearchBox.Text))
                {
                    x.Visibility = Visibility.Visible;
                }
                else
                {
                    x.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void btnInsertValue_Click(object sender, RoutedEventArgs e)
        {
            // The keyboard's result replaces the search text instead of being appended to it.
            teSearchBox.Text = CommonComponent.XTouchKeyboard.GetValue();
        }
    }
}
