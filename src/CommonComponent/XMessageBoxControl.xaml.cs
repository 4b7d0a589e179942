/*
 * Shows a themed message window whose accent colour follows the chosen image kind, and stores the
 * pressed button in the window's Tag as "YES", "NO" or "OK" before closing. The constructor fills
 * the text and title, colours the title band and buttons with one of three brushes, then reveals
 * the OK panel when the OK button set is requested.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace LORDELIX.CommonComponent
{
    /// <summary>
    /// XMessageBoxControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XMessageBoxControl : ThemedWindow
    {
        /// <summary>
        /// One accent brush per image kind; the constructor applies the matching one to the same
        /// five elements in each case.
        /// </summary>
        public SolidColorBrush scbInformation = new SolidColorBrush(Color.FromRgb(67, 133, 245));
        public SolidColorBrush scbWarning = new SolidColorBrush(Color.FromRgb(255, 187, 52));
        public SolidColorBrush scbError = new SolidColorBrush(Color.FromRgb(255, 54, 72));

        public XMessageBoxControl(string msg, string title, XMessageBoxButton msgboxbutton, XMessageBoxImage msgboxtype)
        {
            InitializeComponent();

            txtMsg.Text = msg;
            lbTitle.Content = title;

            // Image kinds other than the three handled leave the XAML default colours in place.
            switch (msgboxtype)
            {
                case XMessageBoxImage.Information:
                    bdTitle.Background = scbInformation;
                    btnYes.Background = scbInformation;
                    btnNo.BorderBrush = scbInformation;
                    btnOK.Background = scbInformation;
                    lbNo.Foreground = scbInformation;
                    break;
                case XMessageBoxImage.Warning:
                    bdTitle.Background = scbWarning;
                    btnYes.Background = scbWarning;
                    btnNo.BorderBrush = scbWarning;
                    btnOK.Background = scbWarning;
                    lbNo.Foreground = scbWarning;
                    break;
                case XMessageBoxImage.Error:
                    bdTitle.Background = scbError;
                    btnYes.Background = scbError;
                    btnNo.BorderBrush = scbError;
                    btnOK.Background = scbError;
                    lbNo.Foreground = scbError;
                    break;
            }

            // Only the OK set changes visibility here; for any other button set the panels keep
            // the visibility the XAML gives them.
            switch (msgboxbutton)
            {
                case XMessageBoxButton.OK:
                    bdOK.Visibility = Visibility.Visible;
                    break;
            }
        }

        private void btnYes_Click(object sender, MouseButtonEventArgs e)
        {
            // The result leaves the window only through Tag as a string, so a reader must compare
            // against these exact literals.
            this.Tag = "YES";
            this.Close();
        }

        private void btnNo_Click(object sender, MouseButtonEventArgs e)
        {
            this.Tag = "NO";
            this.Close();
        }

        private void btnOK_Click(object sender, MouseButtonEventArgs e)
        {
            this.Tag = "OK";
            this.Close();
        }
    }
}
