/*
 * Provides an on-screen keyboard window that builds a string in a label from button presses and
 * returns it through Tag when ENT is pressed. GetValue opens it as a dialog and returns Tag, which
 * starts as an empty string, so closing the window any other way yields "".
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace LORDELIX.CommonComponent
{
    /// <summary>
    /// XTouchKeyboard.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XTouchKeyboard : ThemedWindow
    {
        public XTouchKeyboard()
        {
            InitializeComponent();

            this.Tag = "";
        }

        private void btnKey_Click(object sender, RoutedEventArgs e)
        {
            // Keys are identified by the button's caption, so CLR, ENT, SPACE and ← act as
            // commands and any other caption is appended literally, e.g. "A" turns "AB" into
            // "ABA".
            string key = (sender as SimpleButton).Content.ToString();

            switch (key)
            {
                case "CLR":
                    lbValue.Content = "";
                    break;
                case "ENT":
                    this.Tag = lbValue.Content.ToString();
                    this.Close();
                    break;
                case "SPACE":
                    lbValue.Content = lbValue.Content + " ";
                    break;
                case "←":
                    // The guard makes backspace on an empty value do nothing instead of calling
                    // Substring with a length of -1.
                    if (lbValue.Content.ToString().Length > 0)
                    {
                        lbValue.Content = lbValue.Content.ToString().Substring(0, lbValue.Content.ToString().Length - 1);
                    }
                    break;
                default:
                    lbValue.Content = lbValue.Content + key;
                    break;
            }
        }

        public static string GetValue()
        {
            XTouchKeyboard keyboard = new XTouchKeyboard();

            keyboard.ShowDialog();

            return keyboard.Tag.ToString();
        }
    }
}
