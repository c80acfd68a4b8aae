/*
 * A bottom-sheet view that exposes its popup grid, add-button layout, child list and bar grid, and
 * on platforms other than iOS can tear down and rebuild the child list at runtime. CreateListView
 * first removes any existing list, then builds one bound to Children, with row taps sent to
 * SwitchChildCommand.
 */
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Views.Home.ChildEdit;

namespace ParentsApp.Views.Home;

public partial class ChildBottomModal : ContentView, IHomeChildEditHelper
{
    public ChildBottomModal()
    {
        InitializeComponent();
        // Keeps PopupFrame as wide as this view whenever its size changes.
        SizeChanged += (s, e) =>
        {
            PopupFrame.WidthRequest = Width;
        };
    }

    public Grid PopupFrame => popupFrame;

    public VerticalStackLayout ChildAddButtonLayout => ChildAddButton;

    public ListView ChildListView => childListView;

    public Grid BarGrid => barGrid;

    public void RemoveListView()
    {
        if (DeviceUtils.IsIOS())
        {
            return;
        }
        if (childListView == null)
        {
            return;
        }
        try
        {
            var lv = this.childListView;
            // Behaviors are removed from the front until none remain, then the template and
            // ItemsSource binding are cleared, before the list leaves the layout.
            while (lv.Behaviors.Count > 0)
            {
                lv.Behaviors.RemoveAt(0);
            }
            lv.ItemTemplate = null;
            lv.RemoveBinding(ListView.ItemsSourceProperty);
        }
        catch (Exception)
        {
        }
        finally
        {
            // Runs even if detaching throws, so the list still leaves the layout and the field is
            // nulled for the next CreateListView.
            if (contentsLayout.Children.Contains(this.childListView))
            {
                this.contentsLayout.Children.Remove(this.childListView);
            }
            this.childListView = null;
        }
    }

    public void CreateListView()
    {
        if (DeviceUtils.IsIOS())
        {
            return;
        }

        // Avoids two lists in the layout by tearing down the existing one first.
        if (childListView != null)
        {
            RemoveListView();
        }

        var lv = new RecycleElementListView
        {
            Margin = new Thickness(0, 0, 0, 0),
            HasUnevenRows = false,
            RowHeight = 72,
            ItemTemplate = this.ChildListTemplate,
            SeparatorVisibility = SeparatorVisibility.None,
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.Fill,
        };

        var behavior = new ParentsApp.Behaviors.EventToCommandBehavior()
        {
            EventName = "ItemTapped",
            EventArgsConverter = new Converters.ItemTappedEventArgsConverter(),
        };
        behavior.SetBinding(ParentsApp.Behaviors.EventToCommandBehavior.CommandProperty, "SwitchChildCommand");
        lv.Behaviors.Add(behavior);

        lv.SetBinding(ListView.ItemsSourceProperty, "Children");
        // Index 1 needs contentsLayout to already hold at least one child, or Insert throws.
        this.contentsLayout.Children.Insert(1, lv);

        this.childListView = lv;
    }
}
