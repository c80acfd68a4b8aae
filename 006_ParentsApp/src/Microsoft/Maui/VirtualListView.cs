// Stand-in for the VirtualListView package's list control (the package is not served here): it
// lays out its adapter's items as a plain vertical list of the cells that the template selector
// makes, with a section header per section when SectionHeaderTemplate is set. It stands in the
// app, not in stubs/VirtualListView, because it binds to the vendored adapter interface.
using ParentsApp.Libs.VirtualListView.Adapter;

namespace Microsoft.Maui.Controls
{
    /// <summary>
    /// Shows every item of the adapter; each shown item raises ItemAppearing once per layout.
    /// </summary>
    public partial class VirtualListView : ScrollView
    {
        public static readonly BindableProperty AdapterProperty =
            BindableProperty.Create(nameof(Adapter), typeof(IVirtualListViewAdapter<VirtualListCellData>), typeof(VirtualListView),
                propertyChanged: (bindable, oldValue, newValue) => ((VirtualListView)bindable).InvalidateData());

        private readonly VerticalStackLayout itemsLayout = new VerticalStackLayout();

        private DataTemplate sectionHeaderTemplate;

        private VirtualListViewItemTemplateSelector itemTemplateSelector;

        /// <summary>
        /// Counts the layouts, so that appearing events of a replaced layout stop.
        /// </summary>
        private int layoutCount;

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
            var layout = ++layoutCount;
            itemsLayout.Children.Clear();
            var shownItems = new List<(object item, int index)>();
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
                            shownItems.Add((item, index));
                        }
                    }
                }
            }
            InvalidateMeasure();
            foreach (var (item, index) in shownItems)
            {
                if (layout != layoutCount)
                {
                    break;
                }
                ItemAppearing?.Invoke(this, new ItemVisibilityEventArgs(item, index));
            }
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
            SetScrolledPosition(ScrollX, y);
        }

        /// <summary>
        /// Scrolls to the top of the cell at the position.
        /// </summary>
        public void SetScrollPosition(int position)
        {
            if (position >= 0 && position < itemsLayout.Children.Count && itemsLayout.Children[position] is VisualElement cell)
            {
                SetScrolledPosition(ScrollX, cell.Y);
            }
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
