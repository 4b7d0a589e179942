/*
 * Edits the defect entries of one work order. The user can add rows, fetch saved rows and mark
 * rows deleted, and save then writes every change in one pass. Each row's Tag holds its stored
 * idx, or 0 for a new row, and a row marked deleted has Height 0. Together these decide whether
 * saving inserts, updates or deletes that row. Save stops at the first call that returns 0,
 * keeping the window open; after a full pass it reports the net number of added rows and closes.
 */
using DevExpress.Xpf.Grid;
using LORDELIX.Entities;
using LORDELIX.LIB;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace LORDELIX.Contents.WorkOrder
{
    /// <summary>
    /// wWorkOrderManageBad.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class wWorkOrderManageBad
    {
        /// <summary>
        /// Holds the defect code choices loaded once in the constructor and shared as every row's
        /// combo source. It is null when that query's result is not a list.
        /// </summary>
        List<BCA200V> list;
        WORKLIST _worklist;
        /// <summary>
        /// Tracks rows in add order, including rows marked deleted, so saving can walk them all;
        /// rows a save inserted leave it.
        /// </summary>
        List<wWorkOrderManageBadItems> badItems = new List<wWorkOrderManageBadItems>();

        public wWorkOrderManageBad(WORKLIST workOrder)
        {
            InitializeComponent();

            _worklist = workOrder;
            lbwo_no.Content = workOrder.wo_no;
            lbitm_cd.Content = workOrder.itm_cd;
            lbitm_nm.Content = workOrder.itm_nm;

            try
            {
                // Loads the defect code choices once when the window opens; a failure leaves list
                // null, shows a message, and rows get an empty combo.
                var result = XProc.ExecuteQuerySelect<BCA200V>(eSP.SP_BCA200V, new BCA200V());
                list = result as List<BCA200V>;
                if (list == null)
                    Controller.XMessageBox.Show("데이터를 불러오지 못했습니다.", "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
            catch
            {
                //오류발생시 무시
            }
        }

        private void btnAddBadItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wWorkOrderManageBadItems _item = new wWorkOrderManageBadItems(list);
                _item.Height = 80;
                // Tag 0 marks a row that is not yet stored, so the next save inserts it.
                _item.Tag = 0;      //최초 생성이므로 0 할당

                _sp.Children.Add(_item);
                badItems.Add(_item);
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("btnAddBadItem_Click Error: " + ex.Message, "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        private void btnSave_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                int count = 0;
                for (int i = 0; i < badItems.Count; i++)
                {
                    // Height 0 is the deleted mark set by the row's delete button. Any other
                    // height means the row is saved.
                    if (badItems[i].Height != 0)
                    {
                        QMP100 _q = new QMP100();

                        //수정할 경우 변수 할당
                        if (badItems[i].Tag != null)
                        {
                            // For an added row this passes idx 0. A fetched row passes its stored
                            // idx, which updates the existing record.
                            _q.idx = Convert.ToInt32(badItems[i].Tag.ToString());
                        }

                        _q.wo_no = lbwo_no.Content.ToString();
                        _q.ip = EnvCode.plc_ip;
                        _q.itm_cd = lbitm_cd.Content.ToString();
                        _q.bad_cd = (badItems[i].cbBad.SelectedItem as BCA200V).base_cd;
                        _q.bad_qty = Convert.ToInt32(badItems[i].lbbad_cnt.Content.ToString());
                        _q.ispop = true;

                        // A 0 result stops the pass. Rows inserted earlier in this pass have
                        // already left the list, so pressing save again does not insert them
                        // twice.
                        if (XProc.ExecuteQueryUpdate<QMP100>(eSP.SP_BAD, _q, qryType.SAVE) == 0)
                        {
                            Controller.XMessageBox.Show("불량내역 등록에 실패하였습니다.", "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                            return;
                        }
                        else
                        {
                            // Only inserts count as added rows. An inserted row has no idx to
                            // update by, so it leaves the list and a later save does not insert it
                            // again.
                            if (_q.idx == 0)
                            {
                                count++;
                                // RemoveAt shifts the later rows down, and i-- keeps the loop from
                                // skipping one. For example, removing index 0 of three rows moves
                                // the old index 1 to 0, and the loop's i++ then visits it.
                                badItems.RemoveAt(i--);
                            }
                        }
                    }
                    else
                    {
                        QMP100 _q = new QMP100();
                        // An added row deleted before any save still has Tag 0, so a delete is
                        // sent with idx 0.
                        _q.idx = Convert.ToInt32(badItems[i].Tag);

                        if (XProc.ExecuteQueryUpdate<QMP100>(eSP.SP_BAD, _q, qryType.DELETE) == 0)
                        {
                            Controller.XMessageBox.Show("불량내역 삭제에 실패하였습니다.", "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                            return;
                        }
                        else
                        {
                            // Deleting a stored row lowers the count, so the reported number is
                            // inserts minus deletes of stored rows. For example, 2 inserts and 1
                            // delete report 1.
                            if (_q.idx != 0) count--;
                        }
                    }
                }
                    
                // The message pairs the bad_cnt the work order had when the window opened with
                // this pass's net count. Neither value is written back to _worklist.
                Controller.XMessageBox.Show("정상적으로 등록되었습니다!\n불량내역이 " + _worklist.bad_cnt + "개 에서 " + count + "개가 추가되었습니다!", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                Controller.XMessageBox.Show("btnSave_Click Error: " + ex.Message, "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }
        }

        private void btnClose_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clearing both the panel and badItems drops any unsaved rows and delete marks, so
                // afterwards the rows match only what the query returns.
                _sp.Children.Clear();
                badItems.Clear();

                QMP100 _q = new QMP100();
                _q.wo_no = lbwo_no.Content.ToString();

                var result = XProc.ExecuteQuerySelect<QMP100>(eSP.SP_BAD, _q);

                if (result == null)
                {
                    Controller.XMessageBox.Show("데이터를 불러오지 못했습니다.", "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
                    return;
                }

                List<QMP100> list = result as List<QMP100>;

                if (list.Count == 0)
                {
                    Controller.XMessageBox.Show("불량내역이 존재하지 않습니다.", "알림", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Warning);
                    return;
                }

                for (int i = 0; i < list.Count; i++)
                {
                    // this.list is the field of defect code choices, not the local query result
                    // that is also named list.
                    wWorkOrderManageBadItems _item = new wWorkOrderManageBadItems(this.list);
                    _item.Height = 80;

                    // The stored idx in Tag makes a later save update or delete this row instead
                    // of inserting it.
                    _item.Tag = list[i].idx;

                    _item.cbBad.Text = list[i].bad_nm;
                    _item.lbbad_cnt.Content = list[i].bad_qty.ToString();

                    _sp.Children.Add(_item);
                    badItems.Add(_item);
                }
            }
            catch(Exception ex)
            {
                Controller.XMessageBox.Show("btnSearch_Click Error: " + ex.Message, "오류", CommonComponent.XMessageBoxButton.OK, CommonComponent.XMessageBoxImage.Error);
            }

        }
    }
}
