/*
 * Gives app-wide helpers for a MAUI app. One set reads a remote version document to decide on
 * forced or suggested updates, store links and maintenance windows. Another routes a content URL
 * to the system browser or an in-app WebView, optionally through single sign-on, and shows alerts,
 * popups and paged action sheets. Each version check fetches the document anew through
 * GetAppVersionAsync and turns any failure into a "no" answer. URL routing reads a display method
 * from the URL's query through GetQueryValue, dispatches to a browser, SSO or WebView path, and
 * reports the outcome as a numeric string code. WebView paths first fill missing child and
 * interest details from no-auth data or the family key.
 */
using System;
using System.Threading.Tasks;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models.AppInfo;
using ParentsApp.Models.Family;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.RequestProvider;
using ParentsApp.Services.Settings;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Mopups.Pages;
using ParentsApp.Services.ToplevelAlert;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Models;
using ParentsApp.Services.SingleSignOn;
using System.Collections.Generic;

namespace ParentsApp.Services.AppEssential
{
    /// <summary>
    /// Its fields are all readonly and set only at construction, so each call reads current values
    /// from the injected services, the device and the network.
    /// </summary>
    public class AppEssentialService : IAppEssentialService
    {
        /// <summary>
        /// Supplies IsNoAuth, which decides whether AddMeasureParameters takes its defaults from
        /// no-auth data or from the family key.
        /// </summary>
        private readonly IAppCacheService appCacheService;
        /// <summary>
        /// Gives the family key info, with interests and children, that AddMeasureParameters uses
        /// for authenticated users.
        /// </summary>
        private readonly IFamilyKeyService familyKeyService;
        private readonly IRequestProvider requestProvider;
        /// <summary>
        /// DisplayChildren selects which child's grade and serial AddMeasureParameters fills into a
        /// request.
        /// </summary>
        private readonly ISettingsService settingsService;
        /// <summary>
        /// Labels added as the first and last rows of a paged action sheet in DisplayActionSheet; a
        /// chosen row equal to one of them moves the page instead of being returned.
        /// </summary>
        const string ADDRESS_SHEET_BACK = "前にもどる";
        const string ADDRESS_SHEET_NEXT = "もっと見る";
        /// <summary>
        /// Page size for DisplayActionSheet; lists at or below this length are shown in a single
        /// sheet.
        /// </summary>
        const int ADDRESS_DISPLAY_COUNT = 50;
        /// <summary>
        /// The only AppMaintenanceInfo.IsDisplay value that turns the maintenance check on; any
        /// other non-empty value yields false.
        /// </summary>
        private readonly string checkMaintenanceYes = "1";
        private readonly AppVersionPlatformModel versions;
       
        public AppEssentialService(
            IAppCacheService appCacheService,
            IFamilyKeyService familyKeyService,
            IRequestProvider requestProvider,
            ISettingsService settingsService)
        {
            this.appCacheService = appCacheService;
            this.familyKeyService = familyKeyService;
            this.requestProvider = requestProvider;
            this.settingsService = settingsService;
        }

        /// <summary>
        /// Reads the installed app's version from the platform; both update checks compare the
        /// server's versions against it.
        /// </summary>
        public Version GetAppVersion()
        {
            return AppInfo.Version;
        }

        public virtual async Task<AppVersionPlatformModel> GetAppVersionAsync()
        {
            // Appends the current time as a 24-hour HHmmss query, e.g. 14:05:09 gives "?140509",
            // so the URL differs from second to second. Every call makes its own request, so
            // IsRequiredForceUpdate, IsRequiredNotifyUpdate, GetStoreUrl and
            // GetMaintenanceStatusAsync each fetch separately.
            string url = App.AppConfigs.AppVersionCheckUrl +
                "?" + DateTime.Now.ToString("HHmmss");
            string combineUrl = UriHelper.CombineUri(url);

            return await requestProvider.GetAsync<AppVersionPlatformModel>(combineUrl, "");
        }

        /// <summary>
        /// アプリの更新が必要かを返却する
        /// </summary>
        /// <returns>True:強制バージョンアップが必要 / False:強制バージョンアップが不必要 </returns>
        public async Task<bool> IsRequiredForceUpdate()
        {
            // Any failure is swallowed and reported as false, so a broken version document reads
            // as no update required. This covers a network error, a missing platform block, or a
            // version string that Version cannot parse.
            try
            {
                var versions = await GetAppVersionAsync();
                if (versions == null)
                {
                    return false;
                }

                // Platforms other than Android and iOS match neither branch and get false.
                if (DeviceUtils.IsAndroid())
                {
                    var forceUpdateVersion = new Version(versions.AndroidVersions.ForceUpdateVersion);
                    // Positive only when the server's force-update version is newer. Server 2.1.0
                    // against installed 2.0.5 gives 1 and returns true; an equal version gives 0
                    // and falls through to false.
                    if (forceUpdateVersion.CompareTo(GetAppVersion()) > 0)
                    {
                        return true;
                    }
                }
                else if (DeviceUtils.IsIOS())
                {
                    var forceUpdateVersion = new Version(versions.IosVersions.ForceUpdateVersion);
                    if (forceUpdateVersion.CompareTo(GetAppVersion()) > 0)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// アプリの更新が必要かを返却する
        /// </summary>
        /// <returns>True:手動アップデートが必要 / False:手動アップデートが不必要 </returns>
        public async Task<bool> IsRequiredNotifyUpdate()
        {
            // Same flow as IsRequiredForceUpdate but compares against each platform's
            // NotificationVersion, so a build can fall below this threshold without being forced
            // to update.
            try
            {
                var versions = await GetAppVersionAsync();
                if (versions == null)
                {
                    return false;
                }

                if (DeviceUtils.IsAndroid())
                {
                    var notificationVersion = new Version(versions.AndroidVersions.NotificationVersion);
                    if (notificationVersion.CompareTo(GetAppVersion()) > 0)
                    {
                        return true;
                    }
                }
                else if (DeviceUtils.IsIOS())
                {
                    var forceUpdateVersion = new Version(versions.IosVersions.NotificationVersion);
                    if (forceUpdateVersion.CompareTo(GetAppVersion()) > 0)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// ストアURLを返却する
        /// </summary>
        /// <returns>ストアURL</returns>
        public async Task<string> GetStoreUrl()
        {
            // Stays empty when the fetch fails, when it returns null (the member access then
            // throws and is caught), or when the platform is neither Android nor iOS.
            var storeUrl = string.Empty;
            try
            {
                var versions = await GetAppVersionAsync();

                if (DeviceUtils.IsAndroid())
                {
                    storeUrl = versions.AndroidVersions.StoreUrl;
                }
                else if (DeviceUtils.IsIOS())
                {
                    storeUrl = versions.IosVersions.StoreUrl;
                }
            }
            catch (Exception)
            {
            }
            return storeUrl;
        }

        /// <summary>
        /// メンテナンス情報の表示開始日時・表示終了日時に従い、現在の日時が範囲内の場合はメンテナンス中画面の表示(TRUE)に切り替える
        /// </summary>
        /// <returns>True:メンテナンス画面表示処理 / False:メンテナンス画面非表示処理</returns>
        public async Task<bool> GetMaintenanceStatusAsync()
        {
            try
            {
                // A null document and a null AppMaintenanceInfo both give a null appInfo, which
                // the next check turns into false.
                var appInfo = (await GetAppVersionAsync())?.AppMaintenanceInfo;

                if (string.IsNullOrEmpty(appInfo?.IsDisplay))
                {
                    return false;
                }

                if (appInfo?.IsDisplay == checkMaintenanceYes)
                {
                    // Without both dates, IsDisplay alone decides and maintenance shows with no
                    // time limit; with both, the current time must lie strictly between them.
                    if(!string.IsNullOrEmpty(appInfo?.DisplayStartDateAndTime) && !string.IsNullOrEmpty(appInfo?.DisplayEndDateAndTime))
                    {
                        DateTime startTimeNow = DateTime.Now;

                        // CompareTo returns 1 only when now is later than the start, so a time
                        // equal to or before the start gives false. With start 10:00 and end
                        // 12:00, 11:00 gives true and 12:00 gives false at the end check. An
                        // unparsable date throws and is caught below as false.
                        if (startTimeNow.CompareTo(DateTime.Parse(appInfo?.DisplayStartDateAndTime)) != 1)
                        {
                            return false;
                        }

                        DateTime endTimeNow = DateTime.Now;

                        if (endTimeNow.CompareTo(DateTime.Parse(appInfo?.DisplayEndDateAndTime)) != -1)
                        {
                            return false;
                        }
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// メンテナンス情報の表示開始日時・表示終了日時に従い、現在の日時が範囲内の場合はメンテナンス中画面の表示(TRUE)に切り替える
        /// </summary>
        /// <returns>True:メンテナンス画面表示処理 / False:メンテナンス画面非表示処理</returns>
        public bool GetMaintenanceStatus()
        {
            // Runs the async check on a thread-pool thread and blocks the caller until it
            // finishes. It returns the same answer as GetMaintenanceStatusAsync but holds the
            // calling thread for the whole network request.
            return Task.Run(async () => await GetMaintenanceStatusAsync()).Result;
        }

        public virtual async Task OpenAsync(string url, BrowserLaunchOptions options)
        {
            // A null or empty URL is ignored rather than passed to Browser.OpenAsync.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            await Browser.OpenAsync(url, options);
        }

        /// <summary>
        ///  外部アプリで開くかアプリ内WebViewを開くかしてURLを表示
        /// </summary>
        /// <param name="webViewRequest">URL・画面タイトル</param>
        /// <param name="customerNumber">お客さま番号</param>
        /// <param name="registrationStatus">登録情報</param>
        /// <param name="isModal">モーダル化 True: モーダル化する / False:モーダル化しない</param>
        /// <returns>レスポンスコード ブラウザ表示：0 / SSO認証成功：1 / WebView表示：2 / SSO認証失敗：3 / ブラウザSSO認証失敗：6</returns>
        public virtual async Task<string> OpenBrowserOrWebViewAsync(
            WebViewRequestModel  webViewRequest,
            string customerNumber, 
            string registrationStatus,
            INavigationService navigationService,
            bool isModal = false)
        {
            // Takes the display method from the URL's own query and always asks for the
            // password-modal behaviour, then defers to the full overload.
            var pressMethod = this.GetQueryValue(webViewRequest.ContentUrl, Const.QUERY_PARAM_KEY_VIEWER);
            return await this.OpenBrowserOrWebViewAsync(webViewRequest, pressMethod, true, customerNumber, registrationStatus, navigationService, isModal);
        }

        /// <summary>
        /// 外部アプリで開くかアプリ内WebViewを開くかしてURLを表示
        /// </summary>
        /// <param name="webViewRequest">URL・画面タイトル</param>
        /// <param name="displayMethod">表示方法</param>
        /// <param name="requestDisplayPasswordModal">パスワードモーダルを表示を行うか True: 表示を行う　</param>
        /// <param name="customerNumber">お客さま番号</param>
        /// <param name="registrationStatus">登録情報</param>
        /// <param name="isModal">モーダル化 True: モーダル化する / False:モーダル化しない</param>
        /// <returns>レスポンスコード ブラウザ表示：0 / SSO認証成功：1 / WebView表示：2 / SSO認証失敗：3 / ブラウザSSO認証失敗：6</returns>
        public virtual async Task<string> OpenBrowserOrWebViewAsync(
            WebViewRequestModel webViewRequest,
            string displayMethod,
            bool requestDisplayPasswordModal,
            string customerNumber, 
            string registrationStatus,
            INavigationService navigationService,
            bool isModal = false)
        {
            // Display methods are matched exactly. An empty or unknown value, including that of a
            // URL with no query, falls through to the plain WebView and code 2.
            if (displayMethod == Const.QUERY_PARAM_VALUE_BROWSER_VIEWER)
            {
                var options = new BrowserLaunchOptions()
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show
                };

                await this.OpenAsync(webViewRequest.ContentUrl, options);
                return "0";
            }
            else if (displayMethod == Const.QUERY_PARAM_VALUE_SSO_VIEWER)
            {
                return await ShowWebViewWithSsoAsync(webViewRequest, customerNumber, registrationStatus, navigationService, isModal, requestDisplayPasswordModal);
            }
            else if (displayMethod == Const.QUERY_PARAM_VALUE_BROWSER_SSO_VIEWER)
            {
                return await ShowBrowserWithSsoAsync(webViewRequest, customerNumber, registrationStatus, requestDisplayPasswordModal);
            }
            await ShowWebViewAsync(webViewRequest, navigationService, isModal);
            return "2";
        }

        /// <summary>
        /// 外部アプリで開くかアプリ内WebViewを開くかしてURLを表示
        /// </summary>
        /// <param name="requestModel">URL・画面タイトル</param>
        /// <param name="customerNumber">お客様番号</param>
        /// <param name="registrationStatus">登録状態</param>
        /// <param name="isModal">モーダル化 True: モーダル化する / False:モーダル化しない</param>
        /// <returns></returns>
        public virtual async Task<string> OpenBrowserOrCommentWebViewAsync(
            WebViewRequestModel requestModel, 
            string customerNumber, 
            string registrationStatus,
            INavigationService navigationService,
            bool isModal = false)
        {
            // Same dispatch as OpenBrowserOrWebViewAsync, but the browser SSO path keeps its
            // default requestDisplayPasswordModal of true. The WebView paths open the comment
            // variants, whose SSO version has no plain-WebView fallback when session details are
            // missing.
            var displayMethod = GetQueryValue(requestModel.ContentUrl, Const.QUERY_PARAM_KEY_VIEWER);

            // ブラウザ起動
            if (displayMethod == Const.QUERY_PARAM_VALUE_BROWSER_VIEWER)
            {
                var options = new BrowserLaunchOptions()
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show
                };

                await this.OpenAsync(requestModel.ContentUrl, options);
                return "0";
            }
            // WebView(SSO)起動
            else if (displayMethod == Const.QUERY_PARAM_VALUE_SSO_VIEWER)
            {
                return await ShowCommentWebViewWithSsoAsync(requestModel, customerNumber, registrationStatus, navigationService, isModal);
            }
            // ブラウザ起動(SSO)
            else if (displayMethod == Const.QUERY_PARAM_VALUE_BROWSER_SSO_VIEWER)
            {
                return await ShowBrowserWithSsoAsync(requestModel, customerNumber, registrationStatus);
            }

            // WebView起動(SSO無)
            await ShowCommentWebViewAsync(requestModel, navigationService, isModal);
            return "2";
        }

        /// <summary>
        /// WebViewを開く
        /// </summary>
        /// <param name="webViewRequestModel">URL・画面タイトル</param>
        /// <param name="navigationService"></param>
        /// <param name="isModal">モーダル化 True: モーダル化する / False:モーダル化しない</param>
        /// <returns>Task</returns>
        public virtual async Task ShowWebViewAsync(WebViewRequestModel webViewRequestModel, INavigationService navigationService, bool isModal = false)
        {
            // Web側⇒Appの遷移に必要なSKU情報等を保持する
            CommunityUtil.GetInfoForDisplayCommunityFromWebview(webViewRequestModel);

            // Runs after CommunityUtil has read the untouched model, and fills missing interests
            // and child details before navigating. The false flag is the only difference from
            // ShowCommentWebViewAsync.
            var requestModel = await AddMeasureParameters(webViewRequestModel);

            await navigationService.NavigateToWebViewAsync(requestModel, false, isModal);
        }

        /// <summary>
        /// コメント用WebViewを開く
        /// </summary>
        /// <param name="webViewRequestModel">URL・画面タイトル</param>
        /// <param name="navigationService"></param>
        /// <param name="isModal">モーダル化 True: モーダル化する / False:モーダル化しない</param>
        /// <returns>Task</returns>
        public virtual async Task ShowCommentWebViewAsync(WebViewRequestModel webViewRequestModel, INavigationService navigationService, bool isModal = false)
        {
            // Web側⇒Appの遷移に必要なSKU情報等を保持する
            CommunityUtil.GetInfoForDisplayCommunityFromWebview(webViewRequestModel);
            // Same steps as ShowWebViewAsync; passing true to NavigateToWebViewAsync is what sets
            // this view apart.
            var requestModel = await AddMeasureParameters(webViewRequestModel);

            await navigationService.NavigateToWebViewAsync(requestModel, true, isModal);
        }

        /// <summary>
        /// webviewに渡すパラメータを取得する
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private async Task<WebViewRequestModel> AddMeasureParameters(WebViewRequestModel model)
        {
            // Changes and returns the same model instance, filling only fields still null or
            // empty, so values the caller set win. IsNoAuth picks the source: local no-auth data
            // or the family key.
            if (appCacheService.IsNoAuth)
            {
                if (model.ParentInterest == null)
                {
                    model.ParentInterest = AccountUtil.GetNoAuthInterests();
                }
                var noAuthChildren = AccountUtil.GetNoAuthChildren();
                if (string.IsNullOrEmpty(model.SelectedChildGrades))
                {
                    // The child is looked up by settingsService.DisplayChildren; the ?. guards
                    // only against a null entry at that position.
                    model.SelectedChildGrades = noAuthChildren[settingsService.DisplayChildren]?.ProductLineCode;
                }
                if (string.IsNullOrEmpty(model.SelectedChildSerial))
                {
                    model.SelectedChildSerial = noAuthChildren[settingsService.DisplayChildren]?.ChildSerial;
                }
            }
            else
            {
                // Fetched on every authenticated call, even when no field needs filling.
                FamilyKeyInfoResponseDataModel familyKey = await familyKeyService.PopFamilyKeyInfoAsync();
                if (model.ParentInterest == null)
                {
                    model.ParentInterest = familyKey.Interests;
                }
                if (string.IsNullOrEmpty(model.SelectedChildGrades))
                {
                    model.SelectedChildGrades = familyKey.Children[settingsService.DisplayChildren]?.ProductLineCode;
                }
                if (string.IsNullOrEmpty(model.SelectedChildSerial))
                {
                    model.SelectedChildSerial = familyKey.Children[settingsService.DisplayChildren]?.ChildSerial;
                }
            }
            return model;
        }


        /// <summary>
        /// Alert表示を行う：共通処理
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ本文</param>
        /// <param name="yesButtonLabel">承認ボタン文言</param>
        /// <returns>Task</returns>
        public virtual Task DisplayAlert(string title, string message, string yesButtonLabel)
        {
            // On iOS, while any Mopups popup is open, the alert goes through the globally
            // registered IToplevelAlertService; otherwise MainPage shows it.
            if (Mopups.Services.MopupService.Instance.PopupStack.Count > 0 && DeviceUtils.IsIOS())
            {
                return DependencyService.Resolve<IToplevelAlertService>(DependencyFetchTarget.GlobalInstance).ShowToplevelAlert(title, message, yesButtonLabel);
            }
            else
            {
                return Application.Current.MainPage.DisplayAlert(title, message, yesButtonLabel);
            }
        }

        /// <summary>
        /// Alert表示を行う：共通処理
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ本文</param>
        /// <param name="yesButtonLabel">承諾ボタン</param>
        /// <param name="noButtonLabel">別ボタン</param>
        /// <returns>タスク</returns>
        public virtual Task<bool> DisplayAlert(string title, string message, string yesButtonLabel, string noButtonLabel, bool twoLineChoice = false)
        {

            // On Android the button labels are padded with Const.ZENKAKU_SPACE: one on the yes
            // label, and on the no label one when twoLineChoice is set, two otherwise. For
            // example, "No" becomes "No" plus two of them. Other platforms get the labels
            // unchanged.
            if (DeviceUtils.IsAndroid())
            {
                yesButtonLabel += Const.ZENKAKU_SPACE;

                if (twoLineChoice)
                {
                    noButtonLabel += Const.ZENKAKU_SPACE;
                }
                else
                {
                    noButtonLabel = noButtonLabel + Const.ZENKAKU_SPACE + Const.ZENKAKU_SPACE;
                }
            }

            return Application.Current.MainPage.DisplayAlert(title, message, yesButtonLabel, noButtonLabel);
        }
        /// <summary>
        /// URL文字列からクエリの値を取得する
        /// </summary>
        /// <param name="url">URL文字列</param>
        /// <param name="key">クエリのキー</param>
        /// <returns>指定したキーの値</returns>
        protected string GetQueryValue(string url, string key)
        {
            // Returns empty for a null or empty URL, a URL without '?', or a missing key; values
            // come back as written, with no URL decoding.
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }

            // URLにクエリがついていない場合
            var queryCount = url.Split('?');
            if (queryCount.Length == 1)
            {
                return string.Empty;
            }

            key += "=";
            // Only the text between the first and second '?' is searched, and a fragment stays on
            // the last value. With key "k", "a?k=v&z=1" gives "v", and "a?k=v#top" gives "v#top".
            var queryValues = queryCount[1].Split('&');

            foreach (var queryValue in queryValues)
            {
                // The pair must start with "key=", so the key "viewer" does not match
                // "xviewer=..."; the first matching pair wins.
                if (queryValue.StartsWith(key, StringComparison.Ordinal))
                {
                    // Only the leading "key=" is removed.
                    return queryValue.Substring(key.Length);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// webviewのsetting_navigateを指定し、WebViewでSSO処理含んだ遷移を行う
        /// </summary>
        /// <param name="webViewRequestModel"></param>
        /// <param name="customerNumber">お客様番号</param>
        /// <param name="registrationStatus">登録状態</param>
        /// <param name="navigationService">ナビゲーションサービスを渡す</param>
        /// <param name="isModal">モーダル化 True: モーダル化する / False:モーダル化しない</param>
        /// <param name="requestDisplayPasswordModal">SSO認証済み判定がない場合の挙動　パスワードモーダルを表示を行うか True: 表示を行う　</param>
        /// <returns>SSO処理の結果を返す レスポンスコード SSO認証成功：1 / WebView表示：2 / SSO認証失敗：3</returns>
        protected virtual async Task<string> ShowWebViewWithSsoAsync(WebViewRequestModel webViewRequestModel, string customerNumber, string registrationStatus, INavigationService navigationService, bool isModal = false, bool requestDisplayPasswordModal = true)
        {
            // SSO is tried only for a member with a customer number; anyone else gets the plain
            // WebView and code 2.
            if (!string.IsNullOrEmpty(customerNumber) && registrationStatus == Const.REGISTER_STATUS_MEMBER)
            {
                // The session key and auth ids are read right after construction. If either is
                // empty, requestDisplayPasswordModal chooses between code 3 and a plain WebView
                // with code 2.
                var pickUpLinkSso = new ChildSingleSignOnService(customerNumber);
                
                // 連携情報が取得できなかった場合
                if (string.IsNullOrEmpty(pickUpLinkSso.SessionKeyId) || string.IsNullOrEmpty(pickUpLinkSso.SessionAuthId))
                {
                    // SSO認証済み判定がない場合の挙動が「認証パスワードモーダルを表示しない場合」　WebViewを開く 
                    if(!requestDisplayPasswordModal)
                    {
                        await ShowWebViewAsync(webViewRequestModel,navigationService, isModal);
                        return "2";
                    }

                    // 注意ポップアップ表示
                    return "3";
                }

                // Execute turns the content URL into a linked URL. ContentUrl is replaced only
                // when that result is non-empty, so on code 3 the model still holds its original
                // URL.
                var bcContentUrl = await pickUpLinkSso.Execute(webViewRequestModel.ContentUrl);
                // URLが正常に連携できなかった場合
                if (string.IsNullOrEmpty(bcContentUrl))
                {
                    // 注意ポップアップ表示
                    return "3";
                }
                else
                {
                    // 連携URLを設定
                    webViewRequestModel.ContentUrl = bcContentUrl;
                }

                // SSO連携したWebViewを開く
                await ShowWebViewAsync(webViewRequestModel, navigationService, isModal);
                return "1";
            }
            await ShowWebViewAsync(webViewRequestModel, navigationService, isModal);
            return "2";
        }

        /// <summary>
        /// レビュー用クエリつきでwebviewのsetting_navigateを指定し、WebViewでSSO処理含んだ遷移を行う
        /// </summary>
        /// <param name="requestModel"></param>
        /// <param name="customerNumber">お客様番号</param>
        /// <param name="registrationStatus">登録状態</param>
        /// <param name="navigationService">ナビゲーションサービスを渡す</param>
        /// <param name="isModal">モーダル化 True: モーダル化する / False:モーダル化しない</param>
        /// <returns>SSO処理の結果を返す レスポンスコード SSO認証成功：1 / WebView表示：2 / SSO認証失敗：3</returns>
        protected virtual async Task<string> ShowCommentWebViewWithSsoAsync(
            WebViewRequestModel requestModel, 
            string customerNumber, 
            string registrationStatus, 
            INavigationService navigationService,
            bool isModal = false)
        {
            if (!string.IsNullOrEmpty(customerNumber) && registrationStatus == Const.REGISTER_STATUS_MEMBER)
            {
                // Unlike ShowWebViewWithSsoAsync, missing session ids always give code 3 here,
                // with no WebView fallback.
                var pickUpLinkSso = new ChildSingleSignOnService(customerNumber);

                // 連携情報が取得できなかった場合
                if (string.IsNullOrEmpty(pickUpLinkSso.SessionKeyId) || string.IsNullOrEmpty(pickUpLinkSso.SessionAuthId))
                {
                    // 注意ポップアップ表示
                    return "3";
                }

                // ContentUrl is overwritten before the emptiness check, so when code 3 is returned
                // below, the caller's model no longer holds its original URL.
                requestModel.ContentUrl = await pickUpLinkSso.Execute(requestModel.ContentUrl);
                // URLが正常に連携できなかった場合
                if (string.IsNullOrEmpty(requestModel.ContentUrl))
                {
                    // 注意ポップアップ表示
                    return "3";
                }

                // SSO連携したWebViewを開く
                await ShowCommentWebViewAsync(requestModel, navigationService, isModal);
                return "1";
            }

            // WebViewを開く
            await ShowCommentWebViewAsync(requestModel, navigationService, isModal);
            return "2";
        }

        /// <summary>
        /// webviewのsetting_navigateを指定し、端末ブラウザでSSO処理含んだ遷移を行う
        /// </summary>
        /// <param name="webViewRequestModel"></param>
        /// <param name="customerNumber">お客様番号</param>
        /// <param name="registrationStatus">登録状態</param>
        /// <param name="requestDisplayPasswordModal">SSO認証済み判定がない場合の挙動　パスワードモーダルを表示を行うか True: 表示を行う　</param>
        /// <returns>SSO処理の結果を返す レスポンスコード ブラウザ表示：0 / SSO認証成功：1 / 非会員ブラウザ表示：2 / SSO認証失敗：6</returns>
        protected virtual async Task<string> ShowBrowserWithSsoAsync(WebViewRequestModel webViewRequestModel, string customerNumber, string registrationStatus, bool requestDisplayPasswordModal = true)
        {
            // Codes here differ from the WebView path: 6 marks a failed browser SSO, and a
            // non-member browser open reports 2.
            if (!string.IsNullOrEmpty(customerNumber) && registrationStatus == Const.REGISTER_STATUS_MEMBER)
            {
                // When session ids are missing, the unlinked URL opens in the browser with code 0
                // only if requestDisplayPasswordModal is false; otherwise nothing opens and 6 is
                // returned.
                var pickUpLinkSso = new ChildSingleSignOnService(customerNumber);

                // 連携情報が取得できなかった場合
                if (string.IsNullOrEmpty(pickUpLinkSso.SessionKeyId) || string.IsNullOrEmpty(pickUpLinkSso.SessionAuthId))
                {
                    // SSO認証済み判定がない場合の挙動が「認証パスワードモーダルを表示しない場合」ブラウザを開く 
                    if(!requestDisplayPasswordModal)
                    {
                        var options = new BrowserLaunchOptions()
                        {
                            LaunchMode = BrowserLaunchMode.SystemPreferred,
                            TitleMode = BrowserTitleMode.Show
                        };

                        await this.OpenAsync(webViewRequestModel.ContentUrl, options);
                        return "0";
                    }

                    // パスワード入力モーダルを表示
                    return "6";
                }

                // On success the linked URL opens in the system browser, and the model's
                // ContentUrl is left unchanged.
                var ssoBrowserUrl = await pickUpLinkSso.Execute(webViewRequestModel.ContentUrl);
                // URLが正常に連携できなかった場合
                if (string.IsNullOrEmpty(ssoBrowserUrl))
                {
                    // 注意ポップアップ表示
                    return "6";
                }

                var options2 = new BrowserLaunchOptions()
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show
                };

                await this.OpenAsync(ssoBrowserUrl, options2);
                return "1";
            }
            else
            {
                var options = new BrowserLaunchOptions()
                {
                    LaunchMode = BrowserLaunchMode.SystemPreferred,
                    TitleMode = BrowserTitleMode.Show
                };

                await this.OpenAsync(webViewRequestModel.ContentUrl, options);
                return "2";
            }
        }

        /// <summary>
        /// モーダル内モーダルを出す
        /// </summary>
        /// <param name="popupView"></param>
        /// <param name="animate"></param>
        /// <returns></returns>
        public virtual async Task DisplayPagePopUpView(PopupPage popupView, bool animate)
        {
            // Pushes on top of any popup already on the Mopups stack; the
            // DisplayFinishPagePopUpView overloads close them again.
            await Mopups.Services.MopupService.Instance.PushAsync(popupView, animate);
        }

        /// <summary>
        /// モーダルを閉じる　：　アニメーションフラグ　デフォルト有り
        /// </summary>
        /// <returns></returns>
        public virtual async Task DisplayFinishPagePopUpView()
        {
            // Closes every popup on the Mopups stack at once. Failures go to ICrashlyticsService
            // when one is registered and are otherwise dropped.
            try
            {
                // 繰り返し処理は危険なので他でPUSHなどしないように注意する
                await Mopups.Services.MopupService.Instance.PopAllAsync();
            }
            catch (Exception ex)
            {
                var crashlytics = DependencyService.Get<ICrashlyticsService>();
                crashlytics?.RecordException(ex);
            }
        }

        /// <summary>
        /// モーダルを閉じる　：　アニメーションフラグを指定しない場合は、falseで挙動する
        /// </summary>
        /// <returns></returns>
        public virtual async Task DisplayFinishPagePopUpView(bool animate)
        {
            // Closes only the top popup and does nothing on an empty stack, so callers need not
            // check first. Errors are recorded like in the parameterless overload.
            try
            {
                // モーダル以外が遷移先にあった場合はアニメーションがうまく動かないのでフラグで制御する
                if (Mopups.Services.MopupService.Instance.PopupStack.Count > 0)
                {
                    await Mopups.Services.MopupService.Instance.PopAsync(animate);
                }
            }
            catch (Exception ex)
            {
                var crashlytics = DependencyService.Get<ICrashlyticsService>();
                crashlytics?.RecordException(ex);
            }
        }

        /// <summary>
        /// アプリを再起動してくださいの旨のアラートを表示する（閉じても再度表示する）
        /// </summary>
        public virtual async Task DisplayRebootMessage(string title, string message, string yesButton)
        {
            // Shows the same alert again each time it is dismissed and never leaves the loop, so
            // the returned Task never completes and code awaiting it does not go on.
            while (true)
            {
                await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(title, message, yesButton);
            }
        }

        /// <summary>
        ///ActionSheetを表示する。
        ///50件ごとにフッターに「もっと見る」を追加し、更に表示する際にActionSheetの一覧を更新する。
        /// </summary>
        /// <returns>選択した文言、キャンセルボタンならCancel、選択無しで戻る場合はNull</returns>
        public async Task<string> DisplayActionSheet(string[] displayArray)
        {
            // An empty array returns an empty string without showing any sheet.
            if (displayArray.Length == 0)
            {
                return string.Empty;
            }

            // Android、50件以下ならもっと見るは表示しない
            if (DeviceUtils.IsAndroid() || displayArray.Length <= ADDRESS_DISPLAY_COUNT)
            {
                return await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayActionSheet(null, Const.CANCEL, null, displayArray);
            }

            int startIndex = 0;

            List<string> displayList;
            string action;
            // Each pass builds one page: a back row when not on the first page, up to 50 items,
            // and a next row when items remain. With 120 items the pages are 0-49 plus next, then
            // back plus 50-99 plus next, then back plus 100-119 with no next.
            while (true)
            {
                displayList = new List<string>();

                if (startIndex > 0)
                {
                    displayList.Add(ADDRESS_SHEET_BACK);
                }

                var endIndex = startIndex + ADDRESS_DISPLAY_COUNT;
                var isNext = true;

                // Using <= means an exact multiple adds no empty page: with 100 items the second
                // page ends at index 100 and shows no next row. A larger endIndex, such as 150 for
                // 120 items, is clamped to the length.
                if (displayArray.Length <= endIndex)
                {
                    endIndex = displayArray.Length;
                    isNext = false;
                }

                // The range copies items from startIndex up to, but not including, endIndex.
                displayList.AddRange(displayArray[startIndex..endIndex]);

                if (isNext)
                {
                    displayList.Add(ADDRESS_SHEET_NEXT);
                }

                // IOS
                action = await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayActionSheet(null, Const.CANCEL, null, displayList.ToArray());

                // Back and next move the window by one page and show the sheet again. startIndex
                // rises only after a next row was offered and falls only after a back row was, so
                // it stays within the list. An item whose text equals either label is treated as
                // paging too.
                if (action == ADDRESS_SHEET_BACK)
                {
                    startIndex -= ADDRESS_DISPLAY_COUNT;
                }
                else if (action == ADDRESS_SHEET_NEXT)
                {
                    startIndex += ADDRESS_DISPLAY_COUNT;
                }
                else
                {
                    break;
                }
            }

            // Holds the chosen item text, Const.CANCEL, or null, but never the back or next label.
            return action;
        }
    }
}
