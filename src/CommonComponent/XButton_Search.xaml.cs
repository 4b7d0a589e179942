/*
 * Dark-blue search button as a UserControl that passes every left mouse release over it on as its
 * Click event and changes its background as the mouse enters, presses, releases and leaves.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LORDELIX.CommonComponent
{
    /// <summary>
    /// XButton_Search.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XButton_Search : UserControl
    {
        /// <summary>
        /// Subscribers see this control as sender and the MouseButtonEventArgs; without any, the
        /// release is ignored.
        /// </summary>
        public event EventHandler Click;
        public XButton_Search()
        {
            InitializeComponent();
            MouseLeftButtonUp += Button_MouseLeftButtonUp;
        }
        private void Button_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (Click != null)
            {
                this.Click(sender, e);
            }
        }
        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            // Red stays 0 in every state; green and blue fall 20 per step from idle (0, 120, 200)
            // to pressed (0, 80, 160).
            thisButton.Background = new SolidColorBrush(Color.FromRgb(0, 100, 180));
        }
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(0, 80, 160));
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(0, 100, 180));
        }
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(0, 120, 200));
        }
    }
}
