// Stand-in for the DevExpress WPF controls (see DevExpress.csproj): editors on WPF's own boxes,
// each raising EditValueChanged when its value changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class EditValueChangedEventArgs : EventArgs { }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class TextEdit : TextBox
    {
        public event EditValueChangedEventHandler EditValueChanged;

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs());
        }
    }

    /// <summary>
    /// A masked box; Text and Password are the same value.
    /// </summary>
    public class PasswordBoxEdit : ContentControl
    {
        readonly PasswordBox box = new PasswordBox();

        public event EditValueChangedEventHandler EditValueChanged;

        public PasswordBoxEdit()
        {
            Content = box;
            box.PasswordChanged += (s, e) => EditValueChanged?.Invoke(this, new EditValueChangedEventArgs());
        }

        public string Password
        {
            get { return box.Password; }
            // PasswordBox raises PasswordChanged even for the same value, which would loop
            // between the paired boxes of the login and the settings window.
            set { if (box.Password != value) box.Password = value; }
        }

        public string Text
        {
            get { return Password; }
            set { Password = value; }
        }
    }

    public class CheckEdit : CheckBox
    {
        public event EditValueChangedEventHandler EditValueChanged;

        public CheckEdit()
        {
            Checked += RaiseEditValueChanged;
            Unchecked += RaiseEditValueChanged;
            Indeterminate += RaiseEditValueChanged;
        }

        void RaiseEditValueChanged(object sender, RoutedEventArgs e)
        {
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs());
        }
    }

    /// <summary>
    /// A date held as text: an empty text means no date. With MaskUseAsDisplayFormat, Mask is the
    /// display format.
    /// </summary>
    public class DateEdit : TextEdit
    {
        public string Mask { get; set; }

        public bool MaskUseAsDisplayFormat { get; set; }

        /// <summary>
        /// The date the text holds; an empty or unreadable text gives DateTime.MinValue.
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                System.DateTime.TryParse(Text, out System.DateTime value);
                return value;
            }
            set { Text = value.ToString(MaskUseAsDisplayFormat && Mask != null ? Mask : "yyyy-MM-dd HH:mm:ss"); }
        }
    }

    public class ComboBoxEditItem : ComboBoxItem { }

    /// <summary>
    /// Set as a ComboBoxEdit's StyleSettings, it lets the box hold several picks.
    /// </summary>
    public class TokenComboBoxStyleSettings { }

    public class ComboBoxEdit : ComboBox
    {
        readonly List<object> picks = new List<object>();
        object styleSettings;

        public event EditValueChangedEventHandler EditValueChanged;

        public new object ItemsSource
        {
            get { return base.ItemsSource; }
            set { base.ItemsSource = value as IEnumerable; }
        }

        /// <summary>
        /// The property each item shows; without it, the item's ToString.
        /// </summary>
        public string DisplayMember
        {
            get { return DisplayMemberPath; }
            set { DisplayMemberPath = value; }
        }

        public bool IsTextEditable
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        public string SeparatorString { get; set; }

        /// <summary>
        /// A TokenComboBoxStyleSettings makes each pick add its item to SelectedItems, or take it
        /// out when picked again; the box then shows the picks joined by SeparatorString.
        /// </summary>
        public object StyleSettings
        {
            get { return styleSettings; }
            set
            {
                styleSettings = value;
                if (IsToken)
                {
                    IsEditable = true;
                    IsReadOnly = true;
                    IsTextSearchEnabled = false;
                }
            }
        }

        bool IsToken
        {
            get { return styleSettings is TokenComboBoxStyleSettings; }
        }

        /// <summary>
        /// The picks, in pick order.
        /// </summary>
        public List<object> SelectedItems
        {
            get { return picks; }
        }

        public new object SelectedItem
        {
            get { return IsToken ? picks.FirstOrDefault() : base.SelectedItem; }
        }

        /// <summary>
        /// The display text of the selection. Setting it selects the item showing that text, or
        /// with several picks the items whose texts it joins by SeparatorString.
        /// </summary>
        public new string Text
        {
            get { return IsToken ? string.Join(SeparatorString, picks.Select(DisplayText)) : DisplayText(base.SelectedItem); }
            set
            {
                string[] texts = IsToken ? value.Split(SeparatorString) : new[] { value };
                object[] found = texts.Select(t => Items.Cast<object>().FirstOrDefault(i => DisplayText(i) == t))
                                      .Where(i => i != null).ToArray();
                if (!IsToken)
                {
                    base.SelectedItem = found.FirstOrDefault();
                    return;
                }
                picks.Clear();
                picks.AddRange(found);
                ShowPicks();
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (IsToken && base.SelectedItem != null)
            {
                if (!picks.Remove(base.SelectedItem))
                    picks.Add(base.SelectedItem);
                ShowPicks();
            }
            // A selection made while the window is still being built (SelectedIndex in XAML) is
            // the starting value, not an edit: the login's handler reads controls built after it.
            if (IsLoaded)
                EditValueChanged?.Invoke(this, new EditValueChangedEventArgs());
        }

        /// <summary>
        /// Clears the single selection, so that every item can be picked again, and shows the picks.
        /// </summary>
        void ShowPicks()
        {
            base.SelectedIndex = -1;
            base.Text = Text;
        }

        string DisplayText(object item)
        {
            if (item == null || string.IsNullOrEmpty(DisplayMemberPath))
                return Convert.ToString(item);
            return Convert.ToString(item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item));
        }
    }
}
