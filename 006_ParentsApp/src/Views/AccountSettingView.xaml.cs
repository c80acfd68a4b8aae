/*
 * Code-behind for the account settings page that opens the sign-in page and runs a three-step
 * overlay tutorial for its view model. The constructor takes the view model from the binding
 * context and gives it three callbacks, so the view model decides when to log in, start the
 * tutorial or move to the next step. Each tutorial step is a popup sized from the tab host's
 * height and the page's layout, shown through the app essential service, then faded and closed
 * before the next one appears. The view model's IsTapped flag keeps step changes from overlapping.
 */
using static System.Net.WebRequestMethods;
using ParentsApp.Common;
using ParentsApp.Services.AppEssential;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views.MyPage;

namespace ParentsApp.Views;

public partial class AccountSettingView : ContentPage
{
    private const int ADJUST_VIEW_HEIGHT = 49;
    private const int ADJUST_TUTORIAL_DISPLAY = 300;

    private const int TAP_ONE = 1;
    private const int TAP_TWO = 2;
    private const int TAP_THREE = 3;

    private AccountSettingViewModel viewModel;
    private IAppEssentialService appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
    private MyPageTutorialView1 tutorialView1;
    private MyPageTutorialView2 tutorialView2;
    private MyPageTutorialView3 tutorialView3;

    public AccountSettingView()
    {
        this.InitializeComponent();

        // The view model comes from the XAML binding context, so InitializeComponent must run
        // before this line.
        viewModel = BindingContext as AccountSettingViewModel;
        viewModel.OnLogin = LogInAsync;
        viewModel.OnInitTutorial = InitTutorialAsync;
        viewModel.OnShowTutorialViewAsync = (x) => ShowTutorialViewAsync(x);
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        AccountSettingScrollView.InvalidateMeasure();
    }

    /// <summary>
    /// On iOS the overlay is the grid height plus the fixed adjustment; elsewhere it grows to the
    /// tab host's full height, e.g. a 700 grid in a 760 tab host gives 700 + 60 = 760.
    /// </summary>
    private double SetViewHeight()
    {
        if (DeviceUtils.IsIOS())
        {
            return this.AbGrid.Height + ADJUST_VIEW_HEIGHT;
        }
        // 　基本は当メソッドの引数のheightとTabbedPageの高さ間に空白が発生するため、タブ表示を考慮して足りない分を補う
        var spaceHeight = (this.Parent as TabbedPage).Height - AbGrid.Height;
        return this.AbGrid.Height + spaceHeight;
    }

    /// <summary>
    /// Bottom inset below the page view, e.g. tab host 760 and page view 600 give 760 - 600 - 49 =
    /// 111.
    /// </summary>
    private double SetSafeAreaMargin()
    {
        var tabHeight = (this.Parent as TabbedPage).Height;
        var popupHeight = PageView.Height;
        return tabHeight - popupHeight - ADJUST_VIEW_HEIGHT;
    }

    /// <summary>
    /// サインイン画面へ遷移する処理
    /// </summary>
    private async Task LogInAsync()
    {
        var customNavigationView = Application.Current?.MainPage as CustomNavigationView;
        var view = new SignInView();
        var viewModel = view.BindingContext as SignInViewModel;
        viewModel.IsBackButtonVisibled = true;
        viewModel.IsHeaderVisibled = true;
        await customNavigationView.PushAsync(view);
        await viewModel.InitializeAsync(null);
    }

    private async Task InitTutorialAsync()
    {
        await Task.Delay(500);
        tutorialView1 = new MyPageTutorialView1(viewModel);

        // オーバーレイ表示領域の調整
        tutorialView1.SetViewHeight(SetViewHeight());
        tutorialView1.SetLowerSafeArea(SetSafeAreaMargin());
        await appEssentialService.DisplayPagePopUpView(tutorialView1, false);

        // チュートリアルの表示を開始する
        tutorialView1.ShowTutorialView();
    }

    public async Task ShowTutorialViewAsync(int num)
    {
        // Taps are ignored while a step change is running; the flag is cleared only after the
        // closing delay.
        if (viewModel.IsTapped) return;

        viewModel.IsTapped = true;

        if (num == TAP_ONE)
        {
            tutorialView1.FadeTutorialView();

            // Lets the fade play out before the current popup is closed and the next one is
            // opened.
            await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
            await appEssentialService.DisplayFinishPagePopUpView(false);
            tutorialView2 = new MyPageTutorialView2(viewModel);

            tutorialView2.SetViewHeight(SetViewHeight());
            tutorialView2.SetLowerSafeArea(SetSafeAreaMargin());
            await appEssentialService.DisplayPagePopUpView(tutorialView2, false);

            tutorialView2.ShowTutorialView();
        }
        else if (num == TAP_TWO)
        {
            tutorialView2.FadeTutorialView();

            await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
            await appEssentialService.DisplayFinishPagePopUpView(false);
            tutorialView3 = new MyPageTutorialView3(viewModel);

            tutorialView3.SetViewHeight(SetViewHeight());
            tutorialView3.SetLowerSafeArea(SetSafeAreaMargin());
            await appEssentialService.DisplayPagePopUpView(tutorialView3, false);

            tutorialView3.ShowTutorialView();
        }
        else if (num == TAP_THREE && !IsBusy)
        {
            // The final step fades and closes the popup without creating another view.
            tutorialView3.FadeTutorialView();

            await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
            await appEssentialService.DisplayFinishPagePopUpView();
        }
        // Keeps taps blocked briefly after the change, so a quick second tap cannot skip a step.
        await Task.Delay(ADJUST_TUTORIAL_DISPLAY);
        viewModel.IsTapped = false;
    }
}
