namespace ParentsApp.ViewModels;

/// <summary>
/// アカウント設定から子ども編集へ渡す情報
/// </summary>
public class TransferAccountSetting
{
    /// <summary>
    /// 遷移元のアカウント設定画面
    /// </summary>
    public AccountSettingViewModel AccountSetting { get; set; }

    /// <summary>
    /// 編集する子どもの ChildData 上の位置
    /// </summary>
    public int Index { get; set; }
}
