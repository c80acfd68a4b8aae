/*
 * Shows the second account-page tutorial overlay, placing its highlight just below the account
 * page's app settings layout. The constructor computes that position from live elements on the
 * account page and stores it as a bound margin before building the XAML, then passes its named
 * elements to the base class. A tap asks the view model to show the next tutorial step.
 */
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Droid.Helpers;
using ParentsApp.ViewModels;
using System.Diagnostics.CodeAnalysis;

namespace ParentsApp.Views.MyPage;

public partial class MyPageTutorialView2 : TutorialViewBase
{
    public MyPageTutorialView2(AccountSettingViewModel model)
    {
        SetupBindingContext();

        InitializeComponent();
        this.viewModel = model;

        base.PageView = this.PageView;
        base.LowerSafeArea = this.LowerSafeArea;
        base.ViewGrid = this.ViewGrid;
    }

    private AccountSettingViewModel viewModel;

    /// <summary>
    /// Step index passed to the view model's callback to request the following tutorial view.
    /// </summary>
    private const int NEXT_VIEW = 2;
    private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        await this.viewModel.OnShowTutorialViewAsync.Invoke(NEXT_VIEW);
    }

    /// <summary>
    /// バインド設定を編集します。
    /// </summary>
    private void SetupBindingContext()
    {
        // メニュー情報の取得
        ContentPage myPageView = ViewUtil.GetMainView(TabIndexEnum.Account);
        VerticalStackLayout appSettingStackLayout = myPageView.FindByName("AppSettingStackLayout") as VerticalStackLayout;
        Border infomationSettingBorder = myPageView.FindByName("OpenDeliveryBorder") as Border;

        var stackLayoutLocationY = appSettingStackLayout.Y;
        // Example: Y 200 and border height 50 give 35, so bottom is 235.
        var heightRange = infomationSettingBorder.Height * 7 / 10;

        var bottom = stackLayoutLocationY + heightRange;
        // The status bar height is converted from Android coordinates to layout units before it is
        // added to the top margin.
        var statuBarHeight = ScreenHelper.ConvertAndroidCoordToXamCoord(ScreenHelper.GetStatusBarHeight());

        var infomationSettingMargin = new Thickness(6, bottom + statuBarHeight, 6, 0);

        this.BindingContext = new MyPageTutorialData(){
            InfomationSettingMargin = infomationSettingMargin
        };
    }

    /// <summary>
    /// バインディング データ
    /// </summary>
    private class MyPageTutorialData
    {
        public Thickness InfomationSettingMargin {get;set;}
    }
}
