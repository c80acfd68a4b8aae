namespace ParentsApp.ViewModels;

/// <summary>
/// アカウント設定から子ども編集へ渡す情報
/// </summary>
public class TransferAccountSetting
{
}
