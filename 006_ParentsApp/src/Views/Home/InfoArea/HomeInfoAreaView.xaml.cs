/*
 * Sizes the home info area to the full device screen and connects it to its view model through
 * callbacks: the view serves as the refresh helper, selection changes copy the current tab to the
 * home view, and the education-detail callback pops a loading popup. Each newly shown carousel
 * item is initialized after a short delay.
 */
using Microsoft.Maui.Devices;
using ParentsApp.Common;
using ParentsApp.ViewModels.Home;
using ParentsApp.ViewModels.Home.InfoArea;
using ParentsApp.ViewModels.Home.InfoArea.Base;

namespace ParentsApp.Views.Home.InfoArea;

public partial class HomeInfoAreaView : ContentView, IHomeRefreshHelper
{
    /// <summary>カルーセルが壊れていると判断する子要素数のしきい値</summary>
    private static readonly int THRESHOLD_LOCAL_CHILDREN = 5;

    private HomeInfoAreaViewModel viewModel;

    /// <summary>コンストラクタ</summary>
    public HomeInfoAreaView()
    {
        InitializeComponent();

        // Screen size is reported in pixels, so dividing by density gives device-independent
        // units, e.g. 1080 px at density 3 becomes 360.
        var density = DeviceDisplay.Current.MainDisplayInfo.Density;
        StackBody.WidthRequest = DeviceDisplay.Current.MainDisplayInfo.Width / density;
        StackBody.HeightRequest = DeviceDisplay.Current.MainDisplayInfo.Height / density;

        // InitializeComponent must already have set a HomeInfoAreaViewModel as BindingContext,
        // otherwise the cast yields null.
        viewModel = BindingContext as HomeInfoAreaViewModel;
        viewModel.HomeRefreshHelper = this;
        viewModel.OnSetSelection = OnSetSelection;
        viewModel.OnOpenEducationDetail = () => NavigationUtil.PopRgPluginPopupAsync<DeeplinkLoadingPopupView>();
    }

    /// <summary>
    /// カルーセルの子要素が増えすぎているかどうか
    /// </summary>
    /// <returns>しきい値以上の場合はtrue</returns>
    public bool IsCarouselViewBroken()
    {
        // On iOS the child count is not checked at all.
        if (DeviceUtils.IsIOS())
        {
            return false;
        }

        var isBroken = false;
        // With five children the count equals the threshold and counts as broken; four does not.
        if (THRESHOLD_LOCAL_CHILDREN <= MenuCarouselBody.CurrentChildren.Count)
        {
            isBroken = true;
        }

        return isBroken;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
    }

    private async void CarouselView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
    {
        if (e.CurrentItem is BaseInfoAreaViewModel itemViewModel)
        {
            // The item's InitializeAsync runs only after a 100 ms pause and receives null.
            await Task.Delay(100);
            await itemViewModel.InitializeAsync(null);
        }
    }

    private void OnSetSelection()
    {
        // If no home view is found, the selection is not propagated.
        var homeView = ViewUtil.GetHomeView();
        if (homeView != null)
        {
            homeView.CurrentTabItem = viewModel.CurrentTabItem;
        }
    }
}
