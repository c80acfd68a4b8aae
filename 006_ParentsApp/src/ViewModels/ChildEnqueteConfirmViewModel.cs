/*
 * Backs a confirmation screen that shows a child's grade and challenge answers and, once the terms
 * box is ticked, registers the child and moves on to the main screen or a pending deep link.
 * InitializeAsync must run first. It picks one of two paths: a no-auth path that reads the cached
 * answers, or an auth path that loads the linked children into editable nickname rows. That choice
 * sets _childEnqute, _isShimajiro, childrenInfo and ChildData, which BackPage and
 * RegisterAnswerInfoAsync read later. IsTapped and IsAgreeTerms feed the commands' can-execute
 * predicates.
 */
using ParentsApp.Common;
using Newtonsoft.Json;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Models.Auth;
using ParentsApp.Models.DeliveryInfo;
using ParentsApp.Models.Family;
using ParentsApp.Models.GuardianSeqNumber;
using ParentsApp.Services.Analytics;
using ParentsApp.Services.AppsFlyer;
using ParentsApp.Services.Auth;
using ParentsApp.Services.CookieStore;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.Deeplink;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.GuardianSeqNumber;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Navigation;
using ParentsApp.Services.Notification;
using ParentsApp.ViewModels.Base;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using System.Windows.Input;
using ParentsApp.Models.Types;
using ParentsApp.Models;
using ParentsApp.Validations;
using System.Threading.Tasks;
using ParentsApp.Services.AppEssential;
using ParentsApp.ViewModelHelpers;


namespace ParentsApp.ViewModels
{
    public class ChildEnqueteConfirmViewModel : ViewModelBase
    {
        #region Screen Identification
        /// <summary>
        /// Passed together with viewName to the Tealium and Calmerex view tracking at the end of
        /// InitializeAsync.
        /// </summary>
        private readonly string viewId = $"2.2.2";
        // 画面識別名
        private readonly string viewName = $"regist_setting_info";
        // Firebase Analyticsイベント名
        private readonly string fbAnalyticsEventName = $"regist_setting_info";
        // AppsFlyerイベント名
        private readonly string appsFlyerEventKey = $"regist_setting_info";
        /// <summary>
        /// Shown for both GradeName and ChallengeTypeName when no cached answers exist, which is
        /// always the case on the auth path.
        /// </summary>
        private readonly string LABEL_NOT_SELECTED = "選択しない";
        #endregion

        /// <summary>
        /// Set to false when the previous page is ChildEnquete2ViewModel and to true otherwise,
        /// after the matching initialisation finishes.
        /// </summary>
        private bool isAuthAccount;
        public bool IsAuthAccount
        {
            set { isAuthAccount = value; RaisePropertyChanged(() => IsAuthAccount); }
            get => isAuthAccount;
        }

        /// <summary>
        /// Set to true while OpenTermCommand or UseManabiCommand awaits its work. Both can-execute
        /// predicates require it to be false.
        /// </summary>
        private bool isTapped;
        public bool IsTapped
        {
            set { isTapped = value; RaisePropertyChanged(() => IsTapped); }
            get => isTapped;
        }
        private string gradeName;
        public string GradeName
        {
            set { gradeName = value; RaisePropertyChanged(() => GradeName); }
            get => gradeName;
        }

        private string challengeTypeName;
        public string ChallengeTypeName
        {
            set { challengeTypeName = value; RaisePropertyChanged(() => ChallengeTypeName); }
            get => challengeTypeName;
        }

        /// <summary>
        /// Toggled by CheckBoxCommand. UseManabiCommand can only execute while this is true.
        /// </summary>
        private bool isAgreeTerms;
        public bool IsAgreeTerms
        {
            set { isAgreeTerms = value; RaisePropertyChanged(() => IsAgreeTerms); }
            get => isAgreeTerms;
        }

        private IAuthService _authService;
        private IDeliveryInfoService _deliveryInfoService;
        private IFamilyKeyService _familyKeyService;

        /// <summary>
        /// True only after the auth path found at least one linked child. BackPage then clears the
        /// session and cached family data. RegisterAnswerInfoAsync registers childrenInfo with the
        /// edited nicknames instead of one new child.
        /// </summary>
        private bool _isShimajiro;
        /// <summary>
        /// The full child list from the family key service. Its first entries line up index by
        /// index with the rows in ChildData.
        /// </summary>
        private List<ChildKeyInfoModel> childrenInfo;

        private ObservableCollection<LinkedChildInfo> childData;
        public ObservableCollection<LinkedChildInfo> ChildData
        {
            set { childData = value; RaisePropertyChanged(() => ChildData); }
            get => childData;
        }

        /// <summary>
        /// Converts answers into school-year and style values, adjusts child serials, and sends the
        /// registration measurement event.
        /// </summary>
        private ChildEnqueteConfirmViewModelHelper _helper;
        /// <summary>
        /// Deserialized from AppCacheService.ChildEnquete on the no-auth path only. It stays null
        /// on the auth path.
        /// </summary>
        private EnqueteModel _childEnqute;
        private ChildKeyInfoModel _childKey;
        /// <summary>
        /// CheckNickname invokes this directly, without ?., so it must be assigned before the start
        /// button is used on the linked-children path.
        /// </summary>
        public Action ValidationErrorAction { get; set; }

        /// <summary>
        /// InitializeAsync chooses its path from the returned view model. If this delegate is
        /// unset, the result is null and the auth path is taken.
        /// </summary>
        public Func<ViewModelBase> OnGetPreviousPageViewModel { get; set; }
        /// <summary>
        /// Used by BackPage instead of normal back navigation when
        /// AppCacheService.IsNavigateFromPasswordRemind is set.
        /// </summary>
        public Action OnBackPageFromPasswordRemind { get; set; } = null;
        /// <summary>
        /// Awaited by OpenTermViewAsync in place of pushing EnqueteTermViewModel when the user
        /// arrived from the password reminder.
        /// </summary>
        public Func<Task> OnOpenTermViewFromPasswordRemind { get; set; } = null;

        public ChildEnqueteConfirmViewModel(IAuthService authService, IDeliveryInfoService deliveryInfoService, IFamilyKeyService familyKeyService)
        {
            _helper = new ChildEnqueteConfirmViewModelHelper();
            _authService = authService;
            _deliveryInfoService = deliveryInfoService;
            _familyKeyService = familyKeyService;
        }

        public override async Task InitializeAsync(object navigationData)
        {
            // IsBusy stays true for the whole initialisation. The finally block clears it even
            // when HandleException deals with a failure.
            IsBusy = true;
            // Reset on every initialisation so a previous visit's linked-children state cannot
            // leak into this one.
            _isShimajiro = false;
            await base.InitializeAsync(navigationData);
            try
            {
                var previousPageViewModel = OnGetPreviousPageViewModel?.Invoke();
                // Coming from ChildEnquete2ViewModel means the answers were just entered without
                // login, so they come from the cache rather than from the server.
                if (previousPageViewModel is ChildEnquete2ViewModel)
                {
                    await InitializeAsyncAsNoAuth(navigationData);
                    IsAuthAccount = false;
                }
                else
                {
                    await InitializeAsyncAsAuth(navigationData);
                    IsAuthAccount = true;
                }
                // Must run after the path-specific setup, because the no-auth path is what fills
                // _childEnqute.
                DisplayChildInfo();
                TealiumSettings.TrackViewIdName(viewId, viewName);
                DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        // 戻るボタン
        public void BackPage()
        {
            // The password reminder flow handles its own back navigation through
            // OnBackPageFromPasswordRemind, so none of the state below is reset in that case.
            if (!AppCacheService.IsNavigateFromPasswordRemind)
            {
                // Undoes the login state that the auth path accepted, so the previous page starts
                // without a session, token, phone number or family key cache.
                if (_isShimajiro)
                {
                    _authService.PushSession(null);
                    SettingsService.AuthAccessToken = null;
                    AppCacheService.PhoneNumber = null;
                    AppCacheService.ClearFamilyKeyInfo();
                    _isShimajiro = false;
                }
                // Cleared on every normal back navigation, because the auth path sets it to true
                // when linked children are found.
                SettingsService.IsBrarerenLoginAndNotAgreed = false;
                NavigationService.NavigateToPreviousPage();
                return;
            }
            OnBackPageFromPasswordRemind?.Invoke();
        }

        /// <summary>
        /// 回答情報を表示
        /// </summary>
        private void DisplayChildInfo()
        {
            // On the auth path no answers were loaded, so both labels fall back to the "not
            // selected" text.
            if (_childEnqute == null)
            {
                GradeName = LABEL_NOT_SELECTED;
                ChallengeTypeName = LABEL_NOT_SELECTED;
                return;
            }

            // The label starts with the school's display name, and a grade part is appended below
            // depending on the school.
            string gradeName = _childEnqute.School.GetEnumDisplayName<School>();
            if (_childEnqute.School == School.Nyuyoji)
            {
                // Converts the grade enum into a position in the SchoolYearType name list. For
                // example, a Grade value equal to NYUYOJI_INDEX_OFFSET + 2 selects the third name.
                var nyuyojiIndex = (int)_childEnqute.Grade - _helper.NYUYOJI_INDEX_OFFSET;
                gradeName += SchoolYearType.GetValues().Select(x => x.Name).ToList()[nyuyojiIndex];
            }
            else if (_childEnqute.School != School.Kousotsu)
            {
                gradeName += _childEnqute.Grade.GetEnumDisplayName<Grade>();
            }
            GradeName = gradeName;

            // A child already taking the course shows the ChallengeType name. Otherwise the
            // ChallengeTaking answer is shown.
            ChallengeTypeName = _childEnqute.IsTaking
                ? _childEnqute.ChallengeType.GetEnumDisplayName<ChallengeType>()
                : _childEnqute.ChallengeTaking.GetEnumDisplayName<ChallengeTaking>();
        }

        private async Task InitializeAsyncAsNoAuth(object navigationData)
        {
            // The cache holds the answers as JSON. It is set back to null once registration
            // finishes and the app leaves this screen.
            _childEnqute = JsonConvert.DeserializeObject<EnqueteModel>(AppCacheService.ChildEnquete);
        }

        private async Task InitializeAsyncAsAuth(object navigationData)
        {
            // The session key is popped here. session?.Id passes null to the services when no
            // session is present.
            var session = _authService.PopSessionKey();
            var DeliveryInfoRes = await _deliveryInfoService.GetDeliveryInfoAsync(session?.Id);

            // Only a non-MANABI application category that also has at least one child stays on
            // this screen. Every other case leaves right away through BackPage.
            if (DeliveryInfoRes.ApplicationKubun != Const.APPKUBUN_MANABI)
            {
                var familyKeyInfoDataModel = await _familyKeyService.GetFamilyKeyInfoAsync(session?.Id);
                if (familyKeyInfoDataModel.Children.Count > 0)
                {
                    childrenInfo = familyKeyInfoDataModel.Children;
                    ChildData = new ObservableCollection<LinkedChildInfo>();

                    var index = 0;
                    foreach (var child in childrenInfo)
                    {
                        // Caps the editable rows at nine while childrenInfo keeps every child. For
                        // example, with 12 children only rows 0–8 appear, and those nine nicknames
                        // get copied back; all 12 are still sent.
                        if (index < 9)
                        {
                            index++;
                            ChildData.Add(new LinkedChildInfo(child.SchoolYear, child.NickName));
                        }
                    }
                    _isShimajiro = true;
                    // Marks a login whose terms are not yet agreed. BackPage, OpenHomeViewAsync
                    // and the deferred deep-link branch reset it to false.
                    SettingsService.IsBrarerenLoginAndNotAgreed = true;
                }
                else
                {
                    BackPage();
                }
            }
            else
            {
                BackPage();
            }
        }

        /// <summary>
        /// チェックボックスのコマンド
        /// </summary>
        public ICommand CheckBoxCommand => new Command(() =>
        {
            SwitchCheckBox();
        });
        private void SwitchCheckBox()
        {
            IsAgreeTerms = !IsAgreeTerms;
        }

        /// <summary>
        /// 「ご利用規約」のタップアクション
        /// </summary>
        public ICommand OpenTermCommand => new Command(async () =>
        {
            // IsTapped is raised before the await and lowered after it, so the predicate refuses
            // further taps while the terms view opens.
            IsTapped = true;
            await OpenTermViewAsync();
            (OpenTermCommand as Command).ChangeCanExecute();
            IsTapped = false;
        }, () => !IsTapped);

        /// <summary>
        /// 利用開始ボタンのコマンド
        /// </summary>
        public ICommand UseManabiCommand => new Command(async () =>
        {
            // Same tap guard as OpenTermCommand. This command also requires the terms checkbox to
            // be ticked.
            IsTapped = true;
            await RegisterAnswerInfoAsync();
            (UseManabiCommand as Command).ChangeCanExecute();
            IsTapped = false;
        }, () => IsAgreeTerms && !IsTapped);

        /// <summary>
        /// 認証なしの親ユーザを登録
        /// </summary>
        /// <returns></returns>
        private async Task RegisterAnswerInfoAsync()
        {
            try
            {
                IsBusy = true;
                // Users without login, and users coming from the password reminder, are registered
                // locally under a device-side parent number. Everyone else registers children on
                // the server.
                if (AppCacheService.IsNoAuth || AppCacheService.IsNavigateFromPasswordRemind)
                {
                    // 親Noを登録
                    if (string.IsNullOrEmpty(SettingsService.NoAuthParentSerial))
                    {
                        // The device token and notification switches are saved before
                        // SettingsService.Clear and restored after it, so push settings survive
                        // the reset.
                        var devicetoken = SettingsService.AuthDeviceToken;
                        var isnotificationenabled = SettingsService.IsNotificationEnabled;
                        var isNotificationCommunityEnable = SettingsService.IsCommunityNotificationEnabled;
                        await SettingsService.Clear();
                        SettingsService.AuthDeviceToken = devicetoken;
                        SettingsService.IsNotificationEnabled = isnotificationenabled;
                        SettingsService.IsCommunityNotificationEnabled = isNotificationCommunityEnable;
                        AppCacheService.ClearCaches();
                        AppCacheService.ChangeAccountState();
                        DependencyService.Get<INotificationService>().ClearBadge();
                        if (DeviceUtils.IsIOS())
                        {
                            // Browser cookies and site data are wiped only on iOS.
                            DependencyService.Resolve<ICookieService>().ClearAllData();
                        }

                        // 認証なしの親Noを作る
                        var getGuardianSeqNumberRequestModel = new GuardianSeqNumberRequestModel
                        {
                            ApplicationKubun = Const.APPKUBUN_MANABI
                        };
                        var guardianSeqNumberService = ViewModelLocator.Resolve<IGuardianSeqNumberService>();
                        var guardianSeqNumberResponseData = await guardianSeqNumberService.GetParentNumber(getGuardianSeqNumberRequestModel);
                        // An empty parent number stops registration after an alert. Returning
                        // inside try still lets finally clear IsBusy.
                        if (string.IsNullOrEmpty(guardianSeqNumberResponseData.ParentNumber))
                        {
                            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.FAILURE_GET_PARENT_NUMBER, "OK");
                            return;
                        }

                        SettingsService.NoAuthParentSerial = guardianSeqNumberResponseData.ParentNumber;
                        SettingsService.NoAuthAuthenticationToken = guardianSeqNumberResponseData.ParentNumberCheckToken;
                    }

                    // The single answered child becomes the only stored no-auth child before the
                    // no-auth account is initialised.
                    var childKeyInfoModel = CreateChildKeyInfoModel();
                    AccountUtil.SetNoAuthChildren(new List<ChildKeyInfoModel>() { childKeyInfoModel });
                    AccountUtil.InitializeNoAuth();

                    NotificationUtil.UpdateNotificationHubsOnMainthread(null);
                }
                else
                {
                    bool isRegisterChildSuccess;
                    if (!_isShimajiro)
                    {
                        var childKeyInfoModel = CreateChildKeyInfoModel();
                        var childrenModel = new List<ChildKeyInfoModel>();
                        childrenModel.Add(childKeyInfoModel);
                        isRegisterChildSuccess = await RegisterChildAsync(childrenModel);
                    }
                    else
                    {
                        // Every nickname must pass validation before any server call. On failure
                        // the user stays on this screen.
                        if (!CheckNickname()) return;
                        for (var i = 0; i < ChildData.Count; i++)
                        {
                            // Copies edited nicknames by index, which only covers the rows shown
                            // in ChildData.
                            childrenInfo[i].NickName = ChildData[i].InputNickName;
                        }
                        isRegisterChildSuccess = await RegisterChildAsync(childrenInfo);
                    }
                    // RegisterChildAsync has already reported the error, so the flow stops here
                    // without navigating.
                    if (!isRegisterChildSuccess)
                    {
                        return;
                    }

                    NotificationUtil.UpdateNotificationHubsOnMainthread(null);
                    // After a successful server registration, leftover no-auth data is reset.
                    AccountUtil.ResetNoAuthSettingData();
                }

                // Runs after both registration branches so that the cached account state matches
                // the new registration before navigation.
                AppCacheService.ChangeAccountState();
                // A deferred deep link sets the same flags as OpenHomeViewAsync, dispatches the
                // stored query and clears the back stack. It also records that the app was
                // launched by that link.
                if (AppCacheService.IsFromDeferredDeepLink())
                {
                    SettingsService.IsTermAgreed = true;
                    SettingsService.IsBrarerenLoginAndNotAgreed = false;
                    AppCacheService.ChildEnquete = null;
                    DeepLinkService.Factory(HttpUtility.ParseQueryString(AppCacheService.DeferredDeepLinkUriQuery));
                    await NavigationService.RemoveAllBackStackAsync();

                    SettingsService.IsLaunchedByDeferredDeeplinkAfterInstalled = true;
                }
                else
                {
                    await OpenHomeViewAsync();
                }

                // The measurement event uses freshly read family key info, taken after navigation
                // has started.
                var familyKeyInfoModel = await AccountUtil.GetFamilyKeyInfoAsync();

                _helper.MeasureEvent(familyKeyInfoModel.Children);

                // イベント測定
                DependencyService.Get<IFirebaseAnalyticsService>().LogEvent(fbAnalyticsEventName);
                DependencyService.Get<IAppsFlyerService>().LogEvent(appsFlyerEventKey);
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// 子供情報の作成
        /// </summary>
        /// <returns></returns>
        private ChildKeyInfoModel CreateChildKeyInfoModel()
        {
            // The child serial stays empty unless AppCacheService.IsNoAuth is set. This includes
            // the password-reminder path when it is not flagged no-auth.
            string childSerial = string.Empty;

            if (AppCacheService.IsNoAuth)
            {
                childSerial = Const.DEFAULT_APP_SERIAL;
            }

            var childKeyInfoModel = new ChildKeyInfoModel
            {
                AppSerial = Const.DEFAULT_APP_SERIAL,
                NickName = Const.DEFAULT_CHILD_NICK_NAME,
                ChildSerial = childSerial,
                SchoolYear = _helper.GetSchoolYearTypeValue(_childEnqute),
                StyleCode = _helper.GetStyleTypeValue(_childEnqute),
            };
            return childKeyInfoModel;
        }

        /// <summary>
        /// Home画面を開く
        /// </summary>
        /// <returns></returns>
        private async Task OpenHomeViewAsync()
        {
            // The terms flag is stored as agreed before leaving, since reaching this point
            // requires the checkbox to be ticked.
            SettingsService.IsTermAgreed = true;

            SettingsService.IsBrarerenLoginAndNotAgreed = false;
            AppCacheService.ChildEnquete = null;
            // A pending deep-link query takes priority over opening the main screen.
            if (DeepLinkService.DeeplinkQuery == null)
            {
                if (AppCacheService.IsNavigateFromPasswordRemind)
                {
                    // The flag is cleared so later screens stop treating the session as a
                    // password-reminder flow. ReplaceRootPage then makes the main view the root.
                    AppCacheService.IsNavigateFromPasswordRemind = false;
                    await NavigationService.ReplaceRootPage<MainViewModel>();
                }
                else
                {
                    // The main view is pushed and then the back stack is emptied, so back cannot
                    // return to the questionnaire.
                    await NavigationService.NavigateToAsync<MainViewModel>();
                    await NavigationService.RemoveAllBackStackAsync();
                }
            }
            else
            {
                DeepLinkService.Factory(DeepLinkService.DeeplinkQuery);
            }
        }

        /// <summary>
        /// 利用案内を開く
        /// </summary>
        /// <returns></returns>
        private async Task OpenTermViewAsync()
        {
            if (!AppCacheService.IsNavigateFromPasswordRemind)
            {
                await NavigationService.NavigateToAsync<EnqueteTermViewModel>();
            }
            else {
                // If no delegate is set, awaiting the completed task makes this a no-op.
                await (OnOpenTermViewFromPasswordRemind?.Invoke() ?? Task.CompletedTask);
            }
        }

        /// <summary>
        /// プライバシーポリシーを開く
        /// </summary>
        /// <returns></returns>
        private async Task OpenPrivacyPolicyAsync()
        {
            if (string.IsNullOrEmpty(Const.URL_PRIVACY_POLICY))
            {
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.URL_ERROR_POPUP_COMMENT, Const.POPUP_OK);
                return;
            }
            var requestModel = new WebViewRequestModel
            {
                ContentUrl = Const.URL_PRIVACY_POLICY
            };
            await NavigationService.NavigateToWebViewAsync(requestModel);
        }

        /// <summary>
        /// Runs in two stages, each with its own error handling. It returns false right after
        /// HandleException if either stage fails, and true only when both complete.
        /// </summary>
        private async Task<bool> RegisterChildAsync(List<ChildKeyInfoModel> childrenData)
        {
            try
            {
                var children = new List<DeliveryInfoChildRequestModel>();
                foreach (var child in childrenData)
                {
                    children.Add(new DeliveryInfoChildRequestModel()
                    {
                        AppSerial = child.AppSerial,
                        ChildSerial = _helper.CheckChildSerial(child.ChildSerial),
                        NickName = child.NickName,
                        SchoolYearType = child.SchoolYear,
                        StyleType = child.StyleCode,
                        ApplicationKubun = Const.APPKUBUN_MANABI
                    });
                }

                var requestModel = new DeliveryInfoUpdateRequestModel()
                {
                    Category = 2, //追加
                    Children = children
                };
                var response = await _deliveryInfoService.UpdateDeliveryInfoAsync(requestModel, Session.Id);
                // A null response is turned into an exception so that the catch below reports it
                // and returns false.
                if (response == null)
                {
                    throw new System.Exception("子供登録できませんでした。");
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
                return false;
            }

            try
            {
                FamilyKeyInfoResponseDataModel familyKeyInfoDataModel = new FamilyKeyInfoResponseDataModel();

                try
                {
                    // If reading family key info from the server fails, the locally stored copy is
                    // used instead, and the user is asked to wait.
                    familyKeyInfoDataModel = await _familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                }
                catch
                {
                    familyKeyInfoDataModel = await _familyKeyService.PopFamilyKeyInfoAsync();
                    var dialog = new DialogMessage(Const.GET_KEY_INFO_ERROR_WAIT_MESSAGE);
                    await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialog.Message, "OK");
                }
                // Whichever copy was obtained is stored back, so later reads see the updated
                // children.
                await _familyKeyService.PushFamilyKeyInfoAsync(familyKeyInfoDataModel);
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
                return false;
            }
            return true;
        }

        private bool CheckNickname()
        {
            // All rows are validated first so that every row shows its own result. Only then is
            // the first failure reported.
            foreach (var child in ChildData)
            {
                child.ValidateNickName.Value = child.InputNickName;
                child.ValidateNickName.Validate();
            }

            foreach (var child in ChildData)
            {
                if (!child.ValidateNickName.IsValid)
                {
                    ValidationErrorAction.Invoke();
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// One editable row on the auth path, showing a linked child's school year next to a nickname
    /// that is checked against JWordRule.
    /// </summary>
    public class LinkedChildInfo : ExtendedBindableObject
    {
        private string displaySchoolYear;
        public string DisplaySchoolYear
        {
            set { displaySchoolYear = value; RaisePropertyChanged(() => DisplaySchoolYear); }
            get => displaySchoolYear;
        }

        private string inputNickName;
        public string InputNickName
        {
            set { inputNickName = value; RaisePropertyChanged(() => InputNickName); }
            get => inputNickName;
        }

        private ValidatableObject<string> validateNickName;
        public ValidatableObject<string> ValidateNickName
        {
            set { validateNickName = value; RaisePropertyChanged(() => ValidateNickName); }
            get => validateNickName;
        }

        public LinkedChildInfo(string schoolYear, string nickName)
        {
            this.DisplaySchoolYear = schoolYear;
            this.InputNickName = nickName;

            // The backing field is assigned directly, so no change notification fires for it
            // during construction. The rule's message is the nickname format error.
            validateNickName = new ValidatableObject<string>();
            ValidateNickName.Validations.Add(new JWordRule<string> { ValidationMessage = Const.NICKNAME_VALIDATION_FORMAT_ERROR });
        }
    }
}
