using System.Windows.Input;
using ParentsApp.Views.Base;

namespace ParentsApp.Controls;

/// <summary>
/// アプリ内WebView画面で使うWebView。
/// ネイティブのWebViewにしかできない操作（タイトル取得・履歴移動・URL読込など）は、レンダラーが差し替えるデリゲートで呼び出す。
/// 差し替えられるまでは、共通のWebViewの操作で代わりに行う。
/// </summary>
public class CommonWebView : WebView
{
    public CommonWebView()
    {
        // ネイティブのページがない間は、タイトルは取得できない
        GetTitle = () => string.Empty;
        GoBackFromNative = () =>
        {
            if (CanGoBack)
            {
                GoBack();
            }
        };
        GoForwardFromNative = () =>
        {
            if (CanGoForward)
            {
                GoForward();
            }
        };
        LoadUrlFromNative = url => Source = new UrlWebViewSource { Url = url };
    }

    /// <summary>
    /// 破棄されるときに通知する（レンダラーがネイティブのWebViewを破棄する）
    /// </summary>
    public event EventHandler Disposing;

    /// <summary>
    /// このWebViewを表示している画面
    /// </summary>
    public AbstructWebView Owner { get; set; }

    /// <summary>
    /// 保護者SSOを行ったURLを表示しているかどうか
    /// </summary>
    public bool IsParentSSOcreated { get; set; }

    /// <summary>
    /// 表示中のページのタイトルを取得する
    /// </summary>
    public Func<string> GetTitle { get; set; }

    public Action GoBackFromNative { get; set; }

    public Action GoForwardFromNative { get; set; }

    public Action<string> LoadUrlFromNative { get; set; }

    /// <summary>
    /// 電話アプリを起動する
    /// </summary>
    public Action<string> PhoneCall { get; set; }

    /// <summary>
    /// ネイティブのWebViewにCookieを直接設定する（key, value, path, domain, 有効秒数）
    /// </summary>
    public Action<string, string, string, string, double> SetCookieDirectly { get; set; }

    /// <summary>
    /// 動画のフルスクリーン表示を開始するコマンド
    /// </summary>
    public ICommand EnterFullScreenCommand { get; set; }

    /// <summary>
    /// 動画のフルスクリーン表示を終了するコマンド
    /// </summary>
    public ICommand ExitFullScreenCommand { get; set; }

    public void Dispose()
    {
        Disposing?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Androidでページの読込が終わったとき、履歴の状態とURLを表示中の画面に渡す
    /// </summary>
    public Task OnPageFinishedAndroid(string url, bool canGoBack, bool canGoForward)
    {
        if (Owner?.ViewModel == null)
        {
            return Task.CompletedTask;
        }

        Owner.ViewModel.CanGoBack = canGoBack;
        Owner.ViewModel.CanGoForward = canGoForward;
        Owner.OnNavigated(this, new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success));
        return Task.CompletedTask;
    }
}
