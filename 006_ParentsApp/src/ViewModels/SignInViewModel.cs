/*
 * Backs the login screen: it validates a phone number and password, posts them to the auth
 * service, stores the session, and then picks the next screen. After a successful login, family
 * key info is fetched, with a cached copy used if the call throws. A saved print payload, the
 * application kind, term agreement, the children's survey state, a saved push payload or a pending
 * deep link then decide where the user lands. The commands share the IsTapped flag to block repeat
 * taps. Each user action first checks for a failed Android migration and stops if one is flagged.
 */
using ParentsApp.Common;
using ParentsApp.Converters;
using ParentsApp.Exceptions;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Family;
using ParentsApp.Models.Payloads;
using ParentsApp.Models.Types;
using ParentsApp.Services.AppEssential;
using ParentsApp.Services.Auth;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.Deeplink;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.NotificationHandle;
using ParentsApp.Services.Settings;
using ParentsApp.Validations;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using Microsoft.Maui;
using System.Windows.Input;
using ParentsApp.Models;


namespace ParentsApp.ViewModels
{
    public class SignInViewModel : ViewModelBase
    {
        /// <summary>
        /// Screen id and name sent to both Tealium and CALMEREX on every InitializeAsync; keep them in
        /// step with the analytics setup.
        /// </summary>
        readonly string viewId = "5.1.0";
        readonly string viewName = "login";
        readonly string eventName = "event_login";

        private readonly IAuthService authService;
        private readonly IDeliveryInfoService deliveryInfoService;
        private readonly IFamilyKeyService familyKeyService;

        /// <summary>
        /// State bound to the view; IsTapped drives the commands' CanExecute checks, and IsValid
        /// holds the result of the last validation run.
        /// </summary>
        private bool isAutoLogin;
        private bool isValid;
        private bool isLogin;
        private bool isTapped;
        private bool isBackButtonVisibled;
        private bool isHeaderVisibled;

        /// <summary>
        /// Set from a JSHandlerModel in InitializeAsync and mirrored into AppCacheService, where
        /// BackPageAsync reads it.
        /// </summary>
        private bool triggerFromJs;

        /// <summary>
        /// Both wrappers get their rules in AddValidations, called from the constructor.
        /// </summary>
        private ValidatableObject<string> phoneNumber;
        private ValidatableObject<string> password;
        private IList<string> loginErrors;

        SignInViewModelHelper helper;

        string id = string.Empty;
        public string Id
        {
            get => id;
            set { id = value; RaisePropertyChanged(() => Id); }
        }

        public ValidatableObject<string> PhoneNumber
        {
            get { return this.phoneNumber; }
            set
            {
                phoneNumber = value;
                RaisePropertyChanged(() => PhoneNumber);
            }
        }

        public ValidatableObject<string> Password
        {
            get { return this.password; }
            set
            {
                password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public IList<string> LoginErrors
        {
            get { return this.loginErrors; }
            set
            {
                loginErrors = value;
                RaisePropertyChanged(() => LoginErrors);
            }
        }

        public bool IsValid
        {
            get { return isValid; }
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public bool IsLogin
        {
            get { return isLogin; }
            set
            {
                isLogin = value;
                RaisePropertyChanged(() => IsLogin);
            }
        }

        public bool IsAutoLogin
        {
            get { return isAutoLogin; }
            set
            {
                isAutoLogin = value;
                RaisePropertyChanged(() => IsAutoLogin);
            }
        }

        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        public bool IsBackButtonVisibled
        {
            get => this.isBackButtonVisibled;
            set
            {
                this.isBackButtonVisibled = value;
                RaisePropertyChanged(() => IsBackButtonVisibled);
            }
        }

        public bool IsHeaderVisibled
        {
            get => this.isHeaderVisibled;
            set
            {
                this.isHeaderVisibled = value;
                RaisePropertyChanged(() => IsHeaderVisibled);
            }
        }

        public bool TriggerFromJs
        {
            get => triggerFromJs;
            set { triggerFromJs = value; RaisePropertyChanged(() => TriggerFromJs); }
        }

        /// <summary>
        /// Supplied from outside the view model; when either is null, the callers await
        /// Task.CompletedTask, so the step does nothing.
        /// </summary>
        public Func<Task> InitializeHomeAsync { get; set; }
        public Func<Task> NavigateToPasswordReminderAsync { get; set; }

        /// <summary>
        /// CanExecute also requires a connection, unlike the login and FAQ commands, which only
        /// check IsTapped.
        /// </summary>
        public ICommand PasswordReminderCommand
        {
            get
            {
                return new Command(async () =>
                {
                    IsTapped = true;

                    await PasswordReminderAsync();

                    IsTapped = false;
                    ((Command)PasswordReminderCommand).ChangeCanExecute();
                },
                () =>
                {
                    return IsConnected && !IsTapped;
                });
            }
        }

        /// <summary>
        /// LoginCommand checks the connection itself and shows an alert when offline; the
        /// try/finally clears IsTapped on that early return and when LoginAsync throws.
        /// </summary>
        public ICommand LoginCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        IsTapped = true;
                        if (!IsConnected)
                        {
                            await AppEssentialService.DisplayAlert(Const.COMMUNICATION_ERROR_TITLE, Const.COMMUNICATION_ERROR_MESSAGE, Const.POPUP_ACCEPT);
                            return;
                        }

                        await LoginAsync();
                    }
                    finally
                    {
                        IsTapped = false;
                        ((Command)LoginCommand).ChangeCanExecute();
                    }

                },
                () => { return !isTapped; });
            }
        }

        public ICommand CheckBoxCommand
        {
            get
            {
                return new Command(() =>
                {
                    this.SwitchCheckBox();
                });
            }
        }

        public ICommand OpenFaqCommand
        {
            get
            {
                return new Command(async () =>
                {
                    IsTapped = true;

                    await OpenFaqAsync();

                    ((Command)OpenFaqCommand).ChangeCanExecute();
                    IsTapped = false;
                },
                () =>
                {
                    return !isTapped;
                });
            }
        }

        /// <summary>
        /// The wrappers must exist before AddValidations runs, because it adds rules to these same
        /// instances.
        /// </summary>
        public SignInViewModel(
            IAuthService authService,
            IDeliveryInfoService deliveryInfoService,
            IFamilyKeyService familyKeyService)
        {
            this.authService = authService;
            this.deliveryInfoService = deliveryInfoService;
            this.familyKeyService = familyKeyService;

            this.phoneNumber = new ValidatableObject<string>();
            this.password = new ValidatableObject<string>();

            this.loginErrors = new List<string>();

            AddValidations();

            helper = new SignInViewModelHelper();
        }

        /// <summary>
        /// Resets IsTapped and IsValid on each visit, so stale state from an earlier visit does not
        /// block the commands or show old results.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            IsAutoLogin = SettingsService.IsAutoLogin;

            IsTapped = false;
            IsValid = false;

            // Each navigationData type is handled differently: an Action runs at once and is
            // replaced with null before it reaches the base class; a JSHandlerModel records where
            // the screen was opened from; SignInViewModelData sets header and back-button
            // visibility.
            switch (navigationData)
            {
                case Action action:
                    action.Invoke();
                    navigationData = null;
                    break;
                case JSHandlerModel model:
                    TriggerFromJs = model.TriggerFromJs;
                    AppCacheService.TriggerFromJs = TriggerFromJs;
                    break;
                case SignInViewModelData signInVmData:
                    this.IsHeaderVisibled = signInVmData.IsHeaderVisibled;
                    this.IsBackButtonVisibled = signInVmData.IsBackButtonVisibled;
                    break;
            }

            TealiumSettings.TrackViewIdName(viewId, viewName);

            DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);

            return base.InitializeAsync(navigationData);
        }

        /// <summary>
        /// Returns to the main tab when the screen was opened from JavaScript, and to the previous
        /// page otherwise; both branches reset the cached flag after navigating, so the next visit
        /// starts from false.
        /// </summary>
        public async Task BackPageAsync()
        {
            if (IsAndroidMigrateFailured())
            {
                return;
            }
            if (AppCacheService.TriggerFromJs)
            {
                // メインタブ画面へ遷移
                await NavigationService.NavigateToMainView(TabIndexEnum.Home);

                await (InitializeHomeAsync?.Invoke() ?? Task.CompletedTask);

                // キャッシュを元に戻す
                AppCacheService.TriggerFromJs = false;
            }
            else
            {
                // 遷移前の画面へ
                await NavigationService.NavigateToPreviousPage();

                // キャッシュを元に戻す
                AppCacheService.TriggerFromJs = false;
            }
        }

        async Task PasswordReminderAsync()
        {
            if (IsAndroidMigrateFailured())
            {
                return;
            }
            await (NavigateToPasswordReminderAsync?.Invoke() ?? Task.CompletedTask);
        }

        /// <summary>
        /// Runs validation, calls the service, and on success routes the user. Failures clear the
        /// password and keep the user on this screen. IsBusy is cleared at the end, or earlier
        /// wherever the method returns before that point.
        /// </summary>
        async Task LoginAsync()
        {
            if (IsAndroidMigrateFailured())
            {
                return;
            }
            IsBusy = true;

            LoginErrors = new List<string>();

            // Validate runs both field checks, so each field's own messages are set even when the
            // other field fails.
            IsValid = Validate();

            if (!string.IsNullOrEmpty(PhoneNumber.Value))
            {
                // First finds the PhoneNumberRule that AddValidations added. If the number breaks
                // that rule, the password is cleared. IsValid is already false in that case, so no
                // request is sent.
                var phonenumberingrule = PhoneNumber.Validations.First(x => x.GetType() == typeof(PhoneNumberRule<string>));
                if (!phonenumberingrule.Check(PhoneNumber.Value))
                {
                    Password.Value = String.Empty;
                }
            }

            if (IsValid)
            {
                try
                {
                    // The request dictionary sends the typed phone number as user_name, along with
                    // the app id and service code from App.AppConfigs, and asks the server to
                    // create a session.
                    var requestData = new Dictionary<string, string>
                    {
                        { "user_name", PhoneNumber.Value },
                        { "user_password", Password.Value },
                        { "app_id", App.AppConfigs.AppId },
                        { "service_code", App.AppConfigs.ServiceCode },
                        { "create_session", "ON" }
                    };

                    SessionResponseModel result = await this.authService.Login(requestData);

                    if (result.Result == AuthResultType.OK.Value)
                    {
                        // The phone number and auto-login choice are stored only after the server
                        // reports OK.
                        AppCacheService.PhoneNumber = this.PhoneNumber.Value;
                        SettingsService.IsAutoLogin = this.IsAutoLogin;

                        // FamilyKeyInfo呼び出しが著しく失敗したらキャッシュを利用して判断する。
                        this.authService.PushSession(result);
                        // The session is pushed and then read back; its Id becomes the stored
                        // access token and is used for the family key call below.
                        var session = this.authService.PopSessionKey(true);

                        SettingsService.AuthAccessToken = session.Id;

                        // ログイン状態を変更通知
                        AppCacheService.ChangeAccountState();

                        var familyKeyInfo = new FamilyKeyInfoResponseDataModel();
                        // ログイン時にFK支援
                        try
                        {
                            // A fresh result is cached with PushFamilyKeyInfoAsync so that a later
                            // failure can fall back to it in the catch below.
                            familyKeyInfo = await this.familyKeyService.GetFamilyKeyInfoAsync(session.Id);
                            await this.familyKeyService.PushFamilyKeyInfoAsync(familyKeyInfo);
                        }
                        catch
                        {
                            // With no usable cached copy (Children null or ParentSerial empty),
                            // the user gets an error alert and the login flow ends here. IsBusy is
                            // cleared first because the final reset at the end of the method is
                            // skipped on this return.
                            familyKeyInfo = await this.familyKeyService.PopFamilyKeyInfoAsync();
                            if (familyKeyInfo.Children == null || string.IsNullOrEmpty(familyKeyInfo.ParentSerial))
                            {
                                IsBusy = false;
                                var popup = new DialogMessage(Const.GET_KEY_INFO_ERROR_WAIT_MESSAGE);
                                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, popup.Message, "OK");
                                return;
                            }
                        }

                        var printPayload = NavigationService.SavedPrintPayload;

                        // A saved print payload with an Id takes priority over every other route
                        // and opens the print detail with the new session.
                        if (!String.IsNullOrEmpty(printPayload?.NavigationData?.Id))
                        {
                            await NavigationService.NavigateToPrintDetail(printPayload?.NavigationData?.Id, session.Id);
                        }
                        else if (familyKeyInfo?.ApplicationKubun != Const.APPKUBUN_MANABI)
                        {
                            //プロモ未同意時
                            if (!SettingsService.IsTermAgreed)
                            {
                                //本会未同意時
                                if (familyKeyInfo.Children?.Count > 0)
                                {
                                    //アンケート入力済み
                                    if (familyKeyInfo.Children.FindIndex(c => c.StyleCode != null && c.StyleCode != StyleType.NotSelected.ToString() && c.SchoolYear != null && c.SchoolYear != SchoolYearType.NotSelect.ToString()) > -1)
                                    {
                                        // FindIndex > -1 means at least one child has both a style
                                        // code and a school year other than the not-selected
                                        // values. For example, one child with StyleCode set but
                                        // SchoolYear equal to NotSelect does not count, so the
                                        // first survey page opens.
                                        await NavigationService.NavigateToAsync<ChildEnqueteConfirmViewModel>();
                                    }
                                    else
                                    {
                                        await NavigationService.NavigateToAsync<ChildEnquete1ViewModel>();
                                    }
                                }
                                else
                                {
                                    await NavigationService.NavigateToAsync<ChildEnquete1ViewModel>();
                                }
                            }
                            else
                            {
                                //ダミー(情報がnullのケース)
                                if (IsDummyChildren(familyKeyInfo.Children))
                                {
                                    // Dummy children mean the survey has to be filled in again.
                                    // ChildEnquete1ViewModel replaces the root page without a back
                                    // button, so the user cannot return to login.
                                    var param = new ChildEnquete1ViewModelData()
                                    {
                                        IsShownBackButton = false
                                    };
                                    await NavigationService.ReplaceRootPage<ChildEnquete1ViewModel>(param);
                                }
                                else if (!string.IsNullOrEmpty(NavigationService.SavedPayload?.Page)){
                                    await NavigateFromPush();
                                }
                                else if (DeepLinkService.DeeplinkQuery != null)
                                {
                                    // プロモ入会後にログイン
                                    // Deeplinkへ遷移
                                    DeepLinkService.Factory(DeepLinkService.DeeplinkQuery);
                                }
                                else
                                {
                                    // 本会同意済みの場合はメイン画面へ
                                    await NavigationService.NavigateToAsync<MainViewModel>();
                                    // Clearing the back stack after opening the main view keeps
                                    // back navigation from returning to the login screen.
                                    await NavigationService.RemoveAllBackStackAsync();
                                }

                                // プッシュ通知の処理
                                NotificationUtil.UpdateNotificationHubsOnMainthread();
                            }
                        }
                        else
                        {
                            //プロモ入会済みの場合はメイン画面へ
                            SettingsService.IsTermAgreed = true;
                            // In this branch, term agreement and the tutorial are marked done, and
                            // the badge flags are cleared before any navigation starts.
                            SettingsService.IsTutorialDisplayed = true;

                            // ログイン後はローカルプッシュ表示中はBadge表示をしないように、非同期分岐前に反映させる
                            SettingsService.IsBeforeTappingMyPageIcon = 0;
                            SettingsService.IsShownBadgeChildEditButton = false;
                            SettingsService.IsShownBadgeAccountDeliveryInfoButton = false;
                            SettingsService.IsShownBadgeAccountInfoButton = false;

                            if (NavigationService.SavedPayload != null)
                            {
                                await NavigateFromPush();
                            }
                            else if (DeepLinkService.DeeplinkQuery != null)
                            {
                                // Deeplinkへ遷移
                                DeepLinkService.Factory(DeepLinkService.DeeplinkQuery);
                            }
                            else
                            {
                                // メイン画面へ
                                await NavigationService.NavigateToAsync<MainViewModel>();
                                await NavigationService.RemoveAllBackStackAsync();
                            }

                            // プッシュ通知の処理
                            NotificationUtil.UpdateNotificationHubsOnMainthread();
                        }

                        // ログイン状態を変更通知
                        AppCacheService.ChangeAccountState();

                        // No-auth settings are reset only when terms are agreed, which the branch
                        // above always sets and the first branch sets only if it was already true.
                        if (SettingsService.IsTermAgreed)
                        {
                            AccountUtil.ResetNoAuthSettingData();
                        }
                        TealiumSettings.TrackEvent(eventName);

                        // プロモ、本会の親専用ユーザか判断したイベント送信
                        await MeasureUtils.SendEventFormerChildrenMember();

                        await MeasureUtils.SendEventZipCode();
                    }
                    else
                    {
                        // AUTH0001 shows the shared credential message and marks both fields
                        // invalid, AUTH0002 shows a limit alert, and any other code only clears
                        // the password.
                        if (result.ResultCode == AuthCodeType.AUTH0001.Value)
                        {
                            var messages = new List<string>();
                            messages.Add(Const.ID_PASSWORD_VALIDATION_ERROR);
                            LoginErrors = messages;

                            phoneNumber.IsValid = false;
                            password.IsValid = false;
                        }
                        else if (result.ResultCode == AuthCodeType.AUTH0002.Value)
                        {
                            await AppEssentialService.DisplayAlert(Const.LOGIN_NG_TITLE, Const.LIMIT_ERROR_MESSAGE, Const.POPUP_CLOSE);
                        }

                        Password.Value = String.Empty;
                    }
                }
                catch (Exception e)
                {
                    // This single service error code shows the REGISTER_OVERFLOW_MESSAGE alert;
                    // every other exception goes to HandleException.
                    if (e is ServiceWebApiException && (e as ServiceWebApiException).ErrorCode == "W_CM0001_0001")
                    {
                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.REGISTER_OVERFLOW_MESSAGE, "OK");
                    }
                    else
                    {
                        await HandleException(e, true);
                    }

                    Password.Value = String.Empty;
                }
            }

            IsBusy = false;
        }

        /// <summary>
        /// ダミーの子供情報を見るメソッド
        /// </summary>
        /// <param name="children">子供情報</param>
        /// <returns>判定結果</returns>
        bool IsDummyChildren(List<ChildKeyInfoModel> children)
        {
            // 初回ログインは子供値nullがある
            if (children == null)
            {
                // Returns true for a null list, or for a list of exactly one child whose
                // ChildSerial has no value. An empty list or two or more children return false,
                // even when serials are missing. For example, [child with empty serial] returns
                // true, while two such children return false.
                return true;
            }

            ChildKeyInfoModel child = null;
            if (children.Count == 1)
            {
                child = children[0];
            }

            if (child != null && !CommonUtil.HasValue(child.ChildSerial))
            {
                return true;
            }

            return false;
        }
        async Task OpenFaqAsync()
        {
            if (IsAndroidMigrateFailured())
            {
                return;
            }
            // With an empty FAQ URL constant an error alert appears; otherwise the FAQ opens in a
            // web view that ignores the session.
            if (string.IsNullOrEmpty(Const.URL_LOGIN_FAQ))
            {
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.URL_ERROR_POPUP_COMMENT, Const.POPUP_OK);
            }
            else
            {
                var data = new WebViewRequestModel()
                {
                    ContentUrl = Const.URL_LOGIN_FAQ,
                    IsIgnoreSession = true
                };

                await NavigationService.NavigateToWebViewAsync(data, false, false);
            }
        }

        void SwitchCheckBox()
        {
            IsAutoLogin = !IsAutoLogin;
        }

        bool Validate()
        {
            var isValidPhonenumber = ValidatePhoneNumber();
            var isValidPassword = ValidatePassword();

            // Both results are computed before they are combined, so the && here cannot skip the
            // password check.
            var isValid = isValidPhonenumber &&
                isValidPassword;

            return isValid;
        }

        bool ValidatePhoneNumber()
        {
            return this.phoneNumber.Validate();
        }

        bool ValidatePassword()
        {
            return this.password.Validate();
        }

        void AddValidations()
        {
            // All four rules share one message, so any failure on either field shows the same
            // text.
            this.phoneNumber.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.ID_PASSWORD_VALIDATION_ERROR
            });
            this.phoneNumber.Validations.Add(new PhoneNumberRule<string>
            {
                ValidationMessage = Const.ID_PASSWORD_VALIDATION_ERROR
            });
            this.password.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.ID_PASSWORD_VALIDATION_ERROR
            });
            this.password.Validations.Add(new AsciiRule<string>
            {
                ValidationMessage = Const.ID_PASSWORD_VALIDATION_ERROR
            });
        }

        /// <summary>
        /// Always returns false off Android. On Android, when the migration-failed setting is on,
        /// it shows the reboot message and returns true, which makes each caller stop.
        /// </summary>
        private bool IsAndroidMigrateFailured()
        {
            if (!DeviceUtils.IsAndroid())
            {
                return false;
            }

            var settings = ViewModelLocator.Resolve<ISettingsService>();
            var appEssentialService = ViewModelLocator.Resolve<IAppEssentialService>();
            if (settings.IsMauiMigrateFailed)
            {
                appEssentialService.DisplayRebootMessage(Const.TITLE_MAUI_MIGRATE_FAILURE, Const.MESSAGE_MAUI_MIGRATE_FAILURE, Const.BUTTONLABEL_MAUI_MIGRATE_FAILURE);
                return true;
            }
            return false;
        }

        // ログイン後にプッシュ通知の遷移（キル起動時・キルでない起動時共に）
        private async Task NavigateFromPush()
        {
            // The saved payload's Page picks the handler class; NewsDetail first initializes the
            // main view, two community reply pages share one handler, and unknown or null pages
            // use the base handler.
            var payload = this.NavigationService.SavedPayload;

            BaseNotificationHandleService service;
            switch (payload?.Page)
            {
                case "NewsDetail":
                    // MainViewを初期化したのち、ニュース詳細画面へ遷移する
                    await NavigationUtil.InitializeMainView();
                    service = new NewsDetailNotificationHandleService(payload, null);
                    break;

                case "CommunityDaytimeReply":
                    service = new CommunityQuestionDetailNotificationHandleService(payload, null);
                    break;

                case "CommunityNightReply":
                case "CommunityHeartReply":
                    service = new NewsNotificationHandleService(payload, null);
                    break;

                case "Learning":
                    service = new LearningNotificationHandleService(payload, null);
                    break;

                case "ConnectionTalk":
                    service = new ConnectionTalkNotificationHandleService(payload, null);
                    break;

                default:
                    service = new BaseNotificationHandleService(payload, null);
                    break;
            }

            await service.NavigateToPage(true);

            // Cleared only after navigation finishes, so the same payload is not replayed on a
            // later login; if NavigateToPage throws, the payload stays saved.
            this.NavigationService.SavedPayload = null;
        }
    }
}
