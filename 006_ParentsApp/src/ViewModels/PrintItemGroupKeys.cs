namespace ParentsApp.ViewModels;

/// <summary>
/// 印刷物一覧のグループキー
/// </summary>
public static class PrintItemGroupKeys
{
    /// <summary>
    /// 写真
    /// </summary>
    public const string Photograph = "Photograph";

    /// <summary>
    /// 完成品
    /// </summary>
    public const string FinishedProduct = "FinishedProduct";
}
