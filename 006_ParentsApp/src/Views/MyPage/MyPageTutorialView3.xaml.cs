/*
 * Shows a tutorial overlay for the account tab and places its highlight from live layout values
 * read off that tab's main view. The binding context is built before InitializeComponent, and the
 * view model is stored afterwards. Tapping asks the view model to show tutorial view 3.
 */
using ParentsApp.Common;
using ParentsApp.Droid.Helpers;
using ParentsApp.ViewModels;

namespace ParentsApp.Views.MyPage;

public partial class MyPageTutorialView3 : Controls.TutorialViewBase
{
    const int NEXT_VIEW = 3;
    private AccountSettingViewModel viewModel;

    public MyPageTutorialView3(AccountSettingViewModel model)
	{
        SetupBindingContext();
		InitializeComponent();

        viewModel = model;
        base.PageView = PageView;
        base.LowerSafeArea = LowerSafeArea;
        base.ViewGrid = ViewGrid;
    }

    async void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
    {
        await viewModel.OnShowTutorialViewAsync(NEXT_VIEW);
    }

    void SetupBindingContext()
    {
        var mainView = ViewUtil.GetMainView(TabIndexEnum.Account);

        var appSettingStackLayout = mainView.FindByName("AppSettingStackLayout") as VerticalStackLayout;
        var openDeriveryBorder = mainView.FindByName("OpenDeliveryBorder") as Border;

        // Throws if either named element is missing or is not of the cast type.
        var xCoord = appSettingStackLayout!.Y;
        // For a border height of 120: 120 * 2 / 12 * 11 = 220.
        var yAddCoord = openDeriveryBorder!.Height * 2 / 12 * 11;

        var topAccountInfo = xCoord + yAddCoord;
        // The status bar height is converted from Android units into layout units before it is
        // added to the top margin.
        var statusBarHeight = ScreenHelper.ConvertAndroidCoordToXamCoord(ScreenHelper.GetStatusBarHeight());
        Thickness accountInfoMargin = new Thickness(6, topAccountInfo + statusBarHeight, 6, 0);

        BindingContext = new MyPageTutorialData()
        {
            AccountInfoMargin = accountInfoMargin,
        };
    }

    class MyPageTutorialData
    {
        public Thickness AccountInfoMargin { get; set; }
    }
}
