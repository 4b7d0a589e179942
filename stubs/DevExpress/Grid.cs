// Stand-in for the DevExpress WPF controls (see DevExpress.csproj): a grid on WPF's DataGrid and
// the view that moves its selected row.
using System;
using System.Collections;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class GridSelectionChangedEventArgs : EventArgs { }

    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    /// <summary>
    /// None: no columns of its own; AddNew: a column for each public property of the rows.
    /// </summary>
    public enum AutoGenerateColumnsMode { None, AddNew }

    /// <summary>
    /// None: one row at a time; Row: several rows.
    /// </summary>
    public enum MultiSelectMode { None, Row }

    public class GridControl : ContentControl
    {
        internal readonly DataGrid Grid = new DataGrid { AutoGenerateColumns = false, SelectionMode = DataGridSelectionMode.Single };
        TableView view;

        /// <summary>
        /// Raised when the selected row changes.
        /// </summary>
        public event GridSelectionChangedEventHandler SelectionChanged;

        public GridControl()
        {
            Content = Grid;
            Grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs());
        }

        public IEnumerable ItemsSource
        {
            get { return Grid.ItemsSource; }
            set
            {
                Grid.ItemsSource = value;
                // Like the grid it stands for, it keeps a row focused once it has rows: the first.
                if (Grid.Items.Count > 0)
                    Grid.SelectedIndex = 0;
            }
        }

        public object SelectedItem
        {
            get { return Grid.SelectedItem; }
        }

        public void UnselectAll()
        {
            Grid.UnselectAll();
        }

        public AutoGenerateColumnsMode AutoGenerateColumns
        {
            get { return Grid.AutoGenerateColumns ? AutoGenerateColumnsMode.AddNew : AutoGenerateColumnsMode.None; }
            set { Grid.AutoGenerateColumns = value == AutoGenerateColumnsMode.AddNew; }
        }

        public MultiSelectMode SelectionMode
        {
            get { return Grid.SelectionMode == DataGridSelectionMode.Extended ? MultiSelectMode.Row : MultiSelectMode.None; }
            set { Grid.SelectionMode = value == MultiSelectMode.Row ? DataGridSelectionMode.Extended : DataGridSelectionMode.Single; }
        }

        public TableView View
        {
            get { return view; }
            set
            {
                view = value;
                view.Owner = this;
                Grid.IsReadOnly = !view.AllowEditing;
            }
        }
    }

    /// <summary>
    /// The grid's view: moves the selected row of its grid, a page being the rows it shows at once.
    /// </summary>
    public class TableView
    {
        internal GridControl Owner;

        public bool AllowEditing { get; set; } = true;

        /// <summary>
        /// The stand-in's grid has no group panel, so it never shows one.
        /// </summary>
        public bool ShowGroupPanel { get; set; }

        public void MoveFirstRow() { MoveTo(0); }

        public void MoveLastRow() { MoveTo(int.MaxValue); }

        public void MovePrevRow() { MoveTo(Owner.Grid.SelectedIndex - 1); }

        public void MoveNextRow() { MoveTo(Owner.Grid.SelectedIndex + 1); }

        public void MovePrevPage() { MoveTo(Owner.Grid.SelectedIndex - PageRows()); }

        public void MoveNextPage() { MoveTo(Owner.Grid.SelectedIndex + PageRows()); }

        /// <summary>
        /// The DataGrid scrolls by rows, so its scroll viewer's viewport height is a count of rows.
        /// </summary>
        int PageRows()
        {
            ScrollViewer viewer = Owner.Grid.Template?.FindName("DG_ScrollViewer", Owner.Grid) as ScrollViewer;
            return Math.Max(1, (int)(viewer?.ViewportHeight ?? 1));
        }

        void MoveTo(int index)
        {
            DataGrid grid = Owner.Grid;
            if (grid.Items.Count == 0)
                return;
            grid.SelectedIndex = Math.Max(0, Math.Min(index, grid.Items.Count - 1));
            grid.ScrollIntoView(grid.SelectedItem);
        }
    }
}
