// Stand-in for Telerik UI for WPF: RadGridView and its columns and cells, as a plain
// ItemsControl that lists its items; it draws no columns.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using GridViewColumn = Telerik.Windows.Controls.GridView.GridViewColumn;

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>How a grid updates while it scrolls.</summary>
    public enum ScrollUpdateMode
    {
        RealTime,
        Deferred
    }

    /// <summary>Stand-in for Telerik's GridViewCell: a plain ContentControl.</summary>
    public class GridViewCell : ContentControl
    {
    }

    /// <summary>Stand-in for Telerik's GridViewColumn: what a grid column is set up with.</summary>
    public class GridViewColumn : DependencyObject
    {
        public object Header { get; set; }
        public double Width { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public Style CellStyle { get; set; }
    }

    /// <summary>
    /// Stand-in for Telerik's GridViewDataControl: an ItemsControl with the grid's settings,
    /// columns and descriptors. With AutoGenerateColumns set, a loaded grid that has no columns
    /// gets one per member of its first item, each announced through AutoGeneratingColumn.
    /// </summary>
    public class GridViewDataControl : ItemsControl
    {
        public GridViewDataControl()
        {
            Loaded += (sender, e) => GenerateColumns();
        }

        public event EventHandler<GridViewAutoGeneratingColumnEventArgs> AutoGeneratingColumn;

        public ObservableCollection<GridViewColumn> Columns { get; } = new ObservableCollection<GridViewColumn>();
        public RadObservableCollection<object> SortDescriptors { get; } = new RadObservableCollection<object>();
        public RadObservableCollection<object> GroupDescriptors { get; } = new RadObservableCollection<object>();
        public RadObservableCollection<object> FilterDescriptors { get; } = new RadObservableCollection<object>();
        public bool AutoGenerateColumns { get; set; } = true;
        public bool IsReadOnly { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool CanUserDeleteRows { get; set; }
        public bool CanUserInsertRows { get; set; }
        public bool CanUserFreezeColumns { get; set; }
        public bool IsFilteringAllowed { get; set; }
        public bool AutoExpandGroups { get; set; }
        public bool IsScrolling { get; set; }
        public Visibility RowIndicatorVisibility { get; set; }
        public ScrollUpdateMode ScrollMode { get; set; }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            if (IsLoaded)
                GenerateColumns();
        }

        private void GenerateColumns()
        {
            object first = ItemsSource?.Cast<object>().FirstOrDefault();
            if (!AutoGenerateColumns || Columns.Count > 0 || first == null)
                return;
            var names = first is DynamicObject dynamicItem
                ? dynamicItem.GetDynamicMemberNames()
                : first.GetType().GetProperties().Select(p => p.Name);
            foreach (string name in names)
            {
                var column = new GridViewDataColumn { Header = name, DataMemberBinding = new Binding(name) };
                AutoGeneratingColumn?.Invoke(this, new GridViewAutoGeneratingColumnEventArgs(column));
                Columns.Add(column);
            }
        }
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>Stand-in for Telerik's RadGridView.</summary>
    public class RadGridView : GridViewDataControl
    {
    }

    /// <summary>Stand-in for Telerik's GridViewDataColumn: a column bound to one member of the items.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        private string uniqueName;

        public Binding DataMemberBinding { get; set; }

        /// <summary>The column's key; unless set, the path of DataMemberBinding.</summary>
        public string UniqueName
        {
            get { return uniqueName ?? DataMemberBinding?.Path?.Path; }
            set { uniqueName = value; }
        }
    }

    /// <summary>Sent for each column the grid generates, before it is added; the handler may set it up.</summary>
    public class GridViewAutoGeneratingColumnEventArgs : EventArgs
    {
        public GridViewAutoGeneratingColumnEventArgs(GridViewColumn column)
        {
            Column = column;
        }

        public GridViewColumn Column { get; }
    }
}
