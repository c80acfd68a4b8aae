namespace ParentsApp.Services;

/// <summary>
/// アプリ起動中に画面をまたいで持つ状態（メモリのみ）
/// </summary>
public class AppStatusService
{
    /// <summary>
    /// アプリで1つのインスタンス
    /// </summary>
    public static AppStatusService Instance { get; } = new AppStatusService();

    /// <summary>
    /// 画面初期化時のエラーダイアログを表示済みか（一度表示したら以降の初期化エラーでは表示しない）
    /// </summary>
    public bool IsShownErrorDialogAtInit { get; set; }
}
