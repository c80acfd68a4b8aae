// Stand-in for the VirtualListView package's list control (the package is not served here): it
// lays out its adapter's items as a plain vertical list of the cells that the template selector
// makes, with a section header per section when SectionHeaderTemplate is set. No row is on a
// screen until the user scrolls (ScrollToward): rows then come into view one at a time and each
// raises ItemAppearing, as the platform list's rows do. It stands in the app, not in
// stubs/VirtualListView, because it binds to the vendored adapter interface.
using ParentsApp.Libs.VirtualListView.Adapter;

namespace Microsoft.Maui.Controls
{
    /// <summary>
    /// Shows every item of the adapter; an item raises ItemAppearing when the user scrolls it into view.
    /// </summary>
    public partial class VirtualListView : ScrollView
    {
        public static readonly BindableProperty AdapterProperty =
            BindableProperty.Create(nameof(Adapter), typeof(IVirtualListViewAdapter<VirtualListCellData>), typeof(VirtualListView),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    // A new adapter shows from its first row.
                    ((VirtualListView)bindable).rowsInView = 0;
                    ((VirtualListView)bindable).InvalidateData();
                });

        private readonly VerticalStackLayout itemsLayout = new VerticalStackLayout();

        private DataTemplate sectionHeaderTemplate;

        private VirtualListViewItemTemplateSelector itemTemplateSelector;

        /// <summary>
        /// The item rows of the layout (cell, item, index in its section), top to bottom.
        /// </summary>
        private readonly List<(View cell, object item, int index)> rows = new();

        /// <summary>
        /// How many rows, from the top, the user has scrolled into view.
        /// </summary>
        private int rowsInView;

        public VirtualListView()
        {
            Content = itemsLayout;
        }

        public event EventHandler<ItemVisibilityEventArgs> ItemAppearing;

        public IVirtualListViewAdapter<VirtualListCellData> Adapter
        {
            get => (IVirtualListViewAdapter<VirtualListCellData>)GetValue(AdapterProperty);
            set => SetValue(AdapterProperty, value);
        }

        public DataTemplate SectionHeaderTemplate
        {
            get => sectionHeaderTemplate;
            set
            {
                sectionHeaderTemplate = value;
                InvalidateData();
            }
        }

        public VirtualListViewItemTemplateSelector ItemTemplateSelector
        {
            get => itemTemplateSelector;
            set
            {
                itemTemplateSelector = value;
                InvalidateData();
            }
        }

        public Microsoft.Maui.SelectionMode SelectionMode { get; set; } = Microsoft.Maui.SelectionMode.None;

        /// <summary>
        /// Turns scrolling on or off; set by a platform handler, null without one.
        /// </summary>
        public Action<bool> SetScrollEnabled { get; set; }

        /// <summary>
        /// Lays the items out again from the adapter.
        /// </summary>
        public void InvalidateData()
        {
            itemsLayout.Children.Clear();
            rows.Clear();
            var adapter = Adapter;
            if (adapter != null && itemTemplateSelector != null)
            {
                for (var section = 0; section < adapter.Sections; section++)
                {
                    if (sectionHeaderTemplate != null)
                    {
                        AddCell(sectionHeaderTemplate, adapter.Section(section));
                    }
                    for (var index = 0; index < adapter.ItemsForSection(section); index++)
                    {
                        var item = adapter.Item(section, index);
                        if (AddCell(itemTemplateSelector.SelectTemplate(item, section, index), item))
                        {
                            rows.Add(((View)itemsLayout.Children[^1], item, index));
                        }
                    }
                }
            }
            // The list keeps its scroll position over a new layout.
            rowsInView = Math.Min(rowsInView, rows.Count);
            InvalidateMeasure();
        }

        /// <summary>
        /// The user scrolls down toward the row that holds the element: the next row comes into
        /// view and raises ItemAppearing. False once that row is in view, or when no row holds it.
        /// </summary>
        public bool ScrollToward(Element element)
        {
            var row = rows.FindIndex(r => Holds(r.cell, element));
            if (row < rowsInView)
            {
                return false;
            }
            var (_, item, index) = rows[rowsInView++];
            ItemAppearing?.Invoke(this, new ItemVisibilityEventArgs(item, index));
            return true;
        }

        /// <summary>
        /// Lays the list out again, with the adapter's current items.
        /// </summary>
        public new void InvalidateLayout()
        {
            InvalidateData();
        }

        /// <summary>
        /// Scrolls to the vertical position y.
        /// </summary>
        public void SetScrollPosY(int y)
        {
            if (y <= 0)
            {
                rowsInView = 0;
            }
            SetScrolledPosition(ScrollX, y);
        }

        /// <summary>
        /// Scrolls to the top of the cell at the position.
        /// </summary>
        public void SetScrollPosition(int position)
        {
            if (position <= 0)
            {
                rowsInView = 0;
            }
            if (position >= 0 && position < itemsLayout.Children.Count && itemsLayout.Children[position] is VisualElement cell)
            {
                SetScrolledPosition(ScrollX, cell.Y);
            }
        }

        private static bool Holds(View cell, Element element)
        {
            for (var parent = element; parent != null; parent = parent.Parent)
            {
                if (parent == cell)
                {
                    return true;
                }
            }
            return false;
        }

        private bool AddCell(DataTemplate template, object bindingContext)
        {
            if (template?.CreateContent() is not View cell)
            {
                return false;
            }
            cell.BindingContext = bindingContext;
            itemsLayout.Children.Add(cell);
            return true;
        }
    }
}
