/*
 * Code-behind for the password creation page: it adjusts the page layout on iOS, lets the user
 * show or hide each password field, and supplies the callbacks the view model runs after an
 * account is created. Each callback either refreshes a screen already in the navigation stack,
 * sets a flag on the home view model, or switches to the home tab and opens a shortcut target
 * there. The three shortcut callbacks share NavigateToHomeViewAsync, so the home view model is
 * initialized before the shortcut is used.
 */
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Services;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Views;

public partial class PasswordCreateView
{
    PasswordCreateViewModel viewModel;
    private readonly IAppCacheService appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
    private readonly INavigationService navigationService = ViewModelLocator.Resolve<INavigationService>();
    
    public PasswordCreateView()
    {
        InitializeComponent();

        // The binding context must already be a PasswordCreateViewModel once InitializeComponent
        // has run, because the callback assignments below use it directly.
        viewModel = BindingContext as PasswordCreateViewModel;
        viewModel.OnCreateAccountForAccountInformationChange = OnCreateAccountForAccountInformationChange;
        viewModel.OnCreateAccountForEducationInfo = OnCreateAccountForEducationInfo;
        viewModel.OnCreateAccountForDiagnosisByType = OnCreateAccountForDiagnosisByType;
        viewModel.OnCreateAccountForConnectionTalkDeeplink = OnCreateAccountForConnectionTalkDeeplink;
        viewModel.OnCreateAccountForConnectionTalkHome = OnCreateAccountForConnectionTalkHome;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (DeviceUtils.IsIOS())
        {
            var safeAreaBottomHeight = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaBottom();
            var safeAreaTopHeight = DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaTop();
            // Negative padding extends the page under the iOS safe areas, and the header row grows
            // by the same top inset. For example, a top inset of 47 makes row 0 47 units taller
            // than the constant header height.
            Padding = new Thickness(0, -safeAreaTopHeight, 0, -safeAreaBottomHeight);

            MainGrid.RowDefinitions[0].Height = Const.HEIGHT_HEADER_WITHOUT_SAFE_AREA + safeAreaTopHeight;
        }
    }
      
    void Container_Tapped(object sender, TappedEventArgs e)
    {
        // Tapping the background removes focus from both password entries.
        ControlUtils.LooseFocusFromInputView(Password);
        ControlUtils.LooseFocusFromInputView(PasswordConfirm);
    }
    void SwitchEyeImage(object sender, EventArgs e)
    {
        // The icon is picked from the state before the flip, so a hidden password gets the
        // open-eye image as its text becomes visible.
        EyeImage.Source = Password.IsPassword ? Const.IMAGE_OPEN_EYE : Const.IMAGE_CLOSE_EYE;
        Password.IsPassword = !Password.IsPassword;
    }

    void SwitchEyeImage2(object sender, EventArgs e)
    {
        EyeImage2.Source = PasswordConfirm.IsPassword ? Const.IMAGE_OPEN_EYE : Const.IMAGE_CLOSE_EYE;
        PasswordConfirm.IsPassword = !PasswordConfirm.IsPassword;
    }
    
    void OnCreateAccountForAccountInformationChange()
    {
        // Looks for the first AccountInformationChangeView in the stack. If none is found, the
        // null-conditional calls below do nothing.
        var accountInformationChangeView = FindViewFromNavigationStack<AccountInformationChangeView>() as AccountInformationChangeView;
        
        var vm = accountInformationChangeView?.BindingContext as AccountInformationChangeViewModel;
        // Reinitializes that screen with true, and the call is not awaited.
        vm?.InitializeAsync(true);
    }
    
    object? FindViewFromNavigationStack<T>()
    {
        // Scans the stack from the bottom and returns the first page of type T, or null if there
        // is none.
        foreach (var page in Application.Current.MainPage.Navigation.NavigationStack)
        {
            if (page is T)
            {
                return page;
            }
        }
        return null;
    }
    
    /// <summary>
    /// 教育情報フラグを書き換える
    /// </summary>
    void OnCreateAccountForEducationInfo()
    {
        // IgnoreFlagを変更
        var homeView = (ViewUtil.GetMainView(TabIndexEnum.Home) as HomeView);
        var homeViewModel = homeView?.BindingContext as HomeViewModel;
        homeViewModel.InitIgnoreFlag = true;
    }
    
    /// <summary>
    /// 診断に遷移
    /// </summary>
    async Task OnCreateAccountForDiagnosisByType()
    {
        var homeVM = await NavigateToHomeViewAsync();
        // The deeplink variant passes true where the other two callbacks pass false.
        await homeVM?.ShortcutMenuAreaViewModel?.TransitionToViewAsync(EnumIconId.TypeDiagnosticIcon, false);
    }

    /// <summary>
    /// 遷移先：特定
    /// 対話型記録シートへ遷移する
    /// </summary>
    async Task OnCreateAccountForConnectionTalkDeeplink()
    {
        var homeVM = await NavigateToHomeViewAsync();
        await homeVM?.ShortcutMenuAreaViewModel?.TransitionToViewAsync(EnumIconId.ConnectionTalkIcon, true);
    }
    
    /// <summary>
    /// ホーム画面に遷移
    /// </summary>
    async Task OnCreateAccountForConnectionTalkHome()
    {
        var homeVM = await NavigateToHomeViewAsync();
        await homeVM?.ShortcutMenuAreaViewModel?.TransitionToViewAsync(EnumIconId.ConnectionTalkIcon, false);
    }
    
    async Task<HomeViewModel> NavigateToHomeViewAsync()
    {
        // Switches to the home tab first, then fetches its view and initializes its view model
        // with null before returning it to the callers.
        await navigationService.NavigateToMainView(Common.TabIndexEnum.Home);
        var view = ViewUtil.GetMainView(TabIndexEnum.Home) as HomeView;

        var vm = view.BindingContext as HomeViewModel;
        await vm.InitializeAsync(null);
        return vm;
    }
}
