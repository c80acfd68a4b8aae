/*
 * Lets a parent link a child's existing member account by entering a membership number and
 * password. InitializeAsync reads the navigation argument to decide which screen opened this one,
 * which child record to fill and which view id to report. LoginCommand then checks the input and
 * warns when the number is already one of the family's children. Next it updates the family link,
 * opens a single sign-on session and hands off to LoggedInAsync. LoggedInAsync copies the fetched
 * child details into the calling view model, refreshes and stores the family key info, sends
 * analytics events and navigates onward. The shared state is transitionSource,
 * transitionSourceChildData and the AppCacheService flags, so InitializeAsync has to run before
 * either command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Family;
using ParentsApp.Models.FamilyLink;
using ParentsApp.Models.Member;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Auth;
using ParentsApp.Services.ChildAuth;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.FamilyLink;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Member;
using ParentsApp.Validations;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// Navigation away from this screen goes through the OnBackPage and OnNavigateToHomeViewAsync
    /// delegates, which the owner sets. When a delegate is unset, that navigation completes without
    /// moving.
    /// </summary>
    public class MemberChildLoginViewModel : ViewModelBase
    {
        private readonly IAuthService authService;
        private readonly IChildAuthService childAuthService;
        private readonly IFamilyLinkService familyLinkService;
        private readonly IMemberService memberService;
        private readonly IFamilyKeyService familyKeyService;
        /// <summary>
        /// Set to true at the start of every login attempt and to false when input validation
        /// fails, so the view can show the field messages.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// True while a command body runs, which makes both can-execute checks return false and
        /// blocks a second tap.
        /// </summary>
        private bool isTapped;
        /// <summary>
        /// Set to false for the account-registration entry paths, namely the password-create screen
        /// and the PhoneNumberCreate confirm model.
        /// </summary>
        private bool isPreviousButton;

        private ValidatableObject<string> membershipNumber;
        private ValidatableObject<string> password;
        /// <summary>
        /// Records which screen opened this one. It selects the serial in LoginAsync, the branch in
        /// LoggedInAsync, the analytics payload, and the target passed to OnBackPage.
        /// </summary>
        private TypeEnum.Page transitionSource;
        private AddChildViewModel addChildViewModel;
        private ChildEditViewModel childEditViewModel;
        /// <summary>
        /// The child record that the link and member results are written into. It comes from the
        /// caller's Child for the registration and edit screens, and is built fresh for the other
        /// entry paths.
        /// </summary>
        private DeliveryInfoChildData transitionSourceChildData;
        /// <summary>
        /// Serial supplied by the account-registration paths. LoginAsync uses it instead of
        /// transitionSourceChildData.ChildSerial.
        /// </summary>
        private string currentChildSeqNo;
        /// <summary>
        /// Assigned only when the screen is opened with a ConfirmMemberModel and null otherwise.
        /// Cancel reads it with a null-conditional.
        /// </summary>
        private ConfirmMemberModel confirmMemberModel;
        private MemberChildLoginViewModelHelper helper;
        private string articleKind;
        /// <summary>
        /// True for both account-registration paths, so LoginAsync takes currentChildSeqNo even
        /// when transitionSource is AccountArticle or ArticleAuthRequired (the PhoneNumberCreate
        /// case).
        /// </summary>
        private bool isNavigateFromAccountRegist;
        /// <summary>
        /// The id reported for this visit. MeasureEvent sends the child-info event only when it
        /// equals one of the ids assigned in InitializeAsync.
        /// </summary>
        private string viewID;

        /// <summary>
        /// Callback copied from the ConfirmMemberModel. It is invoked after a successful login in
        /// the ArticleAuthRequired flow.
        /// </summary>
        public System.Action action;
        /// <summary>
        /// Pairs of view id and view name passed to both tracking calls. The entry and confirm
        /// pairs are reported later, during the HomeRegistration flow.
        /// </summary>
        private readonly string registId = "9.1.1";
        private readonly string registName = "regist_child_member_login";
        private readonly string entryId = "9.1.2";
        private readonly string entryName = "regist_child_member_entry";
        private readonly string confirmId = "9.1.3";
        private readonly string confirmName = "regist_child_member_confirm";
        private readonly string registChildId = "9.1.7";
        private readonly string registChildName = "regist_child_member";
        private readonly string eventChildName = "event_regist_child_member";
        private readonly string editId = "16.1.6";
        private readonly string viewIdFromHomeView = string.Empty;
        private readonly string editName = "setting_edit_chaild_member";
        private readonly string eventEditInfo = "event_regist_child_info";
        /// <summary>
        /// Used as both the key and the value of the custom entry added to the child-info event.
        /// </summary>
        private readonly string registChildMemberEventKeyValue = "child_member_update_complete";
        /// <summary>
        /// Event names for showing the duplicate-member warning and for accepting or rejecting it.
        /// </summary>
        private readonly string eventNameDisplayDuplicatedMemberDialog = "event_duplicate_warning_modal";
        private readonly string eventNameAcceptDuplicatedMemberDialog = "event_duplicate_warning_ok";
        private readonly string eventNameRejectDuplicatedMemberDialog = "event_duplicate_warning_cancel";

        public MemberChildLoginViewModel(
            IAuthService authService,
            IChildAuthService childAuthService,
            IFamilyLinkService familyLinkService,
            IMemberService memberService,
            IFamilyKeyService familyKeyService)
        {
            this.authService = authService;
            this.childAuthService = childAuthService;
            this.familyLinkService = familyLinkService;
            this.memberService = memberService;
            this.familyKeyService = familyKeyService;
            // AddValidations attaches its rules to these two instances. An object later assigned
            // through the MembershipNumber or Password setter carries only the rules it already
            // has.
            this.membershipNumber = new ValidatableObject<string>();
            this.password = new ValidatableObject<string>();

            AddValidations();

            helper = new MemberChildLoginViewModelHelper();
        }

        public ValidatableObject<string> MembershipNumber
        {
            get => this.membershipNumber;
            set
            {
                this.membershipNumber = value;
                RaisePropertyChanged(() => MembershipNumber);
            }
        }

        public ValidatableObject<string> Password
        {
            get => this.password;
            set
            {
                this.password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool IsValid
        {
            get => this.isValid;
            set
            {
                this.isValid = value;
                this.RaisePropertyChanged(() => this.IsValid);
            }
        }

        public bool IsTapped
        {
            get => this.isTapped;
            set
            {
                this.isTapped = value;
                this.RaisePropertyChanged(() => this.IsTapped);
            }
        }

        public bool IsPreviousButton
        {
            get => this.isPreviousButton;
            set
            {
                this.isPreviousButton = value;
                this.RaisePropertyChanged(() => this.IsPreviousButton);
            }
        }

        public Func<TypeEnum.Page, Task> OnBackPage { get; set; }
        public Func<Task<HomeViewModel>> OnNavigateToHomeViewAsync { get; set; }

        public ICommand FAQTapCommand => new Command(async () => await NavigateToFAQ());

        /// <summary>
        /// The password reminder reuses the FAQ navigation; no separate reminder page is opened.
        /// </summary>
        public ICommand PasswordReminderCommand => new Command(async () => await NavigateToFAQ());

        /// <summary>
        /// IsTapped is held true for the whole LoginAsync call, so the can-execute check rejects
        /// repeated taps while requests run. Login additionally requires IsConnected.
        /// </summary>
        public ICommand LoginCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await LoginAsync();
                IsTapped = false;
                ((Command)LoginCommand).ChangeCanExecute();
            },
            () =>
            {
                return IsConnected && !IsTapped;
            });

        /// <summary>
        /// Uses the same tap guard as LoginCommand but has no connectivity requirement, so
        /// cancelling still works offline.
        /// </summary>
        public ICommand CancelCommand => new Command(
            async () =>
            {
                IsTapped = true;
                await Cancel();
                ((Command)CancelCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });

        /// <summary>
        /// Each accepted argument type maps to a transitionSource, a child record and a viewID. An
        /// argument of any other type leaves all three unset.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            IsPreviousButton = true;

            if (navigationData is AddChildViewModel)
            {
                // Opened from the add-child screen: the results are later pushed into that view
                // model's fields, and the registration view is reported.
                transitionSource = TypeEnum.Page.HomeRegistration;
                this.addChildViewModel = (AddChildViewModel)navigationData;
                transitionSourceChildData = this.addChildViewModel.Child;
                this.viewID = registId;
                TealiumSettings.TrackViewIdName(registId, registName);
                DependencyService.Get<ICalmerexService>().ViewIdName(registId, registName);
            }
            else if (navigationData is ChildEditViewModel)
            {
                // Opened from child editing: results go back into that view model in masked form,
                // and the edit view is reported.
                transitionSource = TypeEnum.Page.AccountEdit;
                this.childEditViewModel = (ChildEditViewModel)navigationData;
                transitionSourceChildData = this.childEditViewModel.Child;
                this.viewID = editId;
                TealiumSettings.TrackViewIdName(editId, editName);
                DependencyService.Get<ICalmerexService>().ViewIdName(editId, editName);
            }
            else if (navigationData is PasswordCreateViewModel)
            {
                // Opened from password creation: the back button is hidden, the child record
                // starts empty, and the serial comes from the password screen.
                IsPreviousButton = false;
                transitionSource = TypeEnum.Page.AccountRegist;
                this.currentChildSeqNo = ((PasswordCreateViewModel)navigationData).CurrentChildSerialNo;
                this.transitionSourceChildData = new DeliveryInfoChildData(new ChildKeyInfoModel(), 0);
                this.isNavigateFromAccountRegist = true;
                this.viewID = registChildId;
                TealiumSettings.TrackViewIdName(registChildId, registChildName);
                DependencyService.Get<ICalmerexService>().ViewIdName(registChildId, registChildName);
            }
            else if (navigationData is ChildKeyInfoModel childLoginInfo)
            {
                // Opened from home with an existing child's key info. No view is reported here,
                // and LoggedInAsync takes the key-info refresh path.
                transitionSource = TypeEnum.Page.HomeEdit;
                this.transitionSourceChildData = new DeliveryInfoChildData(childLoginInfo, 0);
                this.viewID = viewIdFromHomeView;
            }
            else if (navigationData is ConfirmMemberModel confirmMemberModel)
            {
                // For example, a HomeIconNo that is null or empty gives AccountArticle, and a
                // value such as "3" gives ArticleAuthRequired.
                transitionSource = string.IsNullOrEmpty(confirmMemberModel.HomeIconNo) ?
                    TypeEnum.Page.AccountArticle : TypeEnum.Page.ArticleAuthRequired;
                this.transitionSourceChildData = new DeliveryInfoChildData(confirmMemberModel.child, 0);

                // The PhoneNumberCreate page key then swaps in an empty child record and the
                // password screen's serial, like the PasswordCreateViewModel branch.
                // transitionSource keeps the value chosen just above.
                if (confirmMemberModel.pageKey == "PhoneNumberCreate")
                {
                    IsPreviousButton = false;
                    isNavigateFromAccountRegist = true;
                    this.currentChildSeqNo = confirmMemberModel.passwordCreateViewModel.CurrentChildSerialNo;
                    this.transitionSourceChildData = new DeliveryInfoChildData(new ChildKeyInfoModel(), 0);
                }

                this.confirmMemberModel = confirmMemberModel;
                this.action = confirmMemberModel.action;
                this.viewID = viewIdFromHomeView;
            }
        }

        /// <summary>
        /// Passes transitionSource to the owner's OnBackPage so the owner can choose the screen to
        /// return to. Completes immediately when no handler is set.
        /// </summary>
        public async Task BackPage()
        {
            await (this.OnBackPage?.Invoke(transitionSource) ?? Task.CompletedTask);
        }

        /// <summary>
        /// Shows an error popup when the FAQ URL constant is empty; otherwise opens the URL in the
        /// web view. The callback parameter is ignored.
        /// </summary>
        protected override async Task NavigateToFAQ(Action callback = null)
        {
            var url = Const.URL_FAQ;

            if (string.IsNullOrEmpty(url))
            {
                await AppEssentialService.DisplayAlert(
                    Const.URL_ERROR_POPUP_TITLE,
                    Const.URL_ERROR_POPUP_COMMENT,
                    Const.POPUP_OK);
            }
            else
            {
                var arguments = new WebViewRequestModel { ContentUrl = url };
                await NavigationService.NavigateToWebViewAsync(arguments, false, true);
            }
        }

        /// <summary>
        /// Both validators run before the results are combined, so each field shows its own
        /// message. Writing the &amp;&amp; inline would skip the password check after a bad
        /// membership number.
        /// </summary>
        private bool Validate()
        {
            var validMembershipNumber = ValidateMembershipNumber();
            var validPassword = ValidatePassword();

            return validMembershipNumber && validPassword;
        }

        /// <summary>
        /// Runs validation, the duplicate warning, the link update and the sign-on in that order,
        /// and calls LoggedInAsync only after the link update succeeds. IsBusy is held for the
        /// whole attempt.
        /// </summary>
        private async Task LoginAsync()
        {
            try
            {
                IsBusy = true;
                IsValid = true;

                var isValidInput = Validate();
                var isLoginSuccess = false;

                if (isValidInput)
                {
                    // Reads the family key info and looks for a child whose CustomerNumber equals
                    // the entered number. A match triggers the warning dialog before any server
                    // call.
                    var keyInfo = await familyKeyService.PopFamilyKeyInfoAsync();
                    var duplicatedMemberInList = keyInfo.Children.Any(child => child.CustomerNumber == membershipNumber.Value);

                    if (duplicatedMemberInList)
                    {
                        await helper.MeasureEventDuplicatedDialog(eventNameDisplayDuplicatedMemberDialog);
                        var result = await AppEssentialService.DisplayAlert(
                                     Const.TITLE_DUPLICATED_CHILD_MEMBER,
                                     Const.MESSAGE_DUPLICATED_CHILD_MEMBER,
                                     Const.ACCEPT_DUPLICATED_CHILD_MEMBER,
                                     Const.DONT_DO_IT_NOW,
                                     false);

                        // result is false when the user picks the second button. The rejection is
                        // recorded and the attempt ends with nothing changed.
                        if (!result)
                        {
                            await helper.MeasureEventDuplicatedDialog(eventNameRejectDuplicatedMemberDialog);
                            return;
                        }

                        await helper.MeasureEventDuplicatedDialog(eventNameAcceptDuplicatedMemberDialog);
                    }

                    try
                    {
                        string childSerial = string.Empty;

                        // Example: arriving from account registration with currentChildSeqNo "2",
                        // the request sends "2". Other screens send the child record's serial, and
                        // an empty serial or "0" is sent as empty.
                        if (transitionSource == TypeEnum.Page.AccountRegist || isNavigateFromAccountRegist)
                            childSerial = currentChildSeqNo;
                        else
                            childSerial = transitionSourceChildData.ChildSerial;

                        var requestModel = new FamilyLinkMemberRequestModel
                        {
                            ChildSerial = CheckChildSerial(childSerial),
                            CutomerNumber = MembershipNumber.Value,
                            Password = Password.Value
                        };

                        // Links the membership to the family under the current session. The
                        // returned parent and child serials, the entered number and the member
                        // status are then written onto the child record.
                        var response = await familyLinkService
                            .UpdateFamilyLinkForMemberAsync(requestModel, Session.Id);
                        transitionSourceChildData.ParentSerial = response.ParentSerial;
                        transitionSourceChildData.ChildSerial = response.ChildSerial;
                        transitionSourceChildData.CustomerNumber = MembershipNumber.Value;
                        transitionSourceChildData.RegistrationStatus = Const.REGISTER_STATUS_MEMBER;

                        // Sign-on arguments for the child's member account. The session returned
                        // with an OK result is stored through childAuthService.
                        var arguments = new Dictionary<string, string>
                        {
                            ["user_name"] = MembershipNumber.Value,
                            ["user_password"] = Password.Value,
                            ["app_id"] = App.AppConfigs.AppId,
                            ["service_code"] = string.Empty,
                            ["create_session"] = "ON"
                        };

                        var tmpSession = await this.authService.Login(arguments);

                        if (tmpSession.Result == AuthResultType.OK.Value)
                        {
                            this.childAuthService.PushChildMemberSession(tmpSession);
                        }
                        else
                        {
                            // A failed sign-on only shows an alert. The link update has already
                            // succeeded, so the flow still goes on to LoggedInAsync.
                            await AppEssentialService.DisplayAlert("シングルサインオン認証エラー", "時間をおいて再度アクセスしてください", "OK");
                        }

                        // Only the HomeRegistration flow reports the entry view at this point.
                        if (transitionSource == TypeEnum.Page.HomeRegistration)
                        {
                            TealiumSettings.TrackViewIdName(entryId,entryName);
                            DependencyService.Get<ICalmerexService>().ViewIdName(entryId, entryName);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures in the link update or the sign-on end here. IsBusy is cleared
                        // before the alert. Known API error codes choose a specific message, and
                        // any other code or exception type keeps the generic cooperation message.
                        IsBusy = false;

                        var message = Const.COOPERATION_ERROR_MESSAGE;

                        if (ex is ServiceWebApiException apiException)
                        {
                            switch (apiException.ErrorCode)
                            {
                                case "W_CM0001_0001":
                                    message = Const.REGISTER_OVERFLOW_MESSAGE;
                                    break;
                                case "W_ID1020_0001":
                                    message = "ユーザIDまたはパスワードが正しくありません。";
                                    break;
                                case "W_ID1020_0002":
                                    message = Const.COOPERATION_ERROR_MESSAGE;
                                    break;
                                case "W_ID1020_0003":
                                    message = "一定回数以上の誤りのため、認証がロックされています。1時間以上あけて再度お試しください。";
                                    break;
                                case "E_ID1020_0003":
                                    message = "しばらくしてから再度お試しください。";
                                    break;
                            }
                        }

                        await AppEssentialService.DisplayAlert(
                            Const.TITLE_ERROR,
                            message,
                            Const.POPUP_OK);

                        // The password is cleared so the user must type it again; the membership
                        // number is kept.
                        Password.Value = string.Empty;

                        return;
                    }

                    isLoginSuccess = true;
                }
                else
                {
                    // Marks the form invalid so the field messages show; no request is sent.
                    IsValid = false;
                }

                if (isLoginSuccess)
                {
                    await LoggedInAsync();
                }
            }
            catch (Exception ex)
            {
                // Exceptions outside the inner try, such as a failed key-info read for the
                // duplicate check, go to the shared handler.
                await HandleException(ex, true);
            }
            finally
            {
                // Runs on every path, including the early returns after a declined warning or a
                // link error.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Example: "0" and an empty serial both give an empty string, while "15" is returned
        /// unchanged.
        /// </summary>
        private string CheckChildSerial(string serial)
        {
            if (!string.IsNullOrEmpty(serial) && serial != "0")
            {
                return serial;
            }

            return string.Empty;
        }

        /// <summary>
        /// ログイン成功時にメンバーサービスを呼び子供情報が取れたらプッシュ.
        /// </summary>
        /// <returns>throw作らない.</returns>
        private async Task LoggedInAsync()
        {
            try
            {
                var eventName = string.Empty;

                // The home edit flow fetches no member data. It re-reads the key info, normalizes
                // its address code, stores it and shows a completion toast. A failed read shows an
                // error and returns before any navigation.
                if (this.transitionSource == TypeEnum.Page.HomeEdit)
                {
                    FamilyKeyInfoResponseDataModel obj = new FamilyKeyInfoResponseDataModel();

                    try
                    {
                        obj = await AccountUtil.GetFamilyKeyInfoAsync();
                    }
                    catch
                    {
                        DialogMessage dialog = new DialogMessage(Const.GET_KEY_INFO_ERROR_MESSAGE);
                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialog.Message, "OK");
                        return;
                    }

                    obj.AddressCode = CheckAddressCode(obj.AddressCode);

                    await this.familyKeyService.PushFamilyKeyInfoAsync(obj);

                    DependencyService.Get<IMessageService>().ShowToast("連携完了しました。", true);
                }
                else
                {
                    // All other flows fetch the member's child data, and the registration and edit
                    // branches use only the first child in the response.
                    var requestModel = new MemberRequestModel { CustomerNumber = MembershipNumber.Value };
                    var responseModel = await memberService.GetMemberChildAsync(requestModel, Session.Id);

                    if (this.transitionSource == TypeEnum.Page.HomeRegistration)
                    {
                        // Registration copies the names and birthday unmasked and the full address
                        // into the add-child screen, then reports the confirm view.
                        SetChildData(responseModel.Child[0], false);

                        this.addChildViewModel.ZipCode = responseModel.Child[0].ZipCode;
                        this.addChildViewModel.Address = responseModel.Child[0].Address;
                        this.addChildViewModel.IsMember = true;
                        this.addChildViewModel.ShowChildInfo(true);
                        this.addChildViewModel.Child.RegistrationStatus = Const.REGISTER_STATUS_MEMBER;

                        TealiumSettings.TrackViewIdName(confirmId, confirmName);
                        DependencyService.Get<ICalmerexService>().ViewIdName(confirmId, confirmName);

                        eventName = this.eventChildName;
                    }
                    else if (this.transitionSource == TypeEnum.Page.AccountEdit)
                    {
                        // Editing copies masked family names, a masked birthday and a masked
                        // address into the edit screen.
                        SetChildData(responseModel.Child[0], true);

                        this.childEditViewModel.ZipCode = responseModel.Child[0].ZipCode;
                        this.childEditViewModel.Address = MaskUtil.MaskAddress(responseModel.Child[0].Address);
                        this.childEditViewModel.IsMember = true;
                        this.childEditViewModel.ShowChildInfo(false);
                        this.childEditViewModel.Child.RegistrationStatus = Const.REGISTER_STATUS_MEMBER;
                        this.childEditViewModel.FiscalYearSwichCommentForAttendedCourse =
                            ChildManagementUtil.GetStyleSupplements(true, null);
                        eventName = this.eventChildName;
                    }
                    else if (
                        this.transitionSource == TypeEnum.Page.AccountRegist ||
                        this.transitionSource == TypeEnum.Page.ArticleAuthRequired)
                    {
                        // These two flows only set the event name. AccountArticle leaves eventName
                        // empty, so MeasureEvent skips the named event.
                        eventName = this.eventChildName;
                    }
                }

                // The key info is read again after the link. If that read fails, the stored copy
                // is popped and the empty model created here is what gets pushed and measured.
                FamilyKeyInfoResponseDataModel keyInfo = new FamilyKeyInfoResponseDataModel();

                try
                {
                    keyInfo = await AccountUtil.GetFamilyKeyInfoAsync();
                }
                catch
                {
                    await AccountUtil.PopFamilyKeyInfoAsync();

                    DialogMessage dialog = new DialogMessage(Const.GET_KEY_INFO_ERROR_WAIT_MESSAGE);
                    await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialog.Message, "OK");
                }

                await familyKeyService.PushFamilyKeyInfoAsync(keyInfo);

                // Measures using the same key info that was just pushed.
                await this.MeasureEvent(keyInfo, eventName);
            }
            catch (Exception ex)
            {
                // Any failure in fetching, storing or measuring shows the generic cooperation
                // error and skips navigation entirely.
                _ = ex;
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.COOPERATION_ERROR_MESSAGE, "OK");
                return;
            }

            try
            {
                // Navigation sits in its own try so its errors reach HandleException rather than
                // the cooperation message. Pending shortcut destinations and the home edit flow
                // open web-view contents, the article flow goes home, and every other flow uses
                // BackPage.
                if (AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.Procedure ||
                   AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.LearningSituation ||
                   AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.LearningSituationTouch ||
                   AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.DeliveredTeachingMaterials ||
                   AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.HomeTutorial ||
                   this.transitionSource == TypeEnum.Page.HomeEdit)
                {
                    await NavigationWebViewContentsAsync();
                }
                else if (this.transitionSource == TypeEnum.Page.ArticleAuthRequired)
                {
                    // Both flags are set before the stored action runs and home opens. The action
                    // is invoked without a null check, so this flow relies on the confirm model
                    // having supplied one.
                    AppCacheService.IsSkipDisplayingMailPopup = true;
                    AppCacheService.IsFinishedMemberLogin = true;
                    action.Invoke();
                    await (this.OnNavigateToHomeViewAsync?.Invoke() ?? Task.FromResult<HomeViewModel>(null));
                }
                else
                {
                    await this.BackPage();
                }
            }
            catch (Exception ex)
            {
                await HandleException(ex, true);
            }
        }

        /// <summary>
        /// Maps the pending AppCacheService.TransitionDest to a shortcut icon, opens home, then
        /// opens that shortcut. HomeTutorial and unlisted values only open home. Both exits reset
        /// TransitionDest to Unknown so a later login does not repeat the jump.
        /// </summary>
        private async Task NavigationWebViewContentsAsync()
        {
            EnumIconId iconId;

            switch (AppCacheService.TransitionDest)
            {
                case TypeEnum.RegisterTransitionPage.Procedure:
                    iconId = EnumIconId.OperationIcon;
                    AppCacheService.IsSkipDisplayingMailPopup = true;

                    break;

                case TypeEnum.RegisterTransitionPage.LearningSituation:
                    iconId = EnumIconId.LearningStateIcon;
                    break;

                case TypeEnum.RegisterTransitionPage.LearningSituationTouch:
                    iconId = EnumIconId.LearningStateTouchIcon;
                    AppCacheService.IsSkipDisplayingMailPopup = true;

                    break;

                case TypeEnum.RegisterTransitionPage.DeliveredTeachingMaterials:
                    iconId = EnumIconId.EducationMaterialsIcon;
                    AppCacheService.IsSkipDisplayingMailPopup = true;

                    break;

                case TypeEnum.RegisterTransitionPage.CourseRegistration:
                    // The icon number is parsed from the confirm model's HomeIconNo. int.Parse
                    // throws on a non-numeric value, and the exception reaches the navigation
                    // handler in LoggedInAsync.
                    iconId = (EnumIconId)int.Parse(this.confirmMemberModel.HomeIconNo);
                    AppCacheService.IsSkipDisplayingMailPopup = true;
                    break;

                case TypeEnum.RegisterTransitionPage.HomeTutorial:
                default:
                    await (this.OnNavigateToHomeViewAsync?.Invoke() ?? Task.CompletedTask);

                    AppCacheService.TransitionDest = TypeEnum.RegisterTransitionPage.Unknown;
                    return;
            }

            // The shortcut transition is skipped when no home handler is set or when the returned
            // home view has no shortcut area.
            var homeView = await (this.OnNavigateToHomeViewAsync?.Invoke() ?? Task.FromResult<HomeViewModel>(null));

            await (homeView?.ShortcutMenuAreaViewModel?.TransitionToViewAsync(
                    iconId,
                    false) ?? Task.CompletedTask);

            AppCacheService.TransitionDest = TypeEnum.RegisterTransitionPage.Unknown;
        }

        /// <summary>
        /// Sends the named event with per-child status keys. Then, for the tracked view ids, it
        /// sends the child-info event and the zip-code event.
        /// </summary>
        private async Task MeasureEvent(FamilyKeyInfoResponseDataModel obj, string eventName)
        {
            if (!string.IsNullOrEmpty(eventName))
            {
                var values = new Dictionary<string, object>();

                // Example: with children whose statuses are member, not member and member, the
                // values are child1_status=member, child2_status=nonmember and
                // child3_status=member. Any other status adds no key for that index.
                if (this.transitionSource != TypeEnum.Page.AccountRegist)
                {
                    for (int i = 0; i < obj.Children.Count; i++)
                    {
                        if (obj.Children[i].RegistrationStatus == Const.REGISTER_STATUS_MEMBER)
                        {
                            values.Add($"child{i + 1}_status", "member");
                        }
                        else if (obj.Children[i].RegistrationStatus == Const.REGISTER_STATUS_NOT_MEMBER)
                        {
                            values.Add($"child{i + 1}_status", "nonmember");
                        }
                    }
                }

                if (eventName.Equals(this.eventChildName))
                {
                    // Account registration instead adds one key for the next child slot. For
                    // example, SettingsService.DisplayChildren of 2 adds child3-status=member;
                    // note the hyphen in this key.
                    if (this.transitionSource == TypeEnum.Page.AccountRegist)
                    {
                        var childNo = SettingsService.DisplayChildren + 1;
                        values.Add($"child{childNo}-status", "member");
                    }
                    else
                    {
                        values.Add("regist_child", "regist_child");
                    }
                }

                TealiumSettings.TrackEvent(eventName, values);
            }

            // Runs even when eventName is empty, as long as viewID equals one of the ids assigned
            // in InitializeAsync.
            if (this.viewID == this.registId ||
                this.viewID == this.editId ||
                this.viewID == this.registChildId ||
                this.viewID == this.viewIdFromHomeView)
            {
                var customKeyValues = new Dictionary<string, object>
                {
                    { this.registChildMemberEventKeyValue, this.registChildMemberEventKeyValue }
                };

                MeasureUtils.SendEventChildInfoStatusToTealium(
                    this.eventEditInfo,
                    obj,
                    true,
                    false,
                    true,
                    true,
                    customKeyValues);

                // 区画取得APIを呼び出してイベントを送信する.
                await MeasureUtils.SendEventZipCode(null);
            }
        }

        /// <summary>
        /// The edit flow writes mask constants for both family names and a masked birthday.
        /// Registration copies every field as received. First names are copied unmasked in both
        /// cases.
        /// </summary>
        private void SetChildData(ChildResponseDataModel child, bool isChildEdit)
        {
            if (isChildEdit)
            {
                this.transitionSourceChildData.FamilyName = Const.MASK_STR_FAMILY_NAME;
                this.transitionSourceChildData.FirstName = child.FirstName;
                this.transitionSourceChildData.FamilyNameKana = Const.MASK_STR_FAMILY_NAME;
                this.transitionSourceChildData.FirstNameKana = child.FirstNameKana;
                this.transitionSourceChildData.Birthday = MaskUtil.MaskBirthday(child.Birthday);
            }
            else
            {
                this.transitionSourceChildData.FamilyName = child.FamilyName;
                this.transitionSourceChildData.FirstName = child.FirstName;
                this.transitionSourceChildData.FamilyNameKana = child.FamilyNameKana;
                this.transitionSourceChildData.FirstNameKana = child.FirstNameKana;
                this.transitionSourceChildData.Birthday = child.Birthday;
            }
        }

        /// <summary>
        /// A code of ten zeros is stored as an empty string; any other value, null included, passes
        /// through unchanged.
        /// </summary>
        private string CheckAddressCode(string code)
        {
            if (code == "0000000000")
            {
                return string.Empty;
            }

            return code;
        }

        /// <summary>
        /// 会員番号のバリデートを行います.
        /// </summary>
        /// <returns>バリデーション結果.</returns>
        private bool ValidateMembershipNumber()
        {
            return this.membershipNumber.Validate();
        }

        /// <summary>
        /// パスワードのバリデートを行います.
        /// </summary>
        /// <returns>バリデーション結果.</returns>
        private bool ValidatePassword()
        {
            return this.password.Validate();
        }

        /// <summary>
        /// Each field gets a required rule and a format rule. The membership number must also
        /// satisfy DigitRule, and the password PasswordZemiMemberRule.
        /// </summary>
        private void AddValidations()
        {
            this.membershipNumber.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.MEMBERSHIP_VALIDATION_REQUIRED_ERROR
            });

            this.membershipNumber.Validations.Add(new DigitRule<string>
            {
                ValidationMessage = Const.MEMBERSHIP_VALIDATION_FORMAT_ERROR
            });

            this.password.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.PASSWORD_VALIDATION_REQUIRED_ERROR
            });

            this.password.Validations.Add(new PasswordZemiMemberRule<string>
            {
                ValidationMessage = Const.PASSWORD_VALIDATION_FORMAT_ERROR
            });
        }

        /// <summary>
        /// Clears the back stack down to MainView for a pending shortcut destination, for the
        /// article flow, or when there is a confirm model with a non-empty HomeIconNo. Every other
        /// case uses BackPage.
        /// </summary>
        private async Task Cancel()
        {
            // 特定条件の場合、ログイン画面のキャンセルボタン押下直後に戻る画面がHomeViewではなくMainViewになるため、独自の処理にしました

            // 遷移後の表示で、特定条件でない場合はBackPageを行う
            if (AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.Procedure ||
                AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.LearningSituation ||
                AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.LearningSituationTouch ||
                AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.DeliveredTeachingMaterials ||
                AppCacheService.TransitionDest == TypeEnum.RegisterTransitionPage.HomeTutorial ||
                this.transitionSource == TypeEnum.Page.ArticleAuthRequired ||
                confirmMemberModel?.HomeIconNo is not (null or ""))
            {
                await NavigationService.RemoveBackStackToTargetView("MainView");
            }
            else
            {
                // Example: with no confirm model the HomeIconNo test is false, so a
                // HomeRegistration entry with no pending destination returns through BackPage.
                await BackPage();
            }
        }
    }
}
