using ParentsApp.ViewModels.Base;

namespace ParentsApp.Models;

/// <summary>
/// Web ページの JavaScript から始まったアプリ内の処理の情報。処理が終わると元のページを開き直す。
/// </summary>
public class JSHandlerModel
{
    /// <summary>
    /// Web ページから始まったかどうか
    /// </summary>
    public bool TriggerFromJs { get; set; }

    /// <summary>
    /// 処理後に開き直すURL
    /// </summary>
    public string BackUrl { get; set; }

    /// <summary>
    /// 処理を始めた WebView の ViewModel
    /// </summary>
    public AbstructWebViewModel OriginWebViewModel { get; set; }

    /// <summary>
    /// 元のページを開き直す。引数は開くURL(null のときは今のページ)
    /// </summary>
    public Action<string> ReloadAction { get; set; }
}
