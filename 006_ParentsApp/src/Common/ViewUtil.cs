using ParentsApp.ViewModels.Base;
using ParentsApp.Views;

namespace ParentsApp.Common;

/// <summary>
/// 画面の取得と操作のロック
/// </summary>
public static class ViewUtil
{
    /// <summary>
    /// メイン画面(タブ)。ルートがメイン画面でないときは null
    /// </summary>
    private static MainView GetMainView()
    {
        return (Application.Current?.MainPage as CustomNavigationView)?.Navigation.NavigationStack.FirstOrDefault() as MainView;
    }

    /// <summary>
    /// メイン画面のタブの画面
    /// </summary>
    public static ContentPage GetMainView(TabIndexEnum tabIndex)
    {
        return GetMainView()?.GetTabPage(tabIndex);
    }

    /// <summary>
    /// ホーム画面
    /// </summary>
    public static HomeView GetHomeView()
    {
        return GetMainView(TabIndexEnum.Home) as HomeView;
    }

    /// <summary>
    /// ホーム画面が最前面に表示されているかどうか
    /// </summary>
    public static bool IsCurrentHomeViewPage()
    {
        var navigation = Application.Current?.MainPage as CustomNavigationView;
        var mainView = GetMainView();
        return mainView != null
            && navigation.Navigation.ModalStack.Count == 0
            && navigation.CurrentPage == mainView
            && mainView.CurrentPage == mainView.GetTabPage(TabIndexEnum.Home);
    }

    /// <summary>
    /// ホームの情報エリアがスワイプ中かどうか
    /// </summary>
    public static bool IsHomeInfoAreaSwiping()
    {
        var infoArea = GetHomeView()?.GetChildComponent("HomeInfoAreaView") as Element;
        return (infoArea?.FindByName("MenuCarouselBody") as Controls.InfoAreaCarouselView)?.IsHorizontalScrolling?.Invoke() ?? false;
    }

    /// <summary>
    /// 画面の操作を受け付けないようにする
    /// </summary>
    public static void LockApplication()
    {
        if (Application.Current?.MainPage is Page page)
        {
            page.IsEnabled = false;
        }
    }

    /// <summary>
    /// 画面の操作のロックを解除する
    /// </summary>
    public static void UnlockApplication()
    {
        if (Application.Current?.MainPage is Page page)
        {
            page.IsEnabled = true;
        }
    }
}
