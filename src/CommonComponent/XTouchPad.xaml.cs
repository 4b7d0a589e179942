/*
 * On-screen keypad that builds a number as text in a label and hands it back through the control's
 * Tag, closing its window. One click handler serves every key and acts on the key's caption:
 * digits are appended, and named keys erase, clear, flip the sign, add a point, confirm or cancel.
 * Confirm never stores an empty Tag, so an empty Tag marks a cancel.
 */
using DevExpress.Xpf.Core;
using System;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;

namespace LORDELIX.CommonComponent
{
    /// <summary>
    /// XTouchPad.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class XTouchPad : UserControl
    {
        public XTouchPad()
        {
            InitializeComponent();
        }
        private void button_Click(object s, RoutedEventArgs e)
        {
            try
            {
                // A sender that is not a SimpleButton, or a null caption or label content, throws
                // here or below; the empty catch swallows it and the key does nothing.
                string btn = (s as SimpleButton).Content.ToString();
                switch (btn)
                {
                    case "지우기":
                        // Backspace drops the last character, e.g. "12." becomes "12"; an empty
                        // display stays empty.
                        if (lbValue.Content.ToString().Length > 0)
                            lbValue.Content = lbValue.Content.ToString().Substring(0, lbValue.Content.ToString().Length - 1);
                        break;
                    case "초기화":
                        lbValue.Content = "";
                        break;
                    case "-":
                        // On an empty display "-" starts a negative entry; otherwise it flips the
                        // sign of the current value, e.g. "12.5" becomes "-12.5". A partial entry
                        // with no value yet, such as "-" or ".", has its sign flipped as text.
                        if (lbValue.Content.ToString() == "")
                        {
                            lbValue.Content = "-";
                        }
                        else if (double.TryParse(lbValue.Content.ToString(), out double rt))
                        {
                            // Parsing rewrites the text, so "5." becomes "-5" and "007" becomes
                            // "-7".
                            lbValue.Content = (rt * (-1)).ToString();
                        }
                        else
                        {
                            lbValue.Content = lbValue.Content.ToString().StartsWith("-") ? lbValue.Content.ToString().Substring(1) : "-" + lbValue.Content;
                        }
                        break;
                    case "입력":
                        if (lbValue.Content != null)
                        {
                            // Confirming an empty display returns "0".
                            if (lbValue.Content.ToString() == "")
                                this.Tag = "0";
                            else
                                this.Tag = lbValue.Content.ToString();
                            // Window.GetWindow returns null outside a window; the resulting
                            // exception is swallowed and nothing closes, though Tag is already
                            // set.
                            Window.GetWindow(this).Close();
                        }
                        break;
                    case "닫기":
                        this.Tag = "";
                        Window.GetWindow(this).Close();
                        break;
                    case ".":
                        // Only one decimal point is accepted: "1.5" ignores a further ".".
                        if (!lbValue.Content.ToString().Contains('.')) //.존재
                            lbValue.Content = lbValue.Content + ".";
                        break;
                    default:
                        // Other captions, including digits, are appended unchecked, e.g. "-" then
                        // "3" gives "-3".
                        lbValue.Content = lbValue.Content + btn;
                        break;

                }
            }
            catch
            {

            }
        }
    }
}
