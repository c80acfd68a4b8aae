using ParentsApp.Models;
using ParentsApp.Models.AppInfo;
using Mopups.Pages;
using ParentsApp.Services.Navigation;
using Microsoft.Maui.ApplicationModel;

namespace ParentsApp.Services.AppEssential;

/// <summary>
/// 必須系のサービスのインターフェース。以下のような機能を持つ
/// ・アプリバージョン情報の取得
/// ・メンテナンス情報の取得
/// ・OSの組み込みブラウザ遷移（Chrome等）
/// ・アプリ内ブラウザ遷移（Chrome Custom Tabs）
/// ・アプリ内表示用WebView遷移
/// ・アラート表示
///
/// ・・。
/// </summary>
public interface IAppEssentialService
{
    /// <summary>
    /// アプリバージョン情報取得
    /// </summary>
    /// <returns>アプリバージョン情報</returns>
    Task<AppVersionPlatformModel> GetAppVersionAsync();

    /// <summary>
    /// 現在起動しているアプリのバージョンを取得
    /// </summary>
    /// <returns></returns>
    Version GetAppVersion();

    /// <summary>
    /// 強制アップデートが必要か返す
    /// </summary>
    /// <returns></returns>
    Task<bool> IsRequiredForceUpdate();

    /// <summary>
    /// 通知アップデートが必要か返す
    /// </summary>
    /// <returns></returns>
    Task<bool> IsRequiredNotifyUpdate();

    /// <summary>
    /// ストアの遷移先URLを返す
    /// </summary>
    /// <returns>サーバーから返却されたURL</returns>
    Task<string> GetStoreUrl();

    /// <summary>
    /// サーバーからメンテナンス情報を取得する
    /// </summary>
    /// <returns></returns>
    Task<bool> GetMaintenanceStatusAsync();

    /// <summary>
    /// メンテナンス情報を取得
    /// </summary>
    /// <returns></returns>
    bool GetMaintenanceStatus();

    /// <summary>
    /// 外部ブラウザでコンテンツを表示する
    /// </summary>
    /// <param name="url">外部ブラウザで表示するURL</param>
    /// <param name="options">オプション</param>
    /// <returns></returns>
    Task OpenAsync(string url, BrowserLaunchOptions options);

    /// <summary>
    /// アプリ内ブラウザか外部ブラウザでコンテンツを表示する
    /// </summary>
    /// <param name="requestModel">リクエスト情報</param>
    /// <param name="customerNumber">お客様番号</param>
    /// <param name="registStatus">登録状態</param>
    /// <param name="navigationService">ナビゲーションサービス</param>
    /// <param name="isModal">モーダル画面かどうか</param>
    /// <returns>ページ遷移が行われたかどうか</returns>
    Task<string> OpenBrowserOrWebViewAsync(
        WebViewRequestModel requestModel,
        string customerNumber,
        string registStatus,
        INavigationService navigationService,
        bool isModal = false);

    /// <summary>
    /// アプリ内ブラウザか外部ブラウザでコンテンツを表示する
    /// </summary>
    /// <param name="requestModel">リクエスト情報</param>
    /// <param name="displayMethod">表示方法</param>
    /// <param name="requestDisplayPasswordModal">パスワード入力モーダルを表示するかどうか</param>
    /// <param name="customerNumber">お客様番号</param>
    /// <param name="registStatus">登録状態</param>
    /// <param name="navigationService">ナビゲーションサービス</param>
    /// <param name="isModal">モーダル画面かどうか</param>
    /// <returns>ページ遷移が行われたかどうか</returns>
    Task<string> OpenBrowserOrWebViewAsync(
        WebViewRequestModel requestModel,
        string displayMethod,
        bool requestDisplayPasswordModal,
        string customerNumber,
        string registStatus,
        INavigationService navigationService,
        bool isModal = false);

    /// <summary>
    /// アプリ内ブラウザか外部ブラウザでこっそりコメントWebViewを表示する
    /// </summary>
    /// <param name="requestModel">リクエスト情報</param>
    /// <param name="customerNumber">お客様番号</param>
    /// <param name="registStatus">登録状態</param>
    /// <param name="navigationService">ナビゲーションサービス</param>
    /// <param name="isModal">モーダル画面かどうか</param>
    /// <returns>ページ遷移が行われたかどうか</returns>
    Task<string> OpenBrowserOrCommentWebViewAsync(
        WebViewRequestModel requestModel,
        string customerNumber,
        string registStatus,
        INavigationService navigationService,
        bool isModal = false);

    /// <summary>
    /// WebViewを表示する
    /// </summary>
    /// <param name="requestModel">URLなどを格納したリクエストモデル</param>
    /// <param name="navigationService">NavigationService</param>
    /// <param name="isModal">モーダル画面かどうか</param>
    /// <returns></returns>
    Task ShowWebViewAsync(WebViewRequestModel requestModel, INavigationService navigationService, bool isModal = false);

    /// <summary>
    /// コメントするためのWebViewを表示する
    /// </summary>
    /// <param name="requestModel">URLなどを格納したリクエストモデル</param>
    /// <param name="navigationService">Webビューを表示する前の画面を表示させるためのナビゲーションサービス</param>
    /// <param name="isModal">モーダル画面かどうか</param>
    /// <returns></returns>
    Task ShowCommentWebViewAsync(WebViewRequestModel requestModel, INavigationService navigationService, bool isModal = false);

    /// <summary>
    /// アラート出力（OKボタンのみ）
    /// </summary>
    /// <param name="title">タイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="yesButtonLabel">Okボタンの表示label</param>
    /// <returns>表示される処理</returns>
    Task DisplayAlert(string title, string message, string yesButtonLabel);

    /// <summary>
    /// アラート出力（OKボタンとNOボタンを出力）
    /// </summary>
    /// <param name="title">タイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="yesButtonLabel">OKボタンの表示label</param>
    /// <param name="noButtonLabel">Noボタンの表示label</param>
    /// <param name="twoLineChoice">2行での表示を選択（v1.22以上のAPI Levelの場合使用）</param>
    /// <returns>trueかfalse</returns>
    Task<bool> DisplayAlert(string title, string message, string yesButtonLabel, string noButtonLabel, bool twoLineChoice = false);

    /// <summary>
    /// モーダル表示
    /// </summary>
    /// <param name="page">遷移先のページ</param>
    /// <param name="animate">非表示をアニメーションの有無</param>
    Task DisplayPagePopUpView(PopupPage page, bool animate);

    /// <summary>
    /// モーダルを閉じる
    /// </summary>
    Task DisplayFinishPagePopUpView();

    /// <summary>
    /// モーダルを閉じる
    /// </summary>
    Task DisplayFinishPagePopUpView(bool animate);

    /// <summary>
    /// タイトルとメッセージがあるだけのアラート出力（Yesボタンの文字を指定できる。[一応再起動アラート用]）
    /// </summary>
    /// <param name="title">タイトル</param>
    /// <param name="message">メッセージ</param>
    /// <param name="yesButton">yesButtonの表示文字</param>
    /// <returns>trueかfalse</returns>
    Task DisplayRebootMessage(string title, string message, string yesButton);

    /// <summary>
    /// ActionSheet表示
    /// </summary>
    /// <param name="displayArray">表示項目群</param>
    Task<string> DisplayActionSheet(string[] displayArray);
}
