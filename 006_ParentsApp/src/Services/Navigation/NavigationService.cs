using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Navigation;
using ParentsApp.Models.Payloads;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Settings;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;

namespace ParentsApp.Services.Navigation;

/// <summary>
/// ViewModel の型から画面を作って遷移する。通常のスタックは App.MainPage (CustomNavigationView)、
/// ナビゲーションモーダルは最前面の ModalNavigationPage のスタックを使う。
/// </summary>
public class NavigationService : INavigationService
{
    private readonly ISettingsService settingsService;
    private readonly IAppCacheService appCacheService;

    public NavigationService(ISettingsService settingsService, IAppCacheService appCacheService)
    {
        this.settingsService = settingsService;
        this.appCacheService = appCacheService;
    }

    private static CustomNavigationView MainPage => Application.Current.MainPage as CustomNavigationView;

    private static INavigation TopModalNavigation => Application.Current.MainPage.Navigation.ModalStack.LastOrDefault()?.Navigation;

    public ViewModelBase PreviousPageViewModel
    {
        get
        {
            var stack = MainPage?.Navigation.NavigationStack;
            return stack?.Count > 1 ? stack[^2].BindingContext as ViewModelBase : null;
        }
    }

    public PayloadModel SavedPayload { get; set; }

    public PayloadPrintModel SavedPrintPayload { get; set; }

    /// <summary>
    /// 利用規約に未同意なら起動画面、ログインが必要ならログイン画面、それ以外はメイン画面を最初に表示する。
    /// </summary>
    public async Task InitializeAsync()
    {
        AccountUtil.ClearBrarerenSessionIfNeeded();
        AccountUtil.UpdateStateTermsIfNeeded();

        if (!settingsService.IsTermAgreed)
        {
            await ReplaceRootPage<StartUpViewModel>(null);
        }
        else if (!appCacheService.IsNoAuth && await ViewModelLocator.Resolve<IAuthService>().requiredManualSignedIn())
        {
            await ReplaceRootPage<SignInViewModel>(null);
        }
        else
        {
            await ReplaceRootPage<MainViewModel>(null);
        }
    }

    public Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBase
    {
        return NavigateToAsync<TViewModel>(null);
    }

    public async Task NavigateToAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase
    {
        var page = PageHelper.CreatePage(typeof(TViewModel), parameter);
        await MainPage.PushAsync(page);
        await InitializePageAsync(page, parameter);
    }

    public Task NavigateToModalAsync<TViewModel>() where TViewModel : ViewModelBase
    {
        return NavigateToModalAsync<TViewModel>(null);
    }

    public async Task NavigateToModalAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase
    {
        var page = PageHelper.CreatePage(typeof(TViewModel), parameter);
        await Application.Current.MainPage.Navigation.PushModalAsync(page);
        await InitializePageAsync(page, parameter);
    }

    public async Task NavigateToModalAfterInitializationAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase
    {
        var page = PageHelper.CreatePage(typeof(TViewModel), parameter);
        await InitializePageAsync(page, parameter);
        await Application.Current.MainPage.Navigation.PushModalAsync(page);
    }

    public async Task<Page> ReplaceRootPage<TViewModel>(object navigationData = null) where TViewModel : ViewModelBase
    {
        var page = PageHelper.CreatePage(typeof(TViewModel), navigationData);
        Application.Current.MainPage = new CustomNavigationView(page);
        await InitializePageAsync(page, navigationData);
        return page;
    }

    public Task RemoveLastFromBackStackAsync()
    {
        var stack = MainPage?.Navigation.NavigationStack;
        if (stack?.Count > 1)
        {
            MainPage.Navigation.RemovePage(stack[^2]);
        }
        return Task.CompletedTask;
    }

    public Task RemoveBackStackAsync()
    {
        return RemoveAllBackStackAsync();
    }

    public async Task RemoveAllBackStackAsync()
    {
        while (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
        {
            await Application.Current.MainPage.Navigation.PopModalAsync(false);
        }
        // The pages under the current one go too, so that back cannot return to them.
        var stack = MainPage?.Navigation.NavigationStack;
        while (stack?.Count > 1)
        {
            MainPage.Navigation.RemovePage(stack[0]);
            stack = MainPage.Navigation.NavigationStack;
        }
    }

    public async Task<Page> NavigateToPreviousPage()
    {
        if (MainPage?.Navigation.NavigationStack.Count > 1)
        {
            await MainPage.PopAsync();
        }
        return MainPage?.CurrentPage;
    }

    public async Task<Page> NavigateFromModalToPreviousPage()
    {
        if (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
        {
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }
        return Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() ?? MainPage?.CurrentPage;
    }

    public async Task NavigateToNavigationModalAsync<TViewModel>(object parameter = null) where TViewModel : ViewModelBase
    {
        var page = PageHelper.CreatePage(typeof(TViewModel), parameter);
        await Application.Current.MainPage.Navigation.PushModalAsync(new ModalNavigationPage(page));
        await InitializePageAsync(page, parameter);
    }

    public async Task NavigateToPushNavigationModalAsync<TViewModel>(object parameter = null) where TViewModel : ViewModelBase
    {
        var navigation = TopModalNavigation;
        if (navigation == null)
        {
            await NavigateToNavigationModalAsync<TViewModel>(parameter);
            return;
        }
        var page = PageHelper.CreatePage(typeof(TViewModel), parameter);
        await navigation.PushAsync(page);
        await InitializePageAsync(page, parameter);
    }

    public async Task NavigateToPreviousNavigationModalAsync()
    {
        var navigation = TopModalNavigation;
        if (navigation == null)
        {
            return;
        }
        if (navigation.NavigationStack.Count > 1)
        {
            await navigation.PopAsync();
        }
        else
        {
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }
    }

    public Task RemoveLastFromBackStackNavigationModalAsync()
    {
        var navigation = TopModalNavigation;
        if (navigation?.NavigationStack.Count > 1)
        {
            navigation.RemovePage(navigation.NavigationStack[^2]);
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// 印刷物一覧のタブを開き、通知の印刷物の詳細を開く。
    /// </summary>
    public async Task NavigateToPrintDetail(string id, string session)
    {
        await NavigateToMainView(TabIndexEnum.Print);
        if (ViewUtil.GetMainView(TabIndexEnum.Print)?.BindingContext is PrintItemsViewModel printItemsViewModel && int.TryParse(id, out var printId))
        {
            // Showing the tab initialized it; the print opens after that, not at the same time.
            await ((MainView)MainPage.RootPage).TabInitialization;
            await printItemsViewModel.InitializeAsync(printId);
        }
    }

    public async Task NavigateToCommunity(
        CommunityPageEnum communityPage,
        string startTrigger,
        string id = null,
        bool isRedrawApp = false,
        bool isAuthenticatedOnMyList = false,
        bool isModal = false,
        Dictionary<string, string> query = null,
        bool isLoadFromAndroidNative = false,
        bool isDisplayReviewDialog = false)
    {
        var url = CommunityUtil.GetCommunityUrl(communityPage, id, isAuthenticatedOnMyList);
        if (query?.Count > 0)
        {
            url = UriHelper.CombineQuery(url, string.Join("&", query.Select(q => $"{q.Key}={q.Value}")));
        }
        await NavigateToWebViewAsync(new WebViewRequestModel { ContentUrl = url, IsSetParentInfoCookie = true }, false, isModal);
    }

    public async Task<bool> NavigateToCommunityIfNeeded(string url, string referer, bool isModal = false, bool isDisplayReviewDialog = false)
    {
        if (WebViewRequestModel.GetWebPageKind(url) != WebPageKindEnum.CommunityBoard)
        {
            return false;
        }
        await NavigateToWebViewAsync(new WebViewRequestModel { ContentUrl = url, IsSetParentInfoCookie = true }, false, isModal);
        return true;
    }

    public async Task RemoveBackStackToTargetView(string targetViewName)
    {
        var stack = MainPage?.Navigation.NavigationStack;
        var target = stack?.LastOrDefault(p => p.GetType().Name == targetViewName);
        if (target == null)
        {
            return;
        }
        while (MainPage.CurrentPage != target)
        {
            await MainPage.PopAsync(false);
        }
    }

    public async Task NavigationManualSignInAsync(bool isRedrawMainView)
    {
        if (!appCacheService.IsNoAuth && await ViewModelLocator.Resolve<IAuthService>().requiredManualSignedIn())
        {
            await ReplaceRootPage<SignInViewModel>(null);
        }
        else if (isRedrawMainView)
        {
            await NavigationUtil.InitializeMainView();
        }
    }

    public async Task<bool> IsNavigateSignInAndNavigationAsync()
    {
        if (!appCacheService.IsNoAuth && await ViewModelLocator.Resolve<IAuthService>().requiredManualSignedIn())
        {
            await ReplaceRootPage<SignInViewModel>(null);
            return true;
        }
        return false;
    }

    public Task FaliSafeNavigatinoAsync()
    {
        return InitializeAsync();
    }

    public async Task NavigateToMainView(TabIndexEnum tabIndex)
    {
        if (MainPage?.RootPage is not MainView)
        {
            await ReplaceRootPage<MainViewModel>(new TabParameter { TabIndex = (int)tabIndex });
        }
        else
        {
            await MainPage.PopToRootAsync(false);
            await RemoveAllBackStackAsync();
        }
        ((MainView)MainPage.RootPage).SelectTab(tabIndex);
    }

    public async Task NavigateToWebViewAsync(WebViewRequestModel parameter, bool hasComment = false, bool isIOSModal = false)
    {
        // A page asked for from a modal shows in front of it.
        var isModal = isIOSModal && Microsoft.Maui.Devices.DeviceInfo.Current.Platform == DevicePlatform.iOS || TopModalNavigation != null;
        if (hasComment)
        {
            await (isModal ? NavigateToModalAsync<CommentWebViewModel>(parameter) : NavigateToAsync<CommentWebViewModel>(parameter));
        }
        else
        {
            await (isModal ? NavigateToModalAsync<CustomWebViewModel>(parameter) : NavigateToAsync<CustomWebViewModel>(parameter));
        }
    }

    public Task DisplayPagePopUpView()
    {
        return ViewModelLocator.Resolve<IAppEssentialService>().DisplayFinishPagePopUpView();
    }

    private static Task InitializePageAsync(Page page, object parameter)
    {
        return (page.BindingContext as ViewModelBase)?.InitializeAsync(parameter) ?? Task.CompletedTask;
    }
}
