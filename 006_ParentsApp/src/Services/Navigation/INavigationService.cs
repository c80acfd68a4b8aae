/*
 * Contract for moving between view-model-bound pages: plain pushes, modals, navigation modals with
 * their own back stack, root replacement and back-stack trimming. Targets are chosen by view model
 * type, with an optional parameter object passed along. It also holds a saved payload and a saved
 * print payload between calls, exposes the previous page's view model, and offers helpers for
 * community pages, web views, the main view's tab and sign-in flows.
 */
using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.Models.Payloads;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Services.Navigation;

public interface INavigationService
{
    ViewModelBase PreviousPageViewModel { get; }

    /// <summary>
    /// Shared settable state: whichever caller reads it later sees the last value any caller
    /// assigned.
    /// </summary>
    PayloadModel SavedPayload { get; set; }

    PayloadPrintModel SavedPrintPayload { get; set; }

    Task InitializeAsync();

    Task NavigateToAsync<TViewModel>() where TViewModel : ViewModelBase;

    Task NavigateToAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase;

    Task NavigateToModalAsync<TViewModel>() where TViewModel : ViewModelBase;

    Task NavigateToModalAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase;

    Task NavigateToModalAfterInitializationAsync<TViewModel>(object parameter) where TViewModel : ViewModelBase;

    Task<Page> ReplaceRootPage<TViewModel>(object navigationData = null) where TViewModel : ViewModelBase;

    Task RemoveLastFromBackStackAsync();

    /// <summary>
    /// NavigationModalだが、BackStackを上から1つずつ削除する
    /// </summary>
    Task RemoveBackStackAsync();

    /// <summary>
    /// NavigationModalのBackStackを全て削除する
    /// </summary>
    Task RemoveAllBackStackAsync();

    Task<Page> NavigateToPreviousPage();

    Task<Page> NavigateFromModalToPreviousPage();

    /// <summary>
    /// NavigationModalを開く時に使用(新規にBackStackが作られる)
    /// </summary>
    Task NavigateToNavigationModalAsync<TViewModel>(object parameter = null) where TViewModel : ViewModelBase;

    /// <summary>
    /// NavigationModalのBackStackに積む時に使用
    /// </summary>
    Task NavigateToPushNavigationModalAsync<TViewModel>(object parameter = null) where TViewModel : ViewModelBase;

    /// <summary>
    /// NavigationModalのBackStackを上から1つ戻る
    /// </summary>
    Task NavigateToPreviousNavigationModalAsync();

    Task RemoveLastFromBackStackNavigationModalAsync();

    Task NavigateToPrintDetail(string id, string session);

    /// <summary>
    /// Only communityPage and startTrigger are required; every flag defaults to false, and id and
    /// query default to null.
    /// </summary>
    Task NavigateToCommunity(
        CommunityPageEnum communityPage,
        string startTrigger,
        string id = null,
        bool isRedrawApp = false,
        bool isAuthenticatedOnMyList = false,
        bool isModal = false,
        Dictionary<string, string> query = null,
        bool isLoadFromAndroidNative = false,
        bool isDisplayReviewDialog = false);

    Task<bool> NavigateToCommunityIfNeeded(string url, string referer = null, bool isModal = false, bool isDisplayReviewDialog = false);

    Task RemoveBackStackToTargetView(string targetViewName);

    Task NavigationManualSignInAsync(bool isRedrawMainView);

    Task<bool> IsNavigateSignInAndNavigationAsync();

    Task FaliSafeNavigatinoAsync();

    Task NavigateToMainView(ParentsApp.Common.TabIndexEnum tabIndex);

    /// <summary>
    /// hasComment and isIOSModal default to false, so a call with only the request model passes
    /// false for both.
    /// </summary>
    Task NavigateToWebViewAsync(WebViewRequestModel parameter, bool hasComment = false, bool isIOSModal = false);

    Task DisplayPagePopUpView();
}
