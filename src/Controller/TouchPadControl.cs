/*
 * Opens an XTouchPad in a modal window and returns the value the pad leaves in its Tag, converted
 * to a double. If showing the window or converting that value throws, the exception is swallowed
 * and 0 is returned.
 */
using LORDELIX.CommonComponent;
using System;
using System.Windows;


namespace LORDELIX.Controller
{
    public static class TouchPadControl
    {
        /// <summary>
        /// ShowDialog blocks until the window closes, so Tag is read only after the user has
        /// finished with the pad.
        /// </summary>
        public static double GetValue()
        {
            try
            {
                double screenWidth = SystemParameters.PrimaryScreenWidth;
                double screenHeight = SystemParameters.PrimaryScreenHeight;

                XTouchPad ctr = new XTouchPad();
                // On a 1920x1080 screen the window's top-left corner goes to (960, 360), and the
                // window is 600 wide and 750 high.
                this_show(ctr,"값 입력 터치패드", screenWidth/2, screenHeight/3,600,750);

                return Convert.ToDouble(ctr.Tag);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses manual startup placement so that the given Left and Top are used instead of a
        /// default position.
        /// </summary>
        private static void this_show(XTouchPad form,String title,double left,double top,int width,int height)
        {
            Window win = new DevExpress.Xpf.Core.DXWindow() { Title = title, WindowStyle = WindowStyle.SingleBorderWindow,
                                                              WindowStartupLocation = WindowStartupLocation.Manual,
                                                              Left = left, Top = top, 
                                                              Width = width, Height = height, Content = form };
            win.ShowDialog();
        }

    }
}
