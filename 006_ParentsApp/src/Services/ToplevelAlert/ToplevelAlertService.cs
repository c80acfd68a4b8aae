using Mopups.Services;

namespace ParentsApp.Services.ToplevelAlert;

/// <summary>
/// 最前面にアラートを表示するサービス。ポップアップが開いているときは一番上のポップアップの上に出す
/// </summary>
public class ToplevelAlertService : IToplevelAlertService
{
    /// <inheritdoc/>
    public async Task<bool> ShowToplevelAlert(string title, string message, string yesButtonLabel)
    {
        Page page = MopupService.Instance.PopupStack.LastOrDefault() ?? Application.Current.MainPage;
        await page.DisplayAlert(title, message, yesButtonLabel);
        // ボタンはOKのみなので、閉じられたら承認とする
        return true;
    }
}
