/*
 * A database settings window that fills its POP server fields from EnvCode when it loads and, on
 * save, writes them back to EnvCode and passes them to DBMsSQL.setConnectString before closing.
 * Each server's IP is edited as four separate boxes joined and split by the _PIP and _IP
 * properties. Each password has a masked box and a plain box kept equal by change handlers, and a
 * checkbox per server picks which of the two is visible.
 */
using DevExpress.Xpf.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using LORDELIX.Controller;
using LORDELIX.LIB;
using LORDELIX.CommonComponent;

namespace LORDELIX.Contents
{
    /// <summary>
    /// SubMenu_Setting_Database.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ucSettingDatabase : ThemedWindow
    {
        /// <summary>
        /// POP SERVER IP
        /// </summary>
        private string _PIP
        {
            get { return this.txtPOPIP1.Text + @"." + this.txtPOPIP2.Text + @"." + this.txtPOPIP3.Text + @"." + this.txtPOPIP4.Text; }
            set 
            {
                // An empty value leaves the boxes as they were. The value is split once per box,
                // and only the first four parts are used.
                if(value != string.Empty)
                {
                    this.txtPOPIP1.Text = value.Split(new char[] { '.' })[0];
                    this.txtPOPIP2.Text = value.Split(new char[] { '.' })[1];
                    this.txtPOPIP3.Text = value.Split(new char[] { '.' })[2];
                    // A value with fewer than three dots throws IndexOutOfRangeException at the
                    // first missing part, after the earlier boxes have already been set.
                    this.txtPOPIP4.Text = value.Split(new char[] { '.' })[3];
                }     
            }
        }

        /// <summary>
        /// POP SERVER PORT
        /// </summary>
        private string _PPORT
        {
            get { return this.txtPOPPort.Text; }
            set
            {
                this.txtPOPPort.Text = value;
            }
        }

        /// <summary>
        /// POP SERVER ID
        /// </summary>
        private string _PID
        {
            get { return this.txtPOPID.Text; }
            set
            {
                this.txtPOPID.Text = value;
            }
        }

        /// <summary>
        /// POP SERVER PASSWORD
        /// </summary>
        private string _PPWD
        {
            // The getter reads the masked box's Password, while the setter assigns its Text.
            get { return this.txtPOPPWD.Password; }
            set
            {
                this.txtPOPPWD.Text = value;
            }
        }

        /// <summary>
        /// POP SERVER DATABASE NAME
        /// </summary>
        private string _PName
        {
            get { return this.txtPOPName.Text; }
            set
            {
                this.txtPOPName.Text = value;
            }
        }

        /// <summary>
        /// MES SERVER IP
        /// </summary>
        private string _IP
        {
            get { return this.txtMESIP1.Text + @"." + this.txtMESIP2.Text + @"." + this.txtMESIP3.Text + @"." + this.txtMESIP4.Text; }
            set 
            {
                // Unlike the POP setter, an empty value here clears all four MES boxes.
                if(value != string.Empty)
                {
                    this.txtMESIP1.Text = value.Split(new char[] { '.' })[0];
                    this.txtMESIP2.Text = value.Split(new char[] { '.' })[1];
                    this.txtMESIP3.Text = value.Split(new char[] { '.' })[2];
                    this.txtMESIP4.Text = value.Split(new char[] { '.' })[3];
                }
                else
                {
                    this.txtMESIP1.Text = string.Empty;
                    this.txtMESIP2.Text = string.Empty;
                    this.txtMESIP3.Text = string.Empty;
                    this.txtMESIP4.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// MES SERVER PORT
        /// </summary>
        private string _PORT
        {
            get { return this.txtMESPort.Text; }
            set
            {
                this.txtMESPort.Text = value;
            }
        }
        
        /// <summary>
        /// MES SERVER ID
        /// </summary>
        private string _ID
        {
            get { return this.txtMESID.Text; }
            set
            {
                this.txtMESID.Text = value;
            }
        }

        /// <summary>
        /// MES SERVER PASSWORD
        /// </summary>
        private string _PWD
        {
            get { return this.txtMESPWD.Password; }
            set
            {
                this.txtMESPWD.Text = value;
            }
        }

        /// <summary>
        /// MES SERVER DATABASE NAME
        /// </summary>
        private string _Name
        {
            get { return this.txtMESName.Text; }
            set
            {
                this.txtMESName.Text = value;
            }
        }

        #region Constructors
        /// <summary>
        /// ucSettingDatabase 생성자
        /// 데이터베이스 초기화 설정
        /// </summary>
        public ucSettingDatabase()
        {
            // The controls must be created before any handler below can be attached to them.
            this.InitializeComponent();

            // The fields are filled on Loaded rather than here, so they take EnvCode's values at
            // the moment the window is shown.
            this.Loaded += SubMenu_Setting_Database_Loaded;

            // MES PASSWORD CheckBox UI 상호 보완 코드
            this.txtMESPWD.EditValueChanged += (s, e) =>
            {
                // Each password box copies its value into its partner, so whichever box is
                // visible, the other one holds the same text.
                this.txtMESPWD2.Text = this.txtMESPWD.Text;
            };
            this.txtMESPWD2.EditValueChanged += (s, e) =>
            {
                this.txtMESPWD.Text = this.txtMESPWD2.Text;
            };

            // POP PASSWORD CheckBox UI 상호 보완 코드
            this.txtPOPPWD.EditValueChanged += (s, e) =>
            {
                this.txtPOPPWD2.Text = this.txtPOPPWD.Text;
            };

            this.txtPOPPWD2.EditValueChanged += (s, e) =>
            {
                // The POP plain box writes back through Password, which is the property the _PPWD
                // getter reads.
                this.txtPOPPWD.Password = this.txtPOPPWD2.Text;
            };
        }
        #endregion Constructors

        #region Functions

        #region InitializeForm : 초기 폼 로드
        /// <summary>
        /// 초기 폼 로드시 실행함
        /// <para>- Database 연결 환경 설정 리스트 초기화</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubMenu_Setting_Database_Loaded(object sender, RoutedEventArgs e)
        {
            #region Database Connect String
            // The IP is assigned first. If its setter throws, the port, ID, password and name
            // assignments after it do not run.
            this._PIP = LORDELIX.LIB.EnvCode.pop_ip;
            this._PPORT = LORDELIX.LIB.EnvCode.pop_port;
            this._PID = LORDELIX.LIB.EnvCode.pop_id;
            this._PPWD = LORDELIX.LIB.EnvCode.pop_pwd;
            this._PName = LORDELIX.LIB.EnvCode.pop_name;
            #endregion
        }
        #endregion

        #region btnSave_Click : Database 연결
        /// <summary>
        /// "설정 저장" 버튼을 누를 시 실행함
        /// <para>- 입력된 Database 정보 Update 수행</para>
        /// </summary>
        /// <para>"설정 저장" 버튼</para>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // EnvCode is updated before setConnectString is called. If that call throws,
                // EnvCode already holds the new values even though the error is shown.
                LIB.EnvCode.pop_ip = _PIP;
                LIB.EnvCode.pop_port = _PPORT;
                LIB.EnvCode.pop_id = _PID;
                LIB.EnvCode.pop_pwd = _PPWD;
                LIB.EnvCode.pop_name = _PName;
                // Any exception here is shown by the catch below, and the window stays open.
                DBMsSQL.setConnectString(_PIP, _PPORT, _PID, _PPWD, _PName);
                // The confirmation and the Close call run only when every step above succeeded.
                XMessageBox.Show("데이터베이스 정보가 저장되었습니다!", "알림", XMessageBoxButton.OK, XMessageBoxImage.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                // The exception message is shown and the window stays open, so the entries can be
                // corrected and saved again.
                XMessageBox.Show("btnSave_Click Error: " + ex.Message, "오류", XMessageBoxButton.OK, XMessageBoxImage.Error);
            }

        }
        #endregion

        /// <summary>
        /// Swaps the MES masked and plain password boxes by hiding one parent Border and showing
        /// the other. Hidden keeps the layout space, so the two boxes can share one spot.
        /// </summary>
        private void cbShowPassword_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Comparing with true treats an unchecked or null state as "hide the plain text".
            if (this.cbMESShowPassword.IsChecked == true)
            {
                (this.txtMESPWD.Parent as Border).Visibility = Visibility.Hidden;
                (this.txtMESPWD2.Parent as Border).Visibility = Visibility.Visible;
            }
            else
            {
                (this.txtMESPWD.Parent as Border).Visibility = Visibility.Visible;
                (this.txtMESPWD2.Parent as Border).Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Same swap for the POP password pair, driven by its own checkbox.
        /// </summary>
        private void cbShowPOPPassword_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (this.cbPOPShowPassword.IsChecked == true)
            {
                (this.txtPOPPWD.Parent as Border).Visibility = Visibility.Hidden;
                (this.txtPOPPWD2.Parent as Border).Visibility = Visibility.Visible;
            }
            else
            {
                (this.txtPOPPWD.Parent as Border).Visibility = Visibility.Visible;
                (this.txtPOPPWD2.Parent as Border).Visibility = Visibility.Hidden;
            }
        }
        #endregion Function
    }
}
