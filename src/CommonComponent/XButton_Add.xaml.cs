/*
 * Blue add button as a UserControl: a left mouse release anywhere over it is re-raised as the
 * control's Click event, and mouse handlers swap the background brush between idle, hover and
 * pressed shades.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LORDELIX.CommonComponent
{
    /// <summary>
    /// XButton_Add.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XButton_Add : UserControl
    {
        /// <summary>
        /// Receives this control as sender and the original MouseButtonEventArgs; with no
        /// subscribers a release does nothing.
        /// </summary>
        public event EventHandler Click;
        public XButton_Add()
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
            // Hover shade sits 20 below idle (88, 206, 240) on each channel; pressing drops
            // another 20.
            thisButton.Background = new SolidColorBrush(Color.FromRgb(68, 186, 220));
        }
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(48, 146, 200));
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(68, 186, 220));
        }
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(88, 206, 240));
        }
    }
}
