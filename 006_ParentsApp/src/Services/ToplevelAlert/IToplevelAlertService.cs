using System.Threading.Tasks;

namespace ParentsApp.Services.ToplevelAlert;

/// <summary>
/// 最前面にアラートを表示するサービス。
/// </summary>
public interface IToplevelAlertService
{
    /// <summary>
    /// Controls.ToplevelAlertを使用してアラートを表示する
    /// </summary>
    /// <param name="title">タイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="yesButtonLabel">OKボタンのラベル</param>
    /// <returns>戻り値</returns>
    Task<bool> ShowToplevelAlert(string title, string message, string yesButtonLabel);
}
