/*
 * Runs the account deletion screen. The delete command asks the user to confirm and then calls the
 * account service with the session id. A non-empty response moves the user to the start-up screen
 * and resets stored settings, keeping the device token and notification flags. It then clears
 * caches, the badge and the auth-flag cookie. IsTapped is raised while a command runs so both
 * command predicates report false, and page-view tracking is sent from InitializeAsync.
 */
using System.Windows.Input;
using ParentsApp.Services.Account;
using ParentsApp.Services.CookieStore;
using ParentsApp.Services.Notification;
using CommonConst = ParentsApp.Common.Const;

namespace ParentsApp.ViewModels;

public class AccountDeletionViewModel : Base.ViewModelBase
{
    /// <summary>
    /// Injected service used only by DeleteAsync to perform the deletion call.
    /// </summary>
    private readonly IAccountService accountService;
    private bool isTapped;
    /// <summary>
    /// Screen id and name sent to both Tealium and CALMEREX for the page-view event.
    /// </summary>
    private readonly string viewId = "16.1.9";
    private readonly string viewName = "del_account";
    private readonly string eventName = "event_del_account";
    
    public AccountDeletionViewModel(IAccountService accountService)
    {
        this.accountService = accountService;
    }


    /// <summary>
    /// 退会でエラーがでた場合にエラーモーダルでOKを押せるように状態を保持する
    /// </summary>
    public bool IsTapped
    {
        get { return isTapped; }
        // Raising change notification lets bound UI react while a command body is running.
        set { isTapped = value; this.RaisePropertyChanged(() => IsTapped); }
    }

    #region コマンド定義

    /// <summary>
    /// 退会をクリック時に呼び出されるコマンド
    /// </summary>
    public ICommand DeleteCommand
    {
        get
        {
            return new Command(async () =>
            {
                // Set before awaiting so the predicate (IsConnected & !IsTapped) reports false
                // during the confirmation and deletion, and reset to false once they finish.
                IsTapped = true;

                await DeleteAsync();

                IsTapped = false;
                ((Command)DeleteCommand).ChangeCanExecute();
            },
            () =>
            {
                //インターネットに接続している状態、IsTappedがflaseのとき
                return IsConnected & !IsTapped;
            });
        }
    }

    /// <summary>
    /// 退会に関する問い合わせはこちらのURLをクリック時に呼び出されるコマンド
    /// </summary>
    public ICommand OpenUrlCommand
    {
        get
        {
            return new Command(async () =>
            {
                // Same guard as DeleteCommand, held while the inquiry page is opened.
                IsTapped = true;

                await OpenUrlAsync();

                IsTapped = false;
                ((Command)OpenUrlCommand).ChangeCanExecute();
            },
            () =>
            {
                //インターネットに接続している状態、IsTappedがflaseのとき
                return IsConnected & !IsTapped;
            });
        }
    }

    /// <summary>
    /// キャンセルをクリック時に呼び出されるコマンド
    /// </summary>
    public ICommand CancelCommand =>
        new Command(BackPage);

    #endregion

    #region 初期処理

    /// <summary>
    /// 初期処理
    /// </summary>
    public override async Task InitializeAsync(object navigationData)
    {
        await base.InitializeAsync(navigationData);

        TealiumSettings.TrackViewIdName(viewId, viewName);
        // The same screen id and name go to both tracking calls, once per initialization.
        DependencyService.Get<Services.Calmerex.ICalmerexService>().ViewIdName(viewId, viewName);


    }

    #endregion

    #region メソッド

    /// <summary>
    /// 戻るボタンクリック時処理
    /// </summary>
    public void BackPage()
    {
        NavigationService.NavigateToPreviousPage();
    }

    /// <summary>
    /// 会員退会処理
    /// </summary>
    private async Task DeleteAsync()
    {
        // The confirmation is shown outside the try; if the user rejects it, result is false and
        // the method ends with no call and no tracking.
        var result = await AppEssentialService
            .DisplayAlert(CommonConst.DELETE_ACCOUNT_POPUP_TITLE, CommonConst.DELETE_ACCOUNT_POPUP_COMMENT, CommonConst.POPUP_ACCEPT, CommonConst.POPUP_REJECT, false);

        try
        {
            if (result)
            {
                // Tealium計測
                TealiumSettings.TrackEvent(eventName, null);

                // Success is judged only by a non-empty response string; a null or empty string
                // leads to the failure alert below.
                var response = await accountService.DeleteAccountAsync(Session.Id);

                if (!string.IsNullOrEmpty(response))
                {
                    await AppEssentialService.DisplayAlert("アカウントを削除しました", "ご利用ありがとうございました。", "完了");
                    await NavigationService.NavigateToAsync<StartUpViewModel>();
                    // Removing the back stack after moving to the start-up screen stops the user
                    // from navigating back into signed-in pages.
                    await NavigationService.RemoveBackStackAsync();

                    // 退会後もDev端末に課題通知できるように、DeviceTokenは保持して、未認証許可を再表示させないLocalへ移設
                    var devicetoken = SettingsService.AuthDeviceToken;

                    // The five notification flags are read before Clear so they can be written
                    // back afterwards; without this snapshot they would be reset with every other
                    // setting.
                    var isnotificationenabled = SettingsService.IsNotificationEnabled;
                    bool isNotificationCommunityEnable = SettingsService.IsCommunityNotificationEnabled;
                    bool isNotificationSLearningEnable = SettingsService.IsSLearningNotificationEnabled;
                    bool isNotificationCLearningEnable = SettingsService.IsCLearningNotificationEnabled;
                    bool isNotificationConnectionTalkEnable = SettingsService.IsConnectionTalkNotificationEnabled;

                    // Wipes stored settings; the restore assignments below depend on running after
                    // this await.
                    await SettingsService.Clear();

                    SettingsService.AuthDeviceToken = devicetoken;
                    SettingsService.IsNotificationEnabled = isnotificationenabled;
                    SettingsService.IsCommunityNotificationEnabled = isNotificationCommunityEnable;
                    SettingsService.IsSLearningNotificationEnabled = isNotificationSLearningEnable;
                    SettingsService.IsCLearningNotificationEnabled = isNotificationCLearningEnable;
                    SettingsService.IsConnectionTalkNotificationEnabled = isNotificationConnectionTalkEnable;
                    AppCacheService.ClearCaches();
                    AppCacheService.ChangeAccountState();
                    DependencyService.Get<INotificationService>().ClearBadge();
                    // Overwrites the auth-flag cookie with an empty value on the configured
                    // diagnosis domain, path "/", passing 24 as the last argument.
                    await DependencyService.Get<ICookieService>().SetCookie(CommonConst.COOKIE_KEY_AUTH_FLAG, "", "/", App.AppConfigs.DiagnosisTypeDomain, 24);
                }
                else
                {
                    // 削除にエラーがあった場合に発生するアラート
                    await AppEssentialService.DisplayAlert("アカウントを削除できませんでした", string.Empty, "完了");
                }
            }
        }
        catch (Exception e)
        {
            // Any exception from the deletion, navigation or cleanup steps is routed to the shared
            // handler with true.
            await HandleException(e, true);
        }

    }

    /// <summary>
    /// 問い合わせはこちら
    /// </summary>
    private async Task OpenUrlAsync()
    {
        var url = CommonConst.URL_SMS_FAQ;

        // An empty FAQ constant shows the URL error alert instead of opening a page.
        if (string.IsNullOrEmpty(url))
        {
            await AppEssentialService.DisplayAlert(CommonConst.URL_ERROR_POPUP_TITLE, CommonConst.URL_ERROR_POPUP_COMMENT, CommonConst.POPUP_OK);
        }
        else
        {
            var request = new Models.WebViewRequestModel
            {
                ContentUrl = url
            };

            // Opens the FAQ URL in the app's web view screen with both flags false.
            await NavigationService.NavigateToWebViewAsync(request, false, false);
        }
    }

    #endregion
}
