/*
 * Lets a user sign in and opens one of three work windows chosen by cbType. The constructor
 * prefills saved credentials and sets the shared database connection string from EnvCode. The
 * Loaded handler fills the line selector and rebuilds the text of previously saved lines.
 * btnLogin_Click checks the ID and password through XProc with SP_SCU100. It then saves the ID,
 * the auto-login choice and, for type 0, the selected lines into EnvCode before showing the next
 * window. Two password boxes are kept in sync and swapped in visibility by btnShowPassword.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LORDELIX.LIB;
using LORDELIX.Controller;
using LORDELIX.Contents.WorkOrder;
using LORDELIX.Entities;
using LORDELIX.CommonComponent;
using LORDELIX.Contents;
using DevExpress.Xpf.Core;

namespace LORDELIX.Login
{
    /// <summary>
    /// wLogin.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ucLoginPage_Main : DXWindow
    {
        public ucLoginPage_Main()
        {
            InitializeComponent();

            // Saved credentials are prefilled only when auto-login was left on by an earlier
            // successful login.
            if (EnvCode.isAutoLogin == "1")
            {
                txtID.Text = EnvCode.id;
                txtPassword.Text = EnvCode.pwd;
            }
            // The shared connection string is set here from the DATABASE settings, before the
            // Loaded handler issues its first query.
            DBMsSQL.setConnectString(EnvCode.pop_ip, EnvCode.pop_port, EnvCode.pop_id, EnvCode.pop_pwd, EnvCode.pop_name);
            this.Loaded += mLoaded;
        }

        private void mLoaded(object sender, RoutedEventArgs e)
        {
            // Lines returned by SP_PPZ100 fill the line selector, and the first entry is selected
            // by default.
            cbLine.ItemsSource = XProc.ExecuteQuerySelect<Entities.PPZ100>(eSP.SP_PPZ100, new Entities.PPZ100(), qryType.SELECT);
            cbLine.SelectedIndex = 0;

            try
            {
                // Rebuilds the saved line names as ';'-separated text by stepping num from 0 to
                // its saved value. With number 2 and wc_nm "A,B,C,", the text becomes "A;B;C;" and
                // num ends back at 2. Any exception skips the Text assignment.
                int num = EnvCode.num;
                string text = string.Empty;
                for (int i = 0; i <= num; i++)
                {
                    EnvCode.num = i;
                    text = text + EnvCode.wc_nm + ";";
                }
                cbLine.Text = text;
            }
            catch
            { }
        }

        private ImageSource imgSource
        {
            get
            {
                // The icon is chosen from the flag as it stands before btnShowPassword_Click flips
                // it.
                if (isShowPassword)
                    return new BitmapImage(new Uri("pack://application:,,,/Login/Icons/pwd_visible.png"));
                else
                    return new BitmapImage(new Uri("pack://application:,,,/Login/Icons/pwd_unvisible.png"));
            }
        }
        private bool isShowPassword = false;

        private void btnShowPassword_Click(object sender, MouseButtonEventArgs e)
        {
            // Only one of the two password boxes is visible at a time. The first click (flag
            // false) hides txtPassword, shows txtPassword2 and sets the pwd_unvisible icon, and
            // then the flag becomes true.
            if (isShowPassword)
            {
                txtPassword.Visibility = Visibility.Visible;
                txtPassword2.Visibility = Visibility.Hidden;
            }
            else
            {
                txtPassword.Visibility = Visibility.Hidden;
                txtPassword2.Visibility = Visibility.Visible;
            }

            btnShowPassword.Source = imgSource;
            isShowPassword = !isShowPassword;
        }

        private void txtUserPassword_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // The two boxes copy each other's text so the hidden one matches the visible one;
            // login always reads txtPassword, whichever box is shown.
            txtPassword2.Text = txtPassword.Text;
        }

        private void txtUserPassword2_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            txtPassword.Text = txtPassword2.Text;
        }

        private void btnLogin_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // cbType selects the target: 0 opens wWorkOrder for the selected lines, 1 opens
                // wWorkOrderPress and 2 opens the monitoring layout. All three first check the ID
                // and password through SP_SCU100.
                if (cbType.SelectedIndex == 0)
                {
                    if (cbLine.SelectedItem == null)
                    {
                        XMessageBox.Show("라인을 선택해야 합니다.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                        return;
                    }

                    SCU100 pModel = new SCU100();
                    pModel.id = txtID.Text;
                    pModel.pwd = txtPassword.Text;
                    object obj = XProc.ExecuteQuerySelect<SCU100>(eSP.SP_SCU100, pModel, qryType.SELECT);
                    // A null result is reported as a network or database connection problem; an
                    // empty list means no user matched the ID and password.
                    if (obj == null)
                    {
                        XMessageBox.Show("네트워크 혹은 데이터베이스 연결 상태를 확인해 주세요.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                        return;
                    }

                    List<SCU100> lstUser = obj as List<SCU100>;
                    if (lstUser.Count == 0)
                    {
                        XMessageBox.Show("아이디 혹은 암호가 일치하지 않습니다.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                        return;
                    }

                    if (lstUser.Count > 0)
                    {
                        string fac_cd = string.Empty;
                        string plc_ip = string.Empty;
                        string wc_cd = string.Empty;
                        string wc_nm = string.Empty;

                        // Each selected line appends its fac_cd, plc_ip, wc_cd and wc_nm to
                        // comma-terminated lists, and num ends at the last index. Lines L1 and L2
                        // give wc_nm "L1,L2," with num 1, so later reads return the last selected
                        // line.
                        for (int i = 0; i < cbLine.SelectedItems.Count; i++)
                        {
                            PPZ100 line = cbLine.SelectedItems[i] as PPZ100;
                            fac_cd += line.fac_cd + ",";
                            plc_ip += line.plc_ip + ",";
                            wc_cd += line.wc_cd + ",";
                            wc_nm += line.wc_nm + ",";
                            EnvCode.num = i;
                        }
                        EnvCode.fac_cd = fac_cd;
                        EnvCode.plc_ip = plc_ip;
                        EnvCode.wc_cd = wc_cd;
                        EnvCode.wc_nm = wc_nm;

                        // The ID is saved either way. The password is saved, with the flag set to
                        // "1", only when auto-login is checked; otherwise it is cleared.
                        if (cbAutoLogin.IsChecked == true)
                        {
                            EnvCode.id = txtID.Text;
                            EnvCode.pwd = txtPassword.Text;
                            EnvCode.isAutoLogin = "1";
                        }
                        else
                        {
                            EnvCode.id = txtID.Text;
                            EnvCode.pwd = string.Empty;
                            EnvCode.isAutoLogin = "0";
                        }

                        wWorkOrder oWorkOrder = new wWorkOrder();
                        // The first matching user's nm is shown in the new window's user label.
                        oWorkOrder.lbUser.Content = "사용자 : " + lstUser[0].nm;
                        oWorkOrder.Show();
                    }
                }
                else if (cbType.SelectedIndex == 1)
                {
                    SCU100 pModel = new SCU100();
                    pModel.id = txtID.Text;
                    pModel.pwd = txtPassword.Text;
                    object obj = XProc.ExecuteQuerySelect<SCU100>(eSP.SP_SCU100, pModel, qryType.SELECT);
                    if (obj == null)
                    {
                        XMessageBox.Show("네트워크 혹은 데이터베이스 연결 상태를 확인해 주세요.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                        return;
                    }

                    List<SCU100> lstUser = obj as List<SCU100>;
                    if (lstUser.Count == 0)
                    {
                        XMessageBox.Show("아이디 혹은 암호가 일치하지 않습니다.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                        return;
                    }

                    // This branch leaves the FACTORY settings untouched, and cbLine is disabled
                    // for this type.
                    if (lstUser.Count > 0)
                    {
                        if (cbAutoLogin.IsChecked == true)
                        {
                            EnvCode.id = txtID.Text;
                            EnvCode.pwd = txtPassword.Text;
                            EnvCode.isAutoLogin = "1";
                        }
                        else
                        {
                            EnvCode.id = txtID.Text;
                            EnvCode.pwd = string.Empty;
                            EnvCode.isAutoLogin = "0";
                        }

                        wWorkOrderPress oWorkOrder = new wWorkOrderPress();
                        oWorkOrder.lbUser.Content = "사용자 : " + lstUser[0].nm;
                        oWorkOrder.Show();
                    }
                }
                else if (cbType.SelectedIndex == 2)
                {
                    SCU100 pModel = new SCU100();
                    pModel.id = txtID.Text;
                    pModel.pwd = txtPassword.Text;
                    object obj = XProc.ExecuteQuerySelect<SCU100>(eSP.SP_SCU100, pModel, qryType.SELECT);
                    if (obj == null)
                    {
                        XMessageBox.Show("네트워크 혹은 데이터베이스 연결 상태를 확인해 주세요.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                        return;
                    }

                    List<SCU100> lstUser = obj as List<SCU100>;
                    if (lstUser.Count == 0)
                    {
                        XMessageBox.Show("아이디 혹은 암호가 일치하지 않습니다.", "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
                        return;
                    }

                    if (lstUser.Count > 0)
                    {
                        if (cbAutoLogin.IsChecked == true)
                        {
                            EnvCode.id = txtID.Text;
                            EnvCode.pwd = txtPassword.Text;
                            EnvCode.isAutoLogin = "1";
                        }
                        else
                        {
                            EnvCode.id = txtID.Text;
                            EnvCode.pwd = string.Empty;
                            EnvCode.isAutoLogin = "0";
                        }

                        // The monitoring window gets no user label, unlike the two work order
                        // windows.
                        Contents.Monitoring.wMonitoringLayout oWorkOrder = new Contents.Monitoring.wMonitoringLayout();
                        oWorkOrder.Show();
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception in the branches, such as a null cast result, is shown in a message
                // box instead of propagating.
                XMessageBox.Show("btnLogin_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks the login window until the settings dialog closes.
            new ucSettingDatabase().ShowDialog();
        }

        private void cbType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Line selection applies only to type 0, so it is disabled for 1 and 2 and enabled for
            // every other index.
            if (cbType.SelectedIndex == 1 || cbType.SelectedIndex == 2)
            {
                cbLine.IsEnabled = false;
            }
            else
            {
                cbLine.IsEnabled = true;
            }
        }
    }
}
