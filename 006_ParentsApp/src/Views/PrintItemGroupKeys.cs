namespace ParentsApp.Views;

/// <summary>
/// プリント一覧のコレクションビューを再描画するときのグループキー。
/// </summary>
public static class PrintItemGroupKeys
{
    /// <summary>写真</summary>
    public const string Photograph = "Photograph";

    /// <summary>完成品</summary>
    public const string FinishedProduct = "FinishedProduct";
}
