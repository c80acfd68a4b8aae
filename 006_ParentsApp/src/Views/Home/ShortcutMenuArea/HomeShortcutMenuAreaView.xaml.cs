/*
 * Lets its view model reset or remeasure the shortcut menu scroller by registering this view as
 * the view model's refresh helper.
 */
using ParentsApp.ViewModels.Home.ShortcutMenuArea;

namespace ParentsApp.Views.Home.ShortcutMenuArea;

public partial class HomeShortcutMenuAreaView : ContentView, IHomeShortcutMenuAreaRefreshHelper
{
    // コンストラクタ
    public HomeShortcutMenuAreaView()
    {
        InitializeComponent();
        // Registers only if InitializeComponent already set the binding context; otherwise
        // RefreshHelper stays unset.
        if (BindingContext is HomeShortcutMenuAreaViewModel viewModel)
        {
            viewModel.RefreshHelper = this;
        }
    }

    public async Task RefreshScrollPosition()
    {
        await HomeShortcutMenuScroller.ScrollToAsync(0, 0, false);
    }

    public void ScrollViewUpdate()
    {
        HomeShortcutMenuScroller?.InvalidateMeasure();
    }
}
