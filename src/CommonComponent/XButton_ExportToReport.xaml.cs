/*
 * Amber export-to-report button as a UserControl; unlike its siblings it exposes no Click event,
 * and a left mouse release over it only shows a warning notice with a single OK button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LORDELIX.CommonComponent
{
    /// <summary>
    /// XButton_ExportToReport.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XButton_ExportToReport : UserControl
    {
        public XButton_ExportToReport()
        {
            InitializeComponent();
            MouseLeftButtonUp += Button_MouseLeftButtonUp;
        }
        /// <summary>
        /// Runs for any left release over the control, including one whose press began elsewhere.
        /// </summary>
        private void Button_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            LORDELIX.Controller.XMessageBox.Show("현재 기능 준비중입니다.", "알림", XMessageBoxButton.OK, XMessageBoxImage.Warning);
        }
        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            // Idle (249, 188, 40), hover and pressed shades step down by 20 per channel, ending at
            // (209, 148, 0).
            thisButton.Background = new SolidColorBrush(Color.FromRgb(229, 168, 20));
        }
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(209, 148, 0));
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(229, 168, 20));
        }
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(249, 188, 40));
        }
    }
}
