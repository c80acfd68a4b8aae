namespace ParentsApp.Services;

/// <summary>
/// アプリ起動中だけ保持する状態。
/// </summary>
public class AppStatusService
{
    public static AppStatusService Instance { get; } = new AppStatusService();

    /// <summary>
    /// 初期表示時のエラーダイアログを表示済みかどうか。同じダイアログを何度も出さないために使う。
    /// </summary>
    public bool IsShownErrorDialogAtInit { get; set; }
}
