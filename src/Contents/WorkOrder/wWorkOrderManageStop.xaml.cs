/*
 * Edits the downtime entries of one work order as a stack of row controls. The constructor loads
 * the stop-code list once, and every row gets it as its combo choices. Add appends a new row
 * tagged 0, and search replaces all rows with the stored entries, each tagged with its idx.
 * Deleting a row only sets its Height to 0. Save first checks the times of all visible rows, then
 * sends SAVE for visible rows and DELETE for hidden ones, and counts the net number added.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using LORDELIX.CommonComponent;
using LORDELIX.Controller;
using LORDELIX.Entities;
using LORDELIX.LIB;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;

namespace LORDELIX.Contents.WorkOrder
{
    public partial class wWorkOrderManageStop : ThemedWindow
    {
        /// <summary>
        /// Holds every row added and not yet inserted, including rows hidden by delete, so save can
        /// tell kept rows from removed ones by Height.
        /// </summary>
        private List<wWorkOrderManageStopItems> stopItems = new List<wWorkOrderManageStopItems>();
        /// <summary>
        /// Stop codes from the constructor's query, passed to each row as its combo source; it
        /// stays null if the load fails or the parameterless constructor is used.
        /// </summary>
        private List<BCA200V> list;
        /// <summary>
        /// Read only for stop_cnt in the final summary message.
        /// </summary>
        private WORKLIST _worklist;

        public wWorkOrderManageStop(WORKLIST workOrder)
        {
            InitializeComponent();
            _worklist = workOrder;
            lbwo_no.Content = workOrder.wo_no;
            lbitm_cd.Content = workOrder.itm_cd;
            lbitm_nm.Content = workOrder.itm_nm;

            // Any exception thrown while loading is swallowed by the empty catch below without a
            // message, leaving list null.
            try
            {                
                // The result is cast with "as", so an unexpected type leaves list null rather than
                // throwing; a null list is reported.
                object result = XProc.ExecuteQuerySelect<BCA200V>(eSP.SP_BCA200V2, new BCA200V(), qryType.SELECT);
                list = result as List<BCA200V>;
                if (list == null)
                    XMessageBox.Show("데이터를 불러오지 못했습니다.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }

            catch
            {

            }
        }

        public wWorkOrderManageStop()
        {
            InitializeComponent();
        }

        private void btnAddStopItem_Click(object sender, RoutedEventArgs e)
        {
            wWorkOrderManageStopItems item = new wWorkOrderManageStopItems(list);            
            // The number counts panel children, including rows hidden by delete. With three rows
            // and one deleted, the next row is still labelled "4".
            item.no.Content = (_sp.Children.Count + 1).ToString();
            // Tag 0 marks a row not yet stored, and save sends it with idx 0; rows from search
            // carry their stored idx instead.
            item.Tag = 0;
            // A Height of 80 means the row is kept; the row's delete button sets it to 0, which
            // save reads as removed.
            item.Height = 80;

            _sp.Children.Add(item);
            stopItems.Add(item);
        }

        private void btnSave_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Net change for the summary: plus one for each inserted row, minus one for each
                // stored row deleted, so it can go negative.
                int inCount = 0;
                for (int i = 0; i < stopItems.Count; i++)
                {
                    // Validation runs over all kept rows before anything is written, so one bad row
                    // blocks the whole save; rows hidden by delete are not checked.
                    if (stopItems[i].Height == 0) continue;
                    // Example: 10:00 to 10:02 gives 120 seconds and is refused, while 10:00 to
                    // 10:03 gives 180 seconds and passes, because the test is strictly below 180.
                    TimeSpan diff = stopItems[i].deto_tm.DateTime - stopItems[i].defr_tm.DateTime;
                    if (diff.TotalSeconds < 0)
                    {
                        XMessageBox.Show("종료시간은 시작시간 이후로 등록해야 합니다. 다시 확인해 주세요.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                        return;
                    }
                    else if (diff.TotalSeconds < 180)
                    {
                        XMessageBox.Show("시작시간과 종료시간의 차이가 3분이하인 항목은 등록할 수 없습니다. 다시 확인해 주세요.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                        return;
                    }
                }
                // Writes happen one row at a time. A failure returns at once, so rows already
                // written stay written and the rows after it are not sent.
                for (int i = 0; i < stopItems.Count; i++)
                {
                    if (stopItems[i].Height != 0) // 지우지 않은 항목
                    {
                        PPW100 pw = new PPW100();

                        // Tag is the row's stored idx, or 0 for a row added in this window.
                        if (stopItems[i].Tag != null)
                        {
                            pw.idx = Convert.ToInt32(stopItems[i].Tag.ToString());
                        }

                        pw.wo_no = lbwo_no.Content.ToString();
                        pw.ip = EnvCode.plc_ip;
                        pw.stop_fr = stopItems[i].defr_tm.DateTime;
                        pw.stop_to = stopItems[i].deto_tm.DateTime;
                        // Keeps five characters starting at index 5 of base_cd; a code shorter
                        // than 10 characters throws and ends the save with a message.
                        pw.stop_cd = (stopItems[i].cbStop.SelectedItem as BCA200V).base_cd.Substring(5, 5);
                        pw.rmks = stopItems[i].rmks.Text.ToString();
                        pw.ispop = "1";
                        // The same SAVE call is used for new rows (idx 0) and for rows loaded by
                        // search (their idx).
                        int result = XProc.ExecuteQueryUpdate<PPW100>(eSP.SP_STOP, pw, qryType.SAVE);
                        if (result == 0)
                        {
                            XMessageBox.Show("비가동 정보 저장에 실패했습니다. 다시 시도해 주세요.", "ERROR", XMessageBoxButton.OK, XMessageBoxImage.Error);
                            return;
                        }
                        else
                        {
                            // Only rows with idx 0 count as added for the summary message. An
                            // inserted row has no idx to update by, so it leaves the list and a
                            // later save does not insert it again.
                            if (pw.idx == 0)
                            {
                                inCount++;
                                // The decrement makes the loop's i++ land on the row that slid
                                // into the removed slot. After removing index 2, the next row
                                // checked is the old index 3.
                                stopItems.RemoveAt(i--);
                            }
                        }
                    }
                    else // 지운 항목
                    {
                        PPW100 pw = new PPW100();                        
                        // A row that was added and then deleted before saving still reaches this
                        // point with Tag 0 and is sent as a DELETE with idx 0.
                        pw.idx = Convert.ToInt32(stopItems[i].Tag);
                        // Only idx comes from the row; both times are filled with the current
                        // time.
                        pw.stop_fr = DateTime.Now;
                        pw.stop_to = DateTime.Now;

                        int result = XProc.ExecuteQueryUpdate<PPW100>(eSP.SP_STOP, pw, qryType.DELETE);
                        if (result == 0)
                        {
                            XMessageBox.Show("비가동내역 삭제에 실패하였습니다.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                            return;
                        }
                        else
                        {
                            // Deleting a new row leaves the count unchanged. Two inserts plus one
                            // stored delete report 1.
                            if (pw.idx != 0) inCount--;
                        }
                    }
                }                
            
                // Deleted rows stay in stopItems after a successful save, but the window closes
                // here, so they are not sent again.
                XMessageBox.Show("정상적으로 등록되었습니다!\n" + "비가동 내역이 " + _worklist.stop_cnt + "개 에서 " + inCount + "개가 추가되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);                
                this.Close();                
            }
            
            catch (Exception ex)
            {
                XMessageBox.Show("btnSave_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }

        private void btnClose_Click(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clearing both the panel and the list drops unsaved new rows and pending
                // deletions, and a failed query leaves the panel empty.
                _sp.Children.Clear();
                stopItems.Clear();
                PPW100 pw = new PPW100();
                pw.wo_no = lbwo_no.Content.ToString();
                pw.stop_fr = DateTime.Now;
                pw.stop_to = DateTime.Now;

                object result = XProc.ExecuteQuerySelect<PPW100>(eSP.SP_STOP, pw, qryType.SELECT);
                if(result == null)
                {
                    XMessageBox.Show("데이터를 불러오지 못했습니다.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                    return;
                }

                List<PPW100> plist = result as List<PPW100>;
                if(plist.Count == 0)
                {
                    XMessageBox.Show("비가동 내역이 존재하지 않습니다.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Warning);
                    return;
                }
                for(int i = 0; i < plist.Count; i++) 
                {
                    wWorkOrderManageStopItems item = new wWorkOrderManageStopItems(list);
                    // Numbering restarts at 1 because the panel was just cleared.
                    item.no.Content = (i + 1).ToString();
                    // Carries the stored idx, so save sends this row with that idx instead of 0,
                    // and deleting it lowers the count.
                    item.Tag = plist[i].idx;
                    // The stop code is set through the stored name text, but save reads the code
                    // from SelectedItem.
                    item.cbStop.Text = plist[i].stop_nm;
                    item.defr_tm.DateTime = plist[i].stop_fr;
                    item.deto_tm.DateTime = plist[i].stop_to;
                    item.rmks.Text = plist[i].rmks;
                    item.Height = 80;

                    _sp.Children.Add(item);
                    stopItems.Add(item);
                }
            }
            catch(Exception ex)
            {
                XMessageBox.Show("btnSearch_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }           
        }
    }
}
