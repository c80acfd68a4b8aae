using Mopups.Pages;
using Mopups.Services;
using ParentsApp.Services.Navigation;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;
using ParentsApp.Views;

namespace ParentsApp.Common;

/// <summary>
/// 画面スタックの検索と操作
/// </summary>
public static class NavigationUtil
{
    /// <summary>
    /// 最前面がナビゲーションモーダルかどうか
    /// </summary>
    public static bool IsNavigationModalPageTop()
    {
        var modalStack = Application.Current?.MainPage?.Navigation.ModalStack;
        return modalStack?.Count > 0 && modalStack[^1] is ModalNavigationPage;
    }

    /// <summary>
    /// モーダル(ナビゲーションモーダルの中も含む)から型 T の画面を探す
    /// </summary>
    public static Page FindViewFromModalStack<T>() where T : Page
    {
        var modalStack = Application.Current?.MainPage?.Navigation.ModalStack ?? [];
        foreach (var modal in modalStack.Reverse())
        {
            if (modal is T)
            {
                return modal;
            }
            var page = modal.Navigation.NavigationStack.LastOrDefault(p => p is T);
            if (page != null)
            {
                return page;
            }
        }
        return null;
    }

    /// <summary>
    /// 通常のスタックから型 T の画面を探す
    /// </summary>
    public static Page FindViewFromNavigationStack<T>() where T : Page
    {
        return Application.Current?.MainPage?.Navigation.NavigationStack.LastOrDefault(p => p is T);
    }

    /// <summary>
    /// ルートをメイン画面にする。すでにメイン画面のときは何もしない
    /// </summary>
    public static async Task InitializeMainView()
    {
        if ((Application.Current?.MainPage as CustomNavigationView)?.RootPage is not MainView)
        {
            await ViewModelLocator.Resolve<INavigationService>().ReplaceRootPage<MainViewModel>(null);
        }
    }

    /// <summary>
    /// ポップアップのスタックから型 T のポップアップを閉じる
    /// </summary>
    public static async Task PopRgPluginPopupAsync<T>() where T : PopupPage
    {
        foreach (var popup in MopupService.Instance.PopupStack.OfType<T>().ToList())
        {
            await MopupService.Instance.RemovePageAsync(popup);
        }
    }
}
