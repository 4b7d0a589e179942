/*
 * Green export-to-Excel button as a UserControl; each left mouse release over it is re-raised as
 * its Click event, and four mouse handlers switch the background among idle, hover and pressed
 * greens.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LORDELIX.CommonComponent
{
    /// <summary>
    /// XButton_ExportToExcel.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XButton_ExportToExcel : UserControl
    {
        /// <summary>
        /// Handlers get this control as sender and the MouseButtonEventArgs as EventArgs; the null
        /// check skips raising when nobody subscribed.
        /// </summary>
        public event EventHandler Click;
        public XButton_ExportToExcel()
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
            thisButton.Background = new SolidColorBrush(Color.FromRgb(10, 100, 50));
        }
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Pressed green clamps the red channel at 0, so it is only 10 below hover there and 20
            // below on the others.
            thisButton.Background = new SolidColorBrush(Color.FromRgb(0, 80, 30));
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(10, 100, 50));
        }
        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            thisButton.Background = new SolidColorBrush(Color.FromRgb(30, 120, 70));
        }
    }
}
