/*
 * Builds the first account-tab tutorial overlay: it measures the live account main view to place a
 * highlight and its explanation, and on tap asks the view model to show tutorial view 1.
 */
using ParentsApp.Controls;
using ParentsApp.Common;
using ParentsApp.Extensions;
using ParentsApp.ViewModels;
using ParentsApp.Droid.Helpers;

namespace ParentsApp.Views.MyPage;

public partial class MyPageTutorialView1 : TutorialViewBase
{
    const int NEXT_VIEW = 1;

    AccountSettingViewModel viewModel;

    public MyPageTutorialView1(AccountSettingViewModel model)
    {
        // Runs before InitializeComponent, so the binding context exists before the XAML loads.
        SetupBindingContext();
        InitializeComponent();

        this.viewModel = model;
        // These named elements exist only after InitializeComponent, so they are handed to the
        // base class here.
        base.PageView = PageView;
        base.LowerSafeArea = LowerSafeArea;
        base.ViewGrid = ViewGrid;
    }

    async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        await viewModel.OnShowTutorialViewAsync(NEXT_VIEW);
    }

    private void SetupBindingContext()
    {
        var mainView = ViewUtil.GetMainView(TabIndexEnum.Account);

        var childInfoStackLayout = mainView.FindByName("ChildInfoStackLayout") as VerticalStackLayout;

        var accountInfoBorder = mainView.FindByName("AccountInfoBorder") as Border;
        // Example: a border height of 90 gives a ratio of 30, and a stack Y of 200 then gives
        // childInfoY 230.
        var ratio = accountInfoBorder.Height / 3;

        var childInfoY = childInfoStackLayout.Y + ratio;

        var statusBarHeight = ScreenHelper.GetStatusBarHeight();
        // The status bar height comes in Android units, so it is converted before being added as
        // an offset.
        var xamHeight = ScreenHelper.ConvertAndroidCoordToXamCoord(statusBarHeight);
        var childInfoMargin = new Thickness(6, childInfoY + xamHeight, 6, 0);
        // The explanation starts 240 units below the top of the child info margin.
        var childExplanationMargin = new Thickness(0, childInfoY + xamHeight + 240, 0, 0);

        this.BindingContext = new MyPageTutorialData
        {
            ChildInfoMargin = childInfoMargin,
            ChildExplanationMargin = childExplanationMargin
        };
    }

    private class MyPageTutorialData
    {
        public Thickness ChildInfoMargin { get; set; }

        public Thickness ChildExplanationMargin { get; set; }
    }

}
