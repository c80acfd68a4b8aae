namespace ParentsApp.ViewModels.News;

/// <summary>
/// コミュニティのお知らせの読み込み状態
/// </summary>
public class CommunityNewsLoadingInfo
{
    /// <summary>
    /// 次の取得で送るスクロール回数（初回は0）
    /// </summary>
    public int ScrollCount { get; set; }

    /// <summary>
    /// 取得済みの最後のお知らせの通番（次ページ取得の起点）
    /// </summary>
    public string LastRowNoticeSeqNumber { get; set; } = string.Empty;

    /// <summary>
    /// 取得済みの件数
    /// </summary>
    public int DataCount { get; set; }

    /// <summary>
    /// 全件取得済みかどうか
    /// </summary>
    public bool IsAllReturnRecord { get; set; }

    /// <summary>
    /// 取得直後かどうか（この間は次を読まない）
    /// </summary>
    public bool IsJustGotInfo { get; set; }

    /// <summary>
    /// 前回次の読み込みを判定した項目の位置（未判定は-1）
    /// </summary>
    public int PreIndex { get; set; } = -1;
}
