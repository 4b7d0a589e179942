/*
 * Gray reset button as a UserControl that re-raises a left mouse release over it as its own Click
 * event and shades its background for idle, hover and pressed states.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LORDELIX.CommonComponent
{
    /// <summary>
    /// XButton_Reset.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XButton_Reset : UserControl
    {
        /// <summary>
        /// Invoked with this control as sender and the mouse event args; nothing is raised without
        /// a subscriber.
        /// </summary>
        public event EventHandler Click;
        public XButton_Reset()
        {
            InitializeComponent();
            this.MouseLeftButtonUp += Button_MouseLeftButtonUp;
        }
        private void Button_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.Click != null)
            {
                this.Click(sender, e);
            }
        }
        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            // Each state is 20 darker per channel than the last: idle (100, 110, 120), hover (80,
            // 90, 100), pressed (60, 70, 80).
            thisButton.Background = new SolidColorBrush(Color.FromRgb(80, 90, 100));
        }
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(60, 70, 80));
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(80, 90, 100));
        }
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(100, 110, 120));
        }
    }
}
