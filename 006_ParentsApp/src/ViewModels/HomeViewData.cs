namespace ParentsApp.ViewModels;

/// <summary>
/// ホーム画面表示データクラス
/// </summary>
public class HomeViewData
{
    /// <summary>
    /// タブ遷移でInitializeされたか
    /// </summary>
    public bool IsInitByTabSelected { get; set; }

    /// <summary>
    /// スクロール位置を0に戻すか
    /// </summary>
    public bool IsScrollToZero { get; set; }
}
