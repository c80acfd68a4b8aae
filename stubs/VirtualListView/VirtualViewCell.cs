// Stand-in for the VirtualListView package (not served here): the cell base class and the
// template selector, in the package's assembly name and namespace, so that XAML finds them both
// with and without ";assembly=VirtualListView". The list control itself stands in the app
// (src/Microsoft/Maui/VirtualListView.cs) beside the adapter interface it binds to.
namespace Microsoft.Maui.Controls
{
    /// <summary>
    /// A list cell: made from the DataTemplate that the selector picks and bound to its item.
    /// </summary>
    public class VirtualViewCell : ContentView
    {
    }

    /// <summary>
    /// Picks the cell template for an item by the item, its section index and its item index.
    /// </summary>
    public abstract class VirtualListViewItemTemplateSelector
    {
        public abstract DataTemplate SelectTemplate(object item, int sectionIndex, int itemIndex);
    }
}
