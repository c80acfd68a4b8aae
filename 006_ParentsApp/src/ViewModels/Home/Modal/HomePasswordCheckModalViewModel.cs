/*
 * Drives a modal that asks for a child member's password before an action continues.
 * InitializeAsync keeps the PasswordPopupRequestModel it receives and loads the displayed child's
 * customer number and nickname. RegisterPasswordCommand logs in with that customer number and the
 * entered password. On success it stores the session and resumes the requested action, chosen by
 * the request's Origin and IconNo. ClosePasswordPopup handles cancel instead: it builds a URL from
 * the same request and opens it in an in-app web view or an external browser. Both paths depend on
 * popupRequest and child, which are set only during InitializeAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Banner;
using ParentsApp.Models.CampaignEvent;
using ParentsApp.Models.Education;
using ParentsApp.Models.Family;
using ParentsApp.Models.Password;
using ParentsApp.Models.Types;
using ParentsApp.Services.AppCache;
using ParentsApp.Services.Auth;
using ParentsApp.Services.CampaignEvent;
using ParentsApp.Services.ChildAuth;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.Education;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.IconAction;
using ParentsApp.Services.Settings;
using ParentsApp.Services.SingleSignOn;
using ParentsApp.Validations;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using static ParentsApp.Common.Const;

namespace ParentsApp.ViewModels.Home.Modal
{
    /// <summary>
    /// Bound view model for the password modal; the three commands below share the IsTapped flag as
    /// their tap guard.
    /// </summary>
    public class HomePasswordCheckModalViewModel : ViewModelBase
    {
        private readonly IAppCacheService _appCacheService;
        private readonly IAuthService _authService;
        private readonly ICampaignEventService _campaignEventService;
        private readonly IChildAuthService _childAuthService;
        private readonly IEducationService _educationSerive;
        private readonly IFamilyKeyService _familyKeyService;
        private readonly ISettingsService _settingsService;
        private readonly IconActionFacade _iconAction;
        /// <summary>
        /// Request passed in through navigation; every later routing decision reads Origin, IconNo,
        /// URL, Item, ReturnCode and CallbackAction from it.
        /// </summary>
        private PasswordPopupRequestModel popupRequest;
        /// <summary>
        /// Child picked in InitializeAsync; passed to every measurement event so they refer to the
        /// same child.
        /// </summary>
        private ChildKeyInfoModel child;
        private bool isTapped;
        private bool isValid;
        private string customerNumber;
        private string currentName;
        /// <summary>
        /// Event name passed to helper.MeasureEvent after the cancel path opens its URL; the three
        /// names below go to MemberPaswordMeasureEvent when the modal is shown, on login success
        /// and on login failure.
        /// </summary>
        private readonly string webviewEventName = "webview_8.1.0";
        private readonly string memberPasswordDisplayEventName = "event_recertification_modal";
        private readonly string memberPasswordOKEventName = "event_recertification_ok";
        private readonly string memberPasswordNGEventName = "event_recertification_ng";

        /// <summary>
        /// Holds the entered text; the helper's validation rules are attached to it in the
        /// constructor.
        /// </summary>
        private ValidatableObject<string> password = new ValidatableObject<string>();
        private HomeViewModelHelper helper = new HomeViewModelHelper();

        public HomePasswordCheckModalViewModel()
        {
            this._appCacheService = ViewModelLocator.Resolve<IAppCacheService>();
            this._authService = ViewModelLocator.Resolve<IAuthService>();
            this._campaignEventService = ViewModelLocator.Resolve<ICampaignEventService>();
            this._childAuthService = ViewModelLocator.Resolve<IChildAuthService>();
            this._educationSerive = ViewModelLocator.Resolve<IEducationService>();
            this._familyKeyService = ViewModelLocator.Resolve<IFamilyKeyService>();
            this._settingsService = ViewModelLocator.Resolve<ISettingsService>();
            this._iconAction = new IconActionFacade();

            // Attaches the password rules once, so that later ValidatePassword and ValidateLogin
            // calls check this same object.
            helper.AddValidations(Password);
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
        
        public string CustomerNumber 
        {
            get => customerNumber;
            set 
            {
                customerNumber = value;
                RaisePropertyChanged(() => CustomerNumber);
            }
        }

        public string CurrentName 
        {
            get => currentName;
            set 
            {
                currentName = value;
                RaisePropertyChanged(() => CurrentName);
            }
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

        /// <summary>
        /// Re-checks the input as the user types; IsValid is what the register command's canExecute
        /// reads.
        /// </summary>
        public ICommand ValidatePasswordCommand => new Command(
            execute: () => 
            {
                helper.ValidatePassword(Password);

                IsValid = helper.ValidateLogin(Password);
            }
        );

        /// <summary>
        /// canExecute allows a tap only when no command is running and the last validation passed;
        /// IsTapped is cleared once the login flow finishes.
        /// </summary>
        public ICommand RegisterPasswordCommand => new Command(
            execute: async () => 
            {
                IsTapped = true;

                await RegisterChildPassword();

                ((Command)RegisterPasswordCommand).ChangeCanExecute();
                IsTapped = false;
            },
            canExecute: () =>
            {
                return !IsTapped && IsValid;
            }
        );

        public ICommand ClosePasswordPopupCommand => new Command(
            execute: async () =>
            {
                IsTapped = true;

                await ClosePasswordPopup();

                ((Command)ClosePasswordPopupCommand).ChangeCanExecute();
                IsTapped = false;
            },
            canExecute: () =>
            {
                return !IsTapped;
            }
        );

        /// <summary>
        /// Calls DisplayFinishPagePopUpView before opening the FAQ, passing the request's callback
        /// along; the ?. passes null if InitializeAsync never stored a request.
        /// </summary>
        public ICommand PasswordReminderCommand => new Command(
            execute: async () => 
            {
                IsTapped = true;
                await AppEssentialService.DisplayFinishPagePopUpView();
                await this.NavigateToFAQ(popupRequest?.CallbackAction);

                ((Command)PasswordReminderCommand).ChangeCanExecute();
                IsTapped = false;
            },
            canExecute: () =>
            {
                return !IsTapped;
            }
        );

        /// <summary>
        /// Resets both flags so each showing of the modal starts with the button disabled.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            IsTapped = false;
            IsValid = false;

            try
            {
                // Other navigation data is ignored: the fields stay unset and base.InitializeAsync
                // is not called.
                if (navigationData is PasswordPopupRequestModel)
                {
                    popupRequest = (PasswordPopupRequestModel)navigationData;

                    FamilyKeyInfoResponseDataModel familyKeyInfoModel =
                        await _familyKeyService.PopFamilyKeyInfoAsync();
                    // Reads the child at index SettingsService.DisplayChildren; if no model comes
                    // back, child is null and the next line throws into the catch below.
                    child = familyKeyInfoModel?.Children[SettingsService.DisplayChildren];

                    CustomerNumber = child.CustomerNumber;
                    CurrentName = child.NickName;

                    await base.InitializeAsync(navigationData);

                    // Logs that the modal was displayed; the last argument is true only when
                    // AppCacheService.IsNoAuth is false.
                    await helper.MemberPaswordMeasureEvent(memberPasswordDisplayEventName, popupRequest, child, !AppCacheService.IsNoAuth);
                }
            }
            catch (Exception ex)
            {
                // Errors are recorded in Crashlytics and not rethrown, so the modal stays open
                // without a name or customer number.
                DependencyService.Get<ICrashlyticsService>().RecordException(ex);
            }

        }

        /// <summary>認証画面「OK」ボタンタップ時の処理</summary>
        private async Task RegisterChildPassword()
        {
            // Validates again at tap time, so text changed after the last ValidatePasswordCommand
            // still has to pass before a login request is sent.
            IsValid = helper.ValidatePassword(Password);

            if (IsValid)
            {
                IsBusy = true;
                try
                {
                    // ログイン認証
                    SessionResponseModel sessionModel = await _authService.Login(
                         request: new Dictionary<string, string>
                         {
                             ["user_name"] = CustomerNumber,
                             ["user_password"] = Password.Value,
                             ["app_id"] = App.AppConfigs.AppId,
                             ["service_code"] = string.Empty,
                             ["create_session"] = "ON"
                         }
                    );

                    // Only an OK result continues the original action; any other result goes to
                    // the error dialog below.
                    if (sessionModel.Result == AuthResultType.OK.Value)
                    {
                        // Stores the child session, then clears the password-required flag, so the
                        // action below runs as that child.
                        _childAuthService.PushChildMemberSession(sessionModel);

                        AppCacheService.IsPasswordRequired = false;

                        await helper.MemberPaswordMeasureEvent(memberPasswordOKEventName, popupRequest, child, !AppCacheService.IsNoAuth);

                        // Short pause between the measurement call and opening the requested
                        // content.
                        await Task.Delay(100);
                        
                        // Origin picks the kind of source that raised the popup; an Origin with no
                        // case below does nothing after login.
                        switch (popupRequest.Origin)
                        {
                            case 0:
                            case 7:
                                // For Origins 0 and 7, IconNo picks which icon action to resume.
                                // Each case passes Origin cast to TabIndexEnum where the call
                                // takes it, then calls DisplayFinishPagePopUpView. An unmatched
                                // IconNo opens nothing.
                                switch (popupRequest.IconNo)
                                {
                                    case 4:
                                        await _iconAction.IconActionService.OpenOperation(popupRequest.URL, popupRequest.IconNo, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 5:
                                        // 学習状況確認（モーダルなし）
                                        await _iconAction.IconActionService.OpenLearningStateWithoutModal(popupRequest.URL);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 6:
                                        await _iconAction.IconActionService.OpenEducationMaterials(popupRequest.URL, popupRequest.IconNo, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 7:
                                        await _iconAction.IconActionService.OpenConsultationIndividual(popupRequest.URL, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 8:
                                        await _iconAction.IconActionService.OpenActivitySupport(popupRequest.URL, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 10:
                                        await _iconAction.IconActionService.OpenLectureRules(popupRequest.URL, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 11:
                                        await _iconAction.IconActionService.OpenManabiLibrary(popupRequest.URL, popupRequest.IconNo, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 14:
                                        await _iconAction.IconActionService.OpenService(popupRequest.URL, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 20:
                                        await _iconAction.IconActionService.OpenOptionService(popupRequest.URL, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                    case 21:
                                    case 22:
                                    case 23:
                                    case 24:
                                        // try/finally still calls DisplayFinishPagePopUpView if
                                        // OpenCourseRegistration throws; the exception then
                                        // reaches the outer catch and HandleException.
                                        try
                                        {
                                            await _iconAction.IconActionService.OpenCourseRegistration(popupRequest.IconNo, (TabIndexEnum)popupRequest.Origin);
                                        }
                                        finally
                                        {
                                            await AppEssentialService.DisplayFinishPagePopUpView();
                                        }

                                        break;
                                    case 26:
                                        await _iconAction.IconActionService.OpenLearningStateTouch(popupRequest.URL, (TabIndexEnum)popupRequest.Origin);
                                        await AppEssentialService.DisplayFinishPagePopUpView();
                                        break;
                                }
                                break;

                            // Origins 8, 1, 6, 5 and 9 run the stored callback only when Item has
                            // the model type expected for that origin; otherwise nothing happens.
                            case 8: // バナー

                                if (!(popupRequest.Item is BannerModel))
                                    break;

                                popupRequest.CallbackAction.Invoke();
                                await AppEssentialService.DisplayFinishPagePopUpView();
                                break;

                            case 1:  // 教育情報

                                if (!(popupRequest.Item is EducationInfoModel))
                                    break;

                                popupRequest.CallbackAction.Invoke();
                                await AppEssentialService.DisplayFinishPagePopUpView();
                                break;
                            case 6:  // キャンペーンイベント

                                if (!(popupRequest.Item is ChildCampaignModel))
                                    break;

                                popupRequest.CallbackAction.Invoke();
                                await AppEssentialService.DisplayFinishPagePopUpView();
                                break;
                            case 5:

                                // Origin 5 accepts either an education item or a banner item.
                                if (!(popupRequest.Item is EducationInfoModel) && !(popupRequest.Item is BannerModel))
                                    break;

                                popupRequest.CallbackAction.Invoke();
                                await AppEssentialService.DisplayFinishPagePopUpView();
                                break;
                            case 9:

                                if (!(popupRequest.Item is EducationInfoModel))
                                    break;

                                popupRequest.CallbackAction.Invoke();
                                await AppEssentialService.DisplayFinishPagePopUpView();
                                break;
                            // Origin 10 runs the callback without checking Item.
                            case 10:

                                popupRequest.CallbackAction.Invoke();
                                await AppEssentialService.DisplayFinishPagePopUpView();
                                break;
                        }
                    }
                    else
                    {
                        // Shows the login error for the returned result code, then logs the
                        // failure event.
                        await CommonUtil.DisplayDialogLoginChildError(sessionModel.ResultCode);
                        await helper.MemberPaswordMeasureEvent(memberPasswordNGEventName, popupRequest, child, !AppCacheService.IsNoAuth);
                    }
                }
                catch (Exception ex)
                {
                    await HandleException(ex, isAlertDisplayed: true);
                }
                finally
                {
                    // Runs on success, failure and exception alike, so the entered password is
                    // never left in the field and the busy indicator is always cleared.
                    Password.Value = string.Empty;
                    IsBusy = false;
                }
            }
        }

        /// <summary>パスワードリマインダー「キャンセル」ボタンタップ時の処理</summary>
        public async Task ClosePasswordPopup()
        {
            // Cancel path: builds a URL from the request, opens content according to ReturnCode,
            // logs the URL, and always calls DisplayFinishPagePopUpView(false) at the end.
            try
            {
                FamilyKeyInfoResponseDataModel familyKeyInfoModel =
                    await _familyKeyService.PopFamilyKeyInfoAsync();
                // Fetches the family key info again here instead of reusing child, because the
                // parent serial and the child's customer number are needed to build the URL.
                ChildKeyInfoModel currentChild = familyKeyInfoModel?.Children[SettingsService.DisplayChildren];

                Password.Value = string.Empty;

                string url = string.Empty;

                // Origin 0 combines URL with the query "transit=app&s_app_id=" plus the parent
                // serial. For IconNo 4, 5, 6, 11 or 14, that URL is then passed through
                // ChildSingleSignOnService for the child's customer number.
                if (popupRequest.Origin == 0)
                {
                    url = UriHelper.CombineQuery(popupRequest.URL, "transit=app&s_app_id=" + familyKeyInfoModel.ParentSerial);

                    if (popupRequest.IconNo == 4 || popupRequest.IconNo == 5 || popupRequest.IconNo == 6 || popupRequest.IconNo == 11 || popupRequest.IconNo == 14)
                    {
                        url = await new ChildSingleSignOnService(currentChild.CustomerNumber).Execute(url);
                    }
                }
                else if (popupRequest.Origin == 1 || popupRequest.Origin == 6 || popupRequest.Origin == 5 || popupRequest.Origin == 8)
                {
                    // Origins 1, 6, 5 and 8 start from the request URL unchanged; any other Origin
                    // leaves url empty at this point.
                    url = popupRequest.URL;
                }

                // Origins 1 and 5 carry an education item. For ReturnCode "3" the page opened is
                // the item's ContentUrl, not the url built above.
                if (popupRequest.Origin == 1 || popupRequest.Origin == 5)
                {
                    switch (popupRequest.ReturnCode)
                    {
                        case "3":
                            {
                                string contentUrl = string.Empty;
                                string contentSerial = string.Empty;
                                bool isCommentDisplay = false;

                                // Origin 1 leaves contentSerial empty. Only Origin 5 passes the
                                // item's ContentSerial on to the comment view.
                                if (popupRequest.Origin == 1)
                                {
                                    if (popupRequest.Item is EducationInfoModel educationInfo)
                                    {
                                        contentUrl = educationInfo.ContentUrl;
                                        isCommentDisplay = CommentUtil.IsCommentDisplay(educationInfo?.IsCommentDisplay);
                                    }
                                }
                                else if (popupRequest.Origin == 5 && popupRequest.Item is EducationInfoModel popupEducationInfo)
                                {
                                    contentUrl = popupEducationInfo.ContentUrl;
                                    isCommentDisplay = CommentUtil.IsCommentDisplay(popupEducationInfo?.IsCommentDisplay);
                                    contentSerial = popupEducationInfo.ContentSerial;
                                }

                                // When the item allows comments, the comment web view opens with
                                // this modal as its source, showing the open section sorted by
                                // like count. Otherwise a plain web view opens for the content
                                // URL.
                                if (isCommentDisplay)
                                {
                                    WebViewRequestModel commentRequest = new WebViewRequestModel
                                    {
                                        ContentUrl = contentUrl,
                                        EducationInfoContentSerial = contentSerial,
                                        TransitionSourceViewModel = this,
                                        CommentRequestModel = new CommentWebViewRequestModel
                                        {
                                            DisplayStatus = CommentModalDisplayStatusEnum.OpenSection,
                                            SortStatus = CommentSortStatusEnum.LikeCount
                                        }
                                    };
                                    await AppEssentialService.ShowCommentWebViewAsync(commentRequest, NavigationService, false);
                                }
                                else
                                {
                                    WebViewRequestModel webViewRequest = new WebViewRequestModel { ContentUrl = contentUrl };
                                    await AppEssentialService.ShowWebViewAsync(webViewRequest, NavigationService, false);
                                }
                                break;
                            }
                        // ReturnCode "6" opens the built url in the external browser with its
                        // title shown. Any other ReturnCode opens nothing here.
                        case "6":
                            await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions
                            {
                                LaunchMode = BrowserLaunchMode.External,
                                TitleMode = BrowserTitleMode.Show
                            });
                            break;
                    }
                }
                else
                {
                    // Every other Origin (0, 6, 8 and the rest) rebuilds url from the request URL
                    // and parent serial, replacing whatever was set above, including the
                    // single-sign-on result for Origin 0.
                    url = UriHelper.CombineQuery(popupRequest.URL, "transit=app&s_app_id=" + familyKeyInfoModel.ParentSerial);

                    // ReturnCode "3" opens url in the in-app web view and "6" opens it in the
                    // external browser; other codes open nothing.
                    switch (popupRequest.ReturnCode)
                    {
                        case "3":
                            await NavigationService.NavigateToWebViewAsync(new WebViewRequestModel { ContentUrl = url }, false, false);
                            break;
                        case "6":
                            await AppEssentialService.OpenAsync(url, new BrowserLaunchOptions
                            {
                                LaunchMode = BrowserLaunchMode.External,
                                TitleMode = BrowserTitleMode.Show
                            });
                            break;
                    }
                }

                // AppCacheService.IsFromDeferredDeepLink is called for every ReturnCode except
                // "3".
                if (popupRequest.ReturnCode != "3")
                {
                    AppCacheService.IsFromDeferredDeepLink();
                }

                // Logs the final url, which is empty when no branch set it.
                await helper.MeasureEvent(url, webviewEventName);
            }
            catch (Exception ex)
            {
                await HandleException(ex, isAlertDisplayed: true);
            }
            finally
            {
                // Inside finally, so this call runs even when building or opening the URL threw.
                await AppEssentialService.DisplayFinishPagePopUpView(false);
            }
        }
    }
}
