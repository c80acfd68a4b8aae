/*
 * Shows two paged lists of print items, one by registration date and one by reminder date, and
 * loads the next page when a list is scrolled to its last item. The view model taken from the XAML
 * BindingContext gets this page as its refresh helper and a callback for returning to the home
 * tab. On Android, the refresh methods replace each list's CollectionView with a newly built one
 * bound to the same view-model list. Both scroll handlers share one isScrolled flag, so a load in
 * one list blocks loads in the other until it finishes.
 */
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Services.AppCache;

namespace ParentsApp.Views;

public partial class PrintItemsView : ContentPage, IPrintItemsRefreshHelper
{
    /// <summary>
    /// Ratio of height to width for zero_bg_img, applied in OnSizeAllocated.
    /// </summary>
    const double PRINT_ZERO_PICTURE_BACKGROUND = 1.1968;

    PrintItemsViewModel viewModel;
    /// <summary>
    /// Stays set while a next-page load and the one-second pause after it run; both scroll handlers
    /// check it first.
    /// </summary>
    bool isScrolled;

    public PrintItemsView()
    {
        InitializeComponent();

        // The XAML must set a PrintItemsViewModel as BindingContext before this point; otherwise
        // viewModel is null and the next line throws.
        this.viewModel = this.BindingContext as PrintItemsViewModel;
        this.viewModel.NavigateToHomeAction = (answer) => NavigateToHome(answer);
        this.viewModel.PrintItemsRefreshHelper = this;
    }

    #region IPrintItemsRefreshHelper Implementation

    /// <summary>
    /// Does nothing on platforms other than Android.
    /// </summary>
    public void RefreshRegisterDateCollectionView()
    {
        if (DeviceUtils.IsAndroid())
        {
            // 新規登録日で表示するCollectionViewを更新
            var androidCollectionView = this.RegisterDateAndroidCollectionView;
            GridItemsLayout layout = new GridItemsLayout(ItemsLayoutOrientation.Vertical);
            layout.SnapPointsType = SnapPointsType.None;
            layout.Span = 2; // １行に表示する数

            // The old view loses its source, template, scroll handler and binding before it is
            // removed, so it stops following the list and can no longer call RegisterScrolled.
            androidCollectionView.ItemsSource = null;
            androidCollectionView.ItemTemplate = null;
            androidCollectionView.Scrolled -= RegisterScrolled;
            androidCollectionView.RemoveBinding(ItemsView.ItemsSourceProperty);

            this.RegisterDateLayout.Children.Remove(this.RegisterDateAndroidCollectionView);
            var newCollectionView = new PrintItemsCollectionView
            {
                ItemTemplate = new DataTemplate(() => new Templates.PrintLayoutTemplate()),
                ItemsLayout = layout,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalScrollBarVisibility = ScrollBarVisibility.Always,
                ItemSizingStrategy = ItemSizingStrategy.MeasureFirstItem,
            };

            // scrollListenerを設定
            newCollectionView.Scrolled += RegisterScrolled;

            // The binding path resolves against the BindingContext the view inherits once it is
            // added to RegisterDateLayout.
            newCollectionView.SetBinding(ItemsView.ItemsSourceProperty, nameof(this.viewModel.RegisterDateDisplayList));

            this.RegisterDateLayout.Children.Add(newCollectionView);
            // Keeping a reference to the new view lets the next refresh find and detach it.
            this.RegisterDateAndroidCollectionView = newCollectionView;
        }
    }

    /// <summary>
    /// Works like RefreshRegisterDateCollectionView, but for the reminder list, its layout and
    /// ReminderScrolled.
    /// </summary>
    public void RefreshReminderDateCollectionView()
    {
        if (DeviceUtils.IsAndroid())
        {
            var androidCollectionView = this.ReminderDateAndroidCollectionView;
            var layout = new GridItemsLayout(ItemsLayoutOrientation.Vertical);
            layout.SnapPointsType = SnapPointsType.None;
            layout.Span = 2; // １行に表示する数

            androidCollectionView.ItemsSource = null;
            androidCollectionView.ItemTemplate = null;
            androidCollectionView.Scrolled -= ReminderScrolled;
            androidCollectionView.RemoveBinding(ItemsView.ItemsSourceProperty);

            this.ReminderDateLayout.Children.Remove(this.ReminderDateAndroidCollectionView);
            var newCollectionView = new PrintItemsCollectionView
            {
                ItemTemplate = new DataTemplate(() => new Templates.PrintLayoutTemplate()),
                ItemsLayout = layout,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalScrollBarVisibility = ScrollBarVisibility.Always,
                ItemSizingStrategy = ItemSizingStrategy.MeasureFirstItem,
            };

            // scrollListenerを設定
            newCollectionView.Scrolled += ReminderScrolled;

            newCollectionView.SetBinding(ItemsView.ItemsSourceProperty, nameof(this.viewModel.ReminderDateDisplayList));

            this.ReminderDateLayout.Children.Add(newCollectionView);
            this.ReminderDateAndroidCollectionView = newCollectionView;
        }
    }

    async void RegisterScrolled(object sender, ItemsViewScrolledEventArgs e)
    {
        if (isScrolled)
        {
            return;
        }
        // Fires when the last loaded item is visible. With 20 items, index 19 triggers a load.
        // With an empty list the bound is -1, so any index passes.
        if (e.LastVisibleItemIndex >= viewModel.RegisterDateDisplayList.Count - 1)
        {
            if (!this.viewModel.IsBusy)
            {
                this.isScrolled = true;
                await this.viewModel.CreateNextRegisterPrintDataAsync();
                // Keeps isScrolled set for one second after loading, so scroll events raised while
                // new items appear do not start another load.
                await Task.Delay(1000);
                this.isScrolled = false;
            }
        }
    }

    /// <summary>
    /// Uses the same rule as RegisterScrolled, but reads ReminderDateDisplayList and loads the next
    /// reminder page.
    /// </summary>
    async void ReminderScrolled(object sender, ItemsViewScrolledEventArgs e)
    {
        if (isScrolled)
        {
            return;
        }
        if (e.LastVisibleItemIndex >= viewModel.ReminderDateDisplayList.Count - 1)
        {
            if (!this.viewModel.IsBusy)
            {
                this.isScrolled = true;
                await this.viewModel.CreateNextReminderPrintDataAsync();
                await Task.Delay(1000);
                this.isScrolled = false;
            }
        }
    }

    #endregion

    #region Private Function

    void NavigateToHome(bool answer)
    {
        // 帳票エラーでfalseが返却された、deeplinkがセットされていたら破棄する
        if (!answer && !string.IsNullOrEmpty(ViewModelLocator.Resolve<IAppCacheService>().DeferredDeepLinkUriQuery))
        {
            ViewModelLocator.Resolve<IAppCacheService>().DeferredDeepLinkUriQuery = null;
        }

        // The parent of Page must be a TabbedPage; its first child tab is used as home.
        var tabbedPage = Page.Parent as TabbedPage;
        tabbedPage.CurrentPage = tabbedPage.Children[0];
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);
        zero_bg_img.WidthRequest = width;
        // Height follows width by the fixed ratio, so a width of 400 gives a height of 478.72.
        zero_bg_img.HeightRequest = width * PRINT_ZERO_PICTURE_BACKGROUND;
    }

    #endregion
}
