/*
 * Runs the screen where the user sets a password, either creating a new account (InitialCreation
 * true) or replacing a password after SMS verification (false). The two inputs are
 * ValidatableObject fields whose rules are attached in the constructor. CreatePasswordCommand
 * revalidates both and then calls CreateAccountAsync or ReCreatePassword. Account creation
 * registers, logs in with the same phone number and password, and stores the session token. It
 * then picks the next page from AppCacheService.TransitionDest, the JS trigger flag or a
 * ConfirmMemberModel received at initialization, and records analytics. Password re-creation sends
 * the SMS code and new password, then goes to sign-in or to the account tab.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Models;
using ParentsApp.Models.Account;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Family;
using ParentsApp.Models.Navigation;
using ParentsApp.Models.Password;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Account;
using ParentsApp.Services.Analytics;
using ParentsApp.Services.AppsFlyer;
using ParentsApp.Services.Auth;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Password;
using ParentsApp.Services.Settings;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModelHelpers;
using static ParentsApp.Common.TypeEnum;
using static ParentsApp.Common.NavigationUtil;

namespace ParentsApp.ViewModels
{
    public class PasswordCreateViewModel: ViewModelBase
    {
        private readonly IAccountService accountService;
        private readonly IAuthService authService;
        private readonly IFamilyKeyService familyKeyService;
        private readonly IPasswordService passwordService;
        private readonly ISettingsService settingsService;
        /// <summary>
        /// Input holders bound to the view; the confirm field's equality rule is given the Password
        /// object itself, so replacing Password through its setter leaves that rule pointing at the
        /// old object.
        /// </summary>
        private ValidatableObject<string> password;
        private ValidatableObject<string> passwordConfirm;
        /// <summary>
        /// Backs the auto-login checkbox; it is written to SettingsService only after a successful
        /// login in CreateAccountAsync.
        /// </summary>
        private bool isAutoLogin;
        /// <summary>
        /// Set while a command runs so that each command's CanExecute rejects a second tap until
        /// the work completes.
        /// </summary>
        private bool isTapped;
        private bool isValid;
        /// <summary>
        /// Chooses between CreateAccountAsync (true) and ReCreatePassword (false).
        /// </summary>
        private bool initialCreation;
        /// <summary>
        /// Set only when InitializeAsync receives a ConfirmMemberModel; it is the last routing
        /// check before the default route after account creation.
        /// </summary>
        private bool isNavigateToMemberChildLogin;
        private PasswordCreateViewModelHelper helper;
        /// <summary>
        /// View id and name reported to Tealium and CALMEREX when the screen is initialized.
        /// </summary>
        private readonly string viewId = "4.2.1";
        private readonly string viewName = "regist_password";
        private readonly string eventName = "event_regist_password";
        private readonly string tealiumEventKey = "UID";
        private readonly string calmerexEventKey = "user_id";
        private readonly string appsFlyerEventKey = "regist_password";
        private readonly string fbAnalyticsEventName = "regist_password";
        /// <summary>
        /// Filled only on the no-auth registration path, from the child entry at index
        /// settingsService.DisplayChildren of the response's ChildrenList.
        /// </summary>
        public string CurrentChildSerialNo;
        private ConfirmMemberModel confirmMemberModel;

        /// <summary>
        /// Takes PhoneNumber once from AppCacheService; later changes to the cache are not
        /// reflected. The validation rules are attached here, so they exist before any command can
        /// run.
        /// </summary>
        public PasswordCreateViewModel(IAccountService accountService, IAuthService authService, IFamilyKeyService familyKeyService, IPasswordService passwordService, ISettingsService settingsService)
        {
            this.accountService = accountService;
            this.authService = authService;
            this.familyKeyService = familyKeyService;
            this.passwordService = passwordService;
            this.settingsService = settingsService;
            PhoneNumber = AppCacheService.PhoneNumber;
            password = new ValidatableObject<string>();
            passwordConfirm = new ValidatableObject<string>();
            helper = new PasswordCreateViewModelHelper();
            AddValidations();
        }

        public ValidatableObject<string> Password
        {
            get => password;

            set
            {
                password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public ValidatableObject<string> PasswordConfirm
        {
            get => passwordConfirm;

            set
            {
                passwordConfirm = value;
                RaisePropertyChanged(() => PasswordConfirm);
            }
        }

        public string PhoneNumber { get; set; }

        public bool InitialCreation
        {
            get => initialCreation;

            set
            {
                initialCreation = value;
                RaisePropertyChanged(() => InitialCreation);
            }
        }

        public bool IsAutoLogin
        {
            get => isAutoLogin;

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

        public bool IsValid
        {
            get => isValid;

            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// Callbacks set by the navigating page. Each is invoked only for its matching
        /// TransitionDest after account creation, and a null callback is skipped.
        /// </summary>
        public Action OnCreateAccountForAccountInformationChange { get; set; }

        public Action OnCreateAccountForEducationInfo { get; set; }

        /// <summary>
        /// The Func&lt;Task&gt; callbacks are awaited; a null one is replaced by
        /// Task.CompletedTask, so the branch still finishes.
        /// </summary>
        public Func<Task> OnCreateAccountForDiagnosisByType { get; set; }

        public Func<Task> OnCreateAccountForConnectionTalkDeeplink { get; set; }

        public Func<Task> OnCreateAccountForConnectionTalkHome { get; set; }

        public ICommand CheckBoxCommand => new Command(() => SwitchCheckBox());

        /// <summary>
        /// IsTapped is set before the await, so CanExecute (IsConnected &amp;&amp; !IsTapped) turns
        /// down repeat taps while the request is in flight.
        /// </summary>
        public ICommand CreatePasswordCommand => new Command(async () =>
        {
            IsTapped = true;
            await CreatePasswordAsync();
            IsTapped = false;
            ((Command)CreatePasswordCommand).ChangeCanExecute();
        }, () => IsConnected && !IsTapped);

        /// <summary>
        /// Validate re-runs both fields, so editing one field also refreshes the other's state
        /// before IsValid is recomputed.
        /// </summary>
        public ICommand ValidatePasswordCommand => new Command(() =>
        {
            ValidatePassword();
            IsValid = Validate();
        });

        public ICommand ValidatePasswordConfirmCommand => new Command(() =>
        {
            ValidatePasswordConfirm();
            IsValid = Validate();
        });

        /// <summary>
        /// Uses the same IsTapped guard as the create command; here it is reset immediately,
        /// because CloseView is not awaited.
        /// </summary>
        public ICommand CloseViewCommand => new Command(() =>
        {
            IsTapped = true;
            CloseView();
            ((Command)CloseViewCommand).ChangeCanExecute();
            IsTapped = false;
        },
        () => !IsTapped);

        /// <summary>
        /// Resets state on every visit: the form is invalid, auto-login starts from the stored
        /// setting, and InitialCreation defaults to true. A PasswordParameter can turn it off. A
        /// ConfirmMemberModel keeps it true and marks the member-child-login route. Null or any
        /// other type leaves the defaults.
        /// </summary>
        public override Task InitializeAsync(object navigationData)
        {
            IsValid = false;
            IsAutoLogin = SettingsService.IsAutoLogin;
            InitialCreation = true;
            if (navigationData is PasswordParameter)
            {
                PasswordParameter passwordParameter = (PasswordParameter)navigationData;
                InitialCreation = passwordParameter.InitialCreation;
            }
            else if (navigationData is ConfirmMemberModel)
            {
                confirmMemberModel = (ConfirmMemberModel)navigationData;
                isNavigateToMemberChildLogin = true;
            }
            TealiumSettings.TrackViewIdName(viewId, viewName);
            DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
            return base.InitializeAsync(navigationData);
        }

        /// <summary>
        /// A JS-triggered flow and a modal on top both pop the modal; only otherwise is the
        /// previous page popped. The navigation calls are not awaited.
        /// </summary>
        private void CloseView()
        {
            if (AppCacheService.TriggerFromJs)
            {
                NavigationService.NavigateToPreviousNavigationModalAsync();
                return;
            }
            if (NavigationUtil.IsNavigationModalPageTop())
            {
                NavigationService.NavigateToPreviousNavigationModalAsync();
                return;
            }
            NavigationService.NavigateToPreviousPage();
        }

        /// <summary>
        /// IsBusy spans the whole call. When validation fails, nothing is sent and only the busy
        /// flag is cleared.
        /// </summary>
        private async Task CreatePasswordAsync()
        {
            IsBusy = true;
            IsValid = Validate();
            if (IsValid)
            {
                try
                {
                    if (initialCreation)
                    {
                        await CreateAccountAsync();
                    }
                    else
                    {
                        await ReCreatePassword();
                    }
                }
                catch (Exception ex)
                {
                    await HandleException(ex, true);
                }
            }
            IsBusy = false;
        }

        /// <summary>
        /// Both the registration call and the follow-up login are inside this try, so failures are
        /// reported here with HandleException rather than reaching the caller's catch.
        /// </summary>
        private async Task CreateAccountAsync()
        {
            try
            {
                // Stays empty unless registration succeeds; an empty value leads to the "account
                // could not be created" alert below.
                string parentNumber = string.Empty;
                // The no-auth path registers through a helper-built request. The other path sends
                // the cached phone number and SMS code with the new password.
                if (AppCacheService.IsNoAuth)
                {
                    AccountMainRegistrationRequestModel accountRequestModel;
                    accountRequestModel = helper.GetAccountMainRegistrationRequestData(Password.Value);
                    
                    AccountMainRegisterResponseModel createResult = await accountService.CreateAccountMainRegistrationAsync(accountRequestModel);
                    
                    // Any return code other than Success leaves parentNumber empty, so the failure
                    // shows up as the alert, not as an exception.
                    if (createResult.ResponseHeader.ReturnCode == ResponseType.Success.Value)
                    {
                        parentNumber = createResult.ResponseData.ParentNumber;
                        CurrentChildSerialNo = createResult.ResponseData.ChildrenList[settingsService.DisplayChildren].ChildrenSeqNumber;
                    }
                }
                else
                {
                    AccountRequestModel accountRequestModel = new AccountRequestModel
                    {
                        PhoneNumber = AppCacheService.PhoneNumber,
                        SmsAuthCode = AppCacheService.SmsCode,
                        Password = Password.Value,
                    };
                    parentNumber = await accountService.CreateAccountAsync(accountRequestModel);
                }
                if (!string.IsNullOrEmpty(parentNumber))
                {
                    // Logs in with the phone number and the password just registered.
                    // "create_session" ON asks for a session, which is then pushed and popped to
                    // obtain the access token.
                    Dictionary<string, string> loginParameters = new Dictionary<string, string>
                    {
                        ["user_name"] = AppCacheService.PhoneNumber,
                        ["user_password"]= Password.Value,
                        ["app_id"]= App.AppConfigs.AppId,
                        ["service_code"]= App.AppConfigs.ServiceCode,
                        ["create_session"]= "ON"
                    };
                    SessionResponseModel session = await authService.Login(loginParameters);
                    if (session.Result == AuthResultType.OK.Value)
                    {
                        // The checkbox choice is saved only once login succeeds, so an abandoned
                        // or failed registration does not change the stored auto-login setting.
                        SettingsService.IsAutoLogin = IsAutoLogin;
                        authService.PushSession(session);
                        // The popped session key's Id is used both as the stored access token and
                        // as the id passed to MeasureAsync.
                        SessionModel sessionKey = authService.PopSessionKey(true);
                        SettingsService.AuthAccessToken = sessionKey.Id;
                        // Account state and the helper's setting data are reset before routing, so
                        // the next page starts from the new logged-in state.
                        AppCacheService.ChangeAccountState();
                        helper.ResetSettingData();
                        // Routing checks run in a fixed order and the first match wins. The helper
                        // check comes first, then each TransitionDest value, then TriggerFromJs,
                        // then the member flag, and otherwise the stack is unwound to MainView.
                        if (helper.IsTransitionToMemberChildLogin())
                        {
                            await NavigationService.NavigateToAsync<MemberChildLoginViewModel>(this);
                            await NavigationService.RemoveLastFromBackStackAsync();
                        }
                        else if (AppCacheService.TransitionDest == RegisterTransitionPage.PrintManager)
                        {
                            // TransitionDest is reset to Unknown so that a later registration does
                            // not follow this route again. The connection-talk branches also reset
                            // it before they navigate.
                            AppCacheService.TransitionDest = RegisterTransitionPage.Unknown;
                            if (DeviceUtils.IsAndroid())
                            {
                                // HACK: Android ではトップページがモーダルで表示され、かつ不正な URI となってしまう
                                // -> ルートページを MainPage にしてモーダルをなくす
                                await NavigationService.ReplaceRootPage<MainViewModel>(null);
                            }
                            await NavigationService.NavigateToMainView(TabIndexEnum.Print);
                        }
                        else if (AppCacheService.TransitionDest == RegisterTransitionPage.AccountInformationChange)
                        {
                            // Removes the last back-stack entry and then pops back. The callback
                            // runs only after the page change has been awaited.
                            await NavigationService.RemoveLastFromBackStackAsync();
                            await NavigationService.NavigateToPreviousPage();
                            OnCreateAccountForAccountInformationChange?.Invoke();
                        }
                        else if (AppCacheService.TransitionDest == RegisterTransitionPage.EducationInfo)
                        {
                            // Sets the mail-popup skip flag and clears TransitionDest before
                            // invoking the callback and switching to the Home tab.
                            AppCacheService.IsSkipDisplayingMailPopup = true;
                            AppCacheService.TransitionDest = RegisterTransitionPage.Unknown;
                            OnCreateAccountForEducationInfo?.Invoke();
                            await NavigationService.NavigateToMainView(TabIndexEnum.Home);
                            // HACK: トップネイティブからの遷移時、ルート移行後にナビゲーションを行わないと、スタック増加で戻るボタンが消える
                            if (DeviceUtils.IsIOS())
                            {
                                ProfileSettingViewData profileSettingViewData = new ProfileSettingViewData { Source = ProfileSettingTransitionSource.EducationInfo};
                                await NavigationService.NavigateToAsync<ProfileSettingViewModel>(profileSettingViewData);
                            }
                            else if (DeviceUtils.IsAndroid())
                            {
                                await Task.Delay(500);
                                ProfileSettingViewData profileSettingViewData = new ProfileSettingViewData { Source = ProfileSettingTransitionSource.EducationInfo };
                                await NavigationService.NavigateToAsync<ProfileSettingViewModel>(profileSettingViewData);
                            }
                        }
                        else if (AppCacheService.TransitionDest == RegisterTransitionPage.CommentWebView)
                        {
                            AppCacheService.TransitionDest = RegisterTransitionPage.Unknown;
                            // Pushes MainView on the Home tab, then clears the back stack so that
                            // Back cannot return into registration.
                            await NavigationService.NavigateToAsync<MainViewModel>(new TabParameter { TabIndex = (int)TabIndexEnum.Home });
                            await NavigationService.RemoveBackStackAsync();
                        }
                        else if (AppCacheService.TransitionDest == RegisterTransitionPage.DiagnosisByType)
                        {
                            AppCacheService.IsSkipDisplayingMailPopup = true;
                            // In this branch TransitionDest is reset only after the callback
                            // completes, unlike the connection-talk branches, which reset it
                            // first.
                            await (OnCreateAccountForDiagnosisByType?.Invoke() ?? Task.CompletedTask);
                            AppCacheService.TransitionDest = RegisterTransitionPage.Unknown;
                        }
                        else if (AppCacheService.TransitionDest == RegisterTransitionPage.ConnectionTalkDeeplink)
                        {
                            AppCacheService.IsSkipDisplayingMailPopup = true;
                            AppCacheService.TransitionDest = RegisterTransitionPage.Unknown;
                            await (OnCreateAccountForConnectionTalkDeeplink?.Invoke() ?? Task.CompletedTask);
                        }
                        else if (AppCacheService.TransitionDest == RegisterTransitionPage.ConnectionTalkHome)
                        {
                            AppCacheService.IsSkipDisplayingMailPopup = true;
                            AppCacheService.TransitionDest = RegisterTransitionPage.Unknown;
                            await (OnCreateAccountForConnectionTalkHome?.Invoke() ?? Task.CompletedTask);
                        }
                        else if (AppCacheService.TransitionDest == RegisterTransitionPage.ConnectionTalkNewsDetail)
                        {
                            // アプリ内通知から遷移し、ログインしていない状態からの流れ
                            // 通知詳細->2段階認証入力->このページと遷移済みで、トレイやりとり画面へ遷移させる
                            AppCacheService.IsSkipDisplayingMailPopup = true;
                            AppCacheService.TransitionDest = RegisterTransitionPage.Unknown;
                            await NavigationService.NavigateFromModalToPreviousPage();
                            await CommonWebViewUtil.OpenConnectionTalk(true);
                        }
                        // HACK: 通常のプロフィール設定が行われておらず、WEBからトレイ設定に飛んでいるとき
                        else if (AppCacheService.TriggerFromJs)
                        {
                            ProfileSettingViewData profileSettingViewData = new ProfileSettingViewData { Source = ProfileSettingTransitionSource.AccountRegistrationFromWeb };
                            await NavigationService.NavigateToPushNavigationModalAsync<ProfileSettingViewModel>(profileSettingViewData);
                        }
                        else if (isNavigateToMemberChildLogin)
                        {
                            // Hands this view model to the member child login page through the
                            // model, then drops this page from the back stack.
                            confirmMemberModel.passwordCreateViewModel = this;
                            await NavigationService.NavigateToAsync<MemberChildLoginViewModel>(confirmMemberModel);
                            await NavigationService.RemoveLastFromBackStackAsync();
                        }
                        else
                        {
                            await NavigationService.RemoveBackStackToTargetView("MainView");
                        }
                        // Runs after navigation has finished; MeasureAsync catches its own errors,
                        // so analytics cannot undo a completed registration.
                        await MeasureAsync(sessionKey.Id);
                        DependencyService.Get<IFirebaseAnalyticsService>().LogEvent(fbAnalyticsEventName);
                        return;
                    }
                    // A login that is not OK throws only for AUTH0001 and AUTH0002. The catch
                    // below passes the exception to HandleException. Any other result code returns
                    // without a message.
                    if (session.ResultCode == AuthCodeType.AUTH0001.Value)
                    {
                        throw new ServiceAuthApiException(AuthCodeType.AUTH0001, Const.FAILURE_AUTH_1000);
                    }
                    else if (session.ResultCode == AuthCodeType.AUTH0002.Value)
                    {
                        throw new ServiceAuthApiException(AuthCodeType.AUTH0002, Const.FAILURE_AUTH_1001);
                    }
                }
                else
                {
                    await AppEssentialService.DisplayAlert("アカウントが作成できませんでした。", string.Empty, "OK");
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Looks up the parent serial for the session and sends the registration event to Tealium,
        /// CALMEREX and AppsFlyer. Errors are only sent to Crashlytics so they never break
        /// registration.
        /// </summary>
        private async Task MeasureAsync(string id)
        {
            try
            {
                // A null result skips every event. Tealium gets ParentSerial as it is, while
                // CALMEREX gets an empty string in place of null.
                FamilyKeyInfoResponseDataModel familyKeyInfo = await familyKeyService.GetFamilyKeyInfoAsync(id);
                if (familyKeyInfo != null)
                {
                    Dictionary<string, object> eventData = new Dictionary<string, object>
                    {
                        { tealiumEventKey, familyKeyInfo.ParentSerial},
                    };
                    TealiumSettings.TrackEvent(eventName, eventData);
                    DependencyService.Get<ICalmerexService>().Identify(new Dictionary<string, object>
                    {
                        { calmerexEventKey, familyKeyInfo.ParentSerial ?? "" },
                    });
                    DependencyService.Get<IAppsFlyerService>().LogEvent(appsFlyerEventKey);
                }
            }
            catch (Exception ex)
            {
                DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
            }
        }

        /// <summary>
        /// Sends the cached phone number, email and SMS code with the new password. On failure,
        /// both password fields are emptied so the user must retype them.
        /// </summary>
        private async Task ReCreatePassword()
        {
            try
            {
                PasswordCreateRequestModel createPasswordRequestModel = new PasswordCreateRequestModel
                {
                    PhoneNumber = AppCacheService.PhoneNumber,
                    Email = AppCacheService.Email,
                    SmsAuthCode = AppCacheService.SmsCode,
                    Password = password.Value
                };
                PasswordResponseModel createPasswordResult = await passwordService.CreatePasswordAsync(createPasswordRequestModel);
                if (createPasswordResult.ResponseHeader.ReturnCode == ResponseType.Success.Value)
                {
                    // After a password change, the user is logged in at once and lands on the
                    // Account tab with a toast. If that login fails, they go to sign-in instead.
                    // The flag is cleared in both cases.
                    if (AppCacheService.IsfromPasswordChange)
                    {
                        Dictionary<string, string> loginParameters = new Dictionary<string, string>
                        {
                            ["user_name"] = AppCacheService.PhoneNumber,
                            ["user_password"] = Password.Value,
                            ["app_id"] = App.AppConfigs.AppId,
                            ["service_code"] = App.AppConfigs.ServiceCode,
                            ["create_session"] = "ON"
                        };
                        SessionResponseModel session = await authService.Login(loginParameters);
                        if (session.Result == AuthResultType.OK.Value)
                        {
                            authService.PushSession(session);
                            SessionModel sessionKey = authService.PopSessionKey(true);
                            SettingsService.AuthAccessToken = sessionKey.Id;
                            DependencyService.Get<IMessageService>().ShowToast(Const.PASSWORD_UPDATE_SUCCESS_MESSAGE, true);
                            await NavigationService.NavigateToAsync<MainViewModel>(new TabParameter { TabIndex = (int)TabIndexEnum.Account });
                            await NavigationService.RemoveBackStackAsync();
                            AppCacheService.IsfromPasswordChange = false;
                        }
                        else
                        {
                            await NavigationService.NavigateToAsync<SignInViewModel>();
                            await NavigationService.RemoveBackStackAsync();
                            AppCacheService.IsfromPasswordChange = false;
                        }
                    }
                    else
                    {
                        // Without the password-change flag, the user always goes to sign-in with
                        // an alert to log in with the new password; the flag is not touched.
                        await NavigationService.NavigateToAsync<SignInViewModel>();
                        await NavigationService.RemoveBackStackAsync();
                        await AppEssentialService.DisplayAlert(Const.PASSWORD_SAVE_OK, Const.NOTICE_LOGIN, Const.POPUP_OK);
                    }
                }
                else if (createPasswordResult.ResponseHeader.ReturnCode == ResponseType.AbnormalTermination.Value)
                {
                    await AppEssentialService.DisplayAlert(Const.PASSWORD_SAVE_NG, Const.ERROR_PASSWORD_CREATE_INPUT, Const.POPUP_OK);
                    PasswordConfirm.Value = string.Empty;
                    Password.Value = string.Empty;
                }
                else
                {
                    await AppEssentialService.DisplayAlert(Const.PASSWORD_SAVE_NG, string.Empty, Const.POPUP_OK);
                    PasswordConfirm.Value = string.Empty;
                    Password.Value = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // The fields are cleared before HandleException, so the form is empty whatever
                // that handler does.
                PasswordConfirm.Value = string.Empty;
                Password.Value = string.Empty;
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Flips the checkbox state in memory only; it is persisted after a successful
        /// account-creation login.
        /// </summary>
        private void SwitchCheckBox()
        {
            IsAutoLogin = !IsAutoLogin;
        }

        /// <summary>
        /// Both checks are stored before they are combined, so each field is validated even when
        /// the first one fails; a &amp;&amp; of the two calls would skip the second.
        /// </summary>
        private bool Validate()
        {
            bool isValidPassword = ValidatePassword();
            bool isValidPasswordConfirm = ValidatePasswordConfirm();
            return isValidPassword && isValidPasswordConfirm;
        }

        /// <summary>
        /// For an empty value, this returns false without running the rules, because of the
        /// &amp;&amp; short-circuit.
        /// </summary>
        private bool ValidatePassword()
        {
            return !string.IsNullOrEmpty(password.Value) && password.Validate();
        }

        private bool ValidatePasswordConfirm()
        {
            return !string.IsNullOrEmpty(passwordConfirm.Value) && passwordConfirm.Validate();
        }

        /// <summary>
        /// The confirm field uses the mismatch message for both rules, so an empty confirmation
        /// reads as a mismatch rather than as missing input.
        /// </summary>
        private void AddValidations()
        {
            password.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Const.PASSWORD_VALIDATION_REQUIRED_ERROR });
            password.Validations.Add(new PasswordRule<string> { ValidationMessage = Const.PASSWORD_VALIDATION_FORMAT_ERROR });
            passwordConfirm.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = Const.PASSWORD_VALIDATION_MISMATCH_ERROR });
            passwordConfirm.Validations.Add(new IsStringEqualRule<string> { TargetString = Password, ValidationMessage = Const.PASSWORD_VALIDATION_MISMATCH_ERROR });
        }
    }
}
