using ParentsApp.Common;

namespace ParentsApp.Models;

/// <summary>
/// コメント付き WebView の表示指定
/// </summary>
public class CommentWebViewRequestModel
{
    /// <summary>
    /// コメントのモーダルシートの表示状態
    /// </summary>
    public CommentModalDisplayStatusEnum DisplayStatus { get; set; }

    /// <summary>
    /// コメントの並び順
    /// </summary>
    public CommentSortStatusEnum SortStatus { get; set; }
}
