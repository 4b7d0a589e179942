/*
 * Shows an XMessageBoxControl modally and turns the text the control leaves in Tag into an
 * XMessageBoxResult.
 */
using LORDELIX.CommonComponent;

namespace LORDELIX.Controller
{
    public static class XMessageBox
    {
        public static XMessageBoxResult Show(string msg, string title, XMessageBoxButton boxButton, XMessageBoxImage boxImage)
        {
            XMessageBoxControl tmpMessageBox = new XMessageBoxControl(msg, title, boxButton, boxImage);
            tmpMessageBox.ShowDialog();

            // Only "YES", "NO" and "OK" are matched, and any other text falls through to OK. A
            // null Tag makes ToString throw.
            switch (tmpMessageBox.Tag.ToString())
            {
                case "YES":
                    return XMessageBoxResult.Yes;

                case "NO":
                    return XMessageBoxResult.No;

                case "OK":
                    return XMessageBoxResult.OK;
            }

            return XMessageBoxResult.OK;
        }
    }
}
