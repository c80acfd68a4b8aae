namespace ParentsApp.Models;

/// <summary>
/// コメント付き WebView の表示指定
/// </summary>
public class CommentWebViewRequestModel
{
}
