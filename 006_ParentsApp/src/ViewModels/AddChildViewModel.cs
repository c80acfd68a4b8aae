/*
 * Backs a screen for adding one child: the user enters a nickname and picks a school year and a
 * learning style from action sheets, and registration is then enabled. For a logged-in user,
 * RegisterAsync sends the full child list, with the new child appended, to the delivery-info
 * service, then reloads the family key data and pushes it back to the family key service. Without
 * login, the list is rebuilt locally and stored as JSON in settings. Both paths then offer to
 * register another child, which resets the form and moves addChildIndex up by one, unless nine
 * children already exist. InitializeAsync must run first, because it sets IsLogin and the starting
 * index that the other methods read.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.DeliveryInfo;
using ParentsApp.Models.Family;
using ParentsApp.Models.Types;
using ParentsApp.Services.Settings;
using ParentsApp.Validations;
using ParentsApp.ViewModelHelpers;
using ParentsApp.ViewModels.Base;
using System.Windows.Input;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.FamilyLink;

namespace ParentsApp.ViewModels
{
    public class AddChildViewModel : ViewModelBase
    {
        /// <summary>
        /// Its only use is to receive the zero-based index of the last child in
        /// SetDisplayChildrenAsync.
        /// </summary>
        private readonly ISettingsService _settingService;
        private IDeliveryInfoService _deliveryInfoService;
        private IFamilyKeyService _familyKeyService;
        private IFamilyLinkService _familyLinkService;
        private DeliveryInfoChildData child;
        private bool isChildInfo;
        private bool isHeaderRegister;
        private string zipCode;
        private string address;
        private bool isTapped;
        private bool isPushingNavigation;
        private bool isMember;
        private bool isLogin;
        private bool isNoLogin;
        private bool isRegistedTappable;
        /// <summary>
        /// Holds the 1-based position of the child being added, as a string. DisplayNickName builds
        /// its default name from this field, and InitChild increments it.
        /// </summary>
        private string addChildIndex;
        private string inputNickName;
        private string displayNickName;
        private string placeholder;
        private string displaySchoolYear;
        private string appChildSerial;
        private string fiscalYearSwichCommentForSchoolYear;
        private string fiscalYearSwichCommentForAttendedCourse;
        /// <summary>
        /// Supplies the placeholder text and the rule for when the register button is enabled.
        /// </summary>
        private AddChildViewModelHelper helper;
        /// <summary>
        /// Checks the typed nickname before navigation or registration. This is a separate object
        /// from Child.NickName, which ShowChildInfo checks.
        /// </summary>
        private ValidatableObject<string> validateNickName;

        /// <summary>
        /// Invoked by CreatePopupAsync without a null check, so the view must assign it before a
        /// registration completes.
        /// </summary>
        public System.Action ResetButtonLayoutAction;

        /// <summary>
        /// These two values are passed to MeasureUtils after each successful registration. The key
        /// constant is sent as both the dictionary key and its value.
        /// </summary>
        private readonly string eventName = "event_regist_child_info";
        private readonly string eventKeyValueRegistChildComplete = "regist_childcomplete";

        /// <param name="settingsService">SettingService</param>
        /// <param name="deliveryInfoService">DeliveryInfoService</param>
        /// <param name="familyKeyService">FamilyKeyService</param>
        /// <param name="familyLinkService">FamilyLinkService</param>
        public AddChildViewModel(ISettingsService settingsService, IDeliveryInfoService deliveryInfoService, IFamilyKeyService familyKeyService, IFamilyLinkService familyLinkService)
        {
            // InitChild must run before ShowChildInfo, because ShowChildInfo reads Child.NickName.
            // AddChildIndex is still empty at this point, so InitChild does not increment it.
            _settingService = settingsService;
            _deliveryInfoService = deliveryInfoService;
            _familyKeyService = familyKeyService;
            _familyLinkService = familyLinkService;

            helper = new AddChildViewModelHelper();

            validateNickName = new ValidatableObject<string>();

            InitChild();
            ShowChildInfo(false);
            AddValidations();
        }

        public DeliveryInfoChildData Child
        {
            get => child;
            set
            {
                child = value;
                RaisePropertyChanged(() => Child);
            }
        }

        public bool IsChildInfo
        {
            get => isChildInfo;
            set
            {
                isChildInfo = value;
                RaisePropertyChanged(() => IsChildInfo);
            }
        }

        public string ZipCode
        {
            get => zipCode;
            set
            {
                zipCode = value;
                RaisePropertyChanged(() => ZipCode);
            }
        }

        public string Address
        {
            get => address;
            set
            {
                address = value;
                RaisePropertyChanged(() => Address);
            }
        }

        public bool IsHeaderRegister
        {
            get => isHeaderRegister;
            set
            {
                isHeaderRegister = value;
                RaisePropertyChanged(() => IsHeaderRegister);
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

        public bool IsPushingNavigation
        {
            get => isPushingNavigation;
            set
            {
                isPushingNavigation = value;
                RaisePropertyChanged(() => IsPushingNavigation);
            }
        }

        public bool IsLogin
        {
            get => isLogin;
            set
            {
                isLogin = value;
                RaisePropertyChanged(() => IsLogin);
            }
        }

        public bool IsNoLogin
        {
            get => isNoLogin;
            set
            {
                isNoLogin = value;
                RaisePropertyChanged(() => IsNoLogin);
            }
        }

        public bool IsMember
        {
            get => isMember;
            set
            {
                isMember = value;
                RaisePropertyChanged(() => IsMember);
            }
        }

        public bool IsRegistedTappable
        {
            get => isRegistedTappable;
            set
            {
                isRegistedTappable = value;
                RaisePropertyChanged(() => IsRegistedTappable);
            }
        }

        public string FiscalYearSwichCommentForSchoolYear
        {
            get => fiscalYearSwichCommentForSchoolYear;
            set
            {
                fiscalYearSwichCommentForSchoolYear = value;
                RaisePropertyChanged(() => FiscalYearSwichCommentForSchoolYear);
            }
        }

        public string FiscalYearSwichCommentForAttendedCourse
        {
            get => fiscalYearSwichCommentForAttendedCourse;
            set
            {
                fiscalYearSwichCommentForAttendedCourse = value;
                RaisePropertyChanged(() => FiscalYearSwichCommentForAttendedCourse);
            }
        }

        public string AddChildIndex
        {
            get => addChildIndex;
            set
            {
                addChildIndex = value;
                RaisePropertyChanged(() => AddChildIndex);
            }
        }

        /// <summary>
        /// An empty or null value is replaced by the fixed prefix followed by addChildIndex in
        /// ASCII digits, so a cleared nickname with index "3" shows as the prefix plus "3". The
        /// backing field is never left empty.
        /// </summary>
        public string DisplayNickName
        {
            get => displayNickName;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    displayNickName = "お子さま" + addChildIndex;
                }
                else
                {
                    displayNickName = value;
                }

                RaisePropertyChanged(() => DisplayNickName);
            }
        }

        /// <summary>
        /// Every write also goes through the DisplayNickName setter, so the displayed name follows
        /// the input and falls back to the default when the input is empty.
        /// </summary>
        public string InputNickName
        {
            get => inputNickName;
            set
            {
                inputNickName = value;

                DisplayNickName = value;

                RaisePropertyChanged(() => InputNickName);
            }
        }

        public ValidatableObject<string> ValidateNickName
        {
            get => validateNickName;
            set
            {
                validateNickName = value;

                RaisePropertyChanged(() => ValidateNickName);
            }
        }

        public string Placeholder
        {
            get => placeholder;
            set
            {
                placeholder = value;

                RaisePropertyChanged(() => Placeholder);
            }
        }

        public string DisplaySchoolYear
        {
            get => displaySchoolYear;
            set
            {
                displaySchoolYear = value;
                RaisePropertyChanged(() => DisplaySchoolYear);
            }
        }

        /// <summary>
        /// Invoked by CreatePopupAsync without a null check, once the user chooses to register
        /// another child.
        /// </summary>
        public System.Action RepeatRegistAction { get; set; }

        public System.Action OnShowChildInfo { get; set; }

        /// <summary>
        /// The getter builds a new Command on each read. IsTapped is set for the whole run, and
        /// CanExecute requires IsTapped to be false, which blocks a second tap while registration
        /// is in progress. RegisterAsync runs only when the school year and style allow it and the
        /// device is connected.
        /// </summary>
        public ICommand RegisterCommand
        {
            get
            {
                return new Command(async () =>
                {
                    IsTapped = true;

                    if (IsRegistedTappable)
                    {
                        if (IsConnected)
                        {
                            await RegisterAsync();
                        }
                    }

                    IsTapped = false;

                    ((Command)RegisterCommand).ChangeCanExecute();
                }, () =>
                {
                    var isExecute = IsConnected && !IsTapped;

                    return isExecute;
                });
            }
        }

        public ICommand NavigateToFAQCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigateToFAQAsync();
                });
            }
        }

        public ICommand NavigateToMemberCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigateToMemberAsync();
                });
            }
        }

        public ICommand NavigateToNonMemberCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigateToNonMemberAsync();
                });
            }
        }

        public ICommand NavigateToPersonalInfoCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigateToPersonalInfoAsync();
                });
            }
        }

        public ICommand NavigateToFirstVerificationCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await NavigateToFirstVerificationAsync();
                });
            }
        }

        public ICommand NickNameEntryUnfocusedCommand
        {
            get
            {
                return new Command(() =>
                {
                    NickNameEntryUnfocused();
                });
            }
        }

        /// <summary>
        /// With login, the existing child list comes from the server when connected and from
        /// PopFamilyKeyInfoAsync when offline. Without login, it comes from AccountUtil. The index
        /// is the list count plus one: with two children stored it is "3". It is written to the
        /// field directly, so AddChildIndex raises no change notification here.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);

            IsLogin = !AppCacheService.IsNoAuth;

            var childrenList = new List<ChildKeyInfoModel>();
            if (IsLogin)
            {
                IsNoLogin = false;
                if (IsConnected)
                {
                    var familys = await _familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                    childrenList = familys.Children;
                }
                else
                {
                    var familys = await _familyKeyService.PopFamilyKeyInfoAsync();
                    childrenList = familys.Children;
                }

                var siblingsCount = childrenList.Count + 1;
                addChildIndex = siblingsCount.ToString();
            }
            else
            {
                IsNoLogin = true;
                childrenList = AccountUtil.GetNoAuthChildren();
                var siblingsCount = childrenList.Count + 1;
                addChildIndex = siblingsCount.ToString();
            }

            // Clears the entered values and resets both selections to the default code, so the
            // register button starts disabled until helper.GetIsRegistedTappable accepts both
            // choices.
            InputNickName = string.Empty;
            DisplaySchoolYear = string.Empty;
            Placeholder = helper.GetPlaceholder(AddChildIndex);

            Child.SchoolYear = Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT;
            Child.StyleCode = Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT;
            IsRegistedTappable = false;

            // Sets the supplementary text shown under the school-year and course pickers. The null
            // and false arguments mean no choice has been made yet.
            FiscalYearSwichCommentForSchoolYear = ChildManagementUtil.GetGradeSupplements(null);
            FiscalYearSwichCommentForAttendedCourse = ChildManagementUtil.GetStyleSupplements(false, null);
        }

        /// <summary>
        /// Shows every school-year name except the not-selected entry. A cancel or an empty result
        /// leaves everything unchanged. The button state is computed from the Child property, not
        /// from the child parameter, so the two are expected to be the same object.
        /// </summary>
        public async Task SelectSchoolYear(DeliveryInfoChildData child, Action<string> changeValue)
        {
            var schoolYearName = await Application.Current.MainPage.DisplayActionSheet(null,
                Const.CANCEL,
                null,
                SchoolYearType.GetValues()
                    .Where(x => x.Name != Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT)
                    .Select(x => x.Name)
                    .ToArray());

            if (!string.IsNullOrEmpty(schoolYearName) && schoolYearName != Const.CANCEL)
            {
                child.SchoolYear = SchoolYearType.FindByName(schoolYearName).Name;
                DisplaySchoolYear = child.SchoolYear;
                IsRegistedTappable = helper.GetIsRegistedTappable(Child.SchoolYear, Child.StyleCode);

                changeValue(schoolYearName);
            }
        }

        /// <summary>
        /// Same pattern as SelectSchoolYear for the learning style. The flag passed to changeValue
        /// is false when the style is NotTaken or still the default code, and true for any other
        /// style.
        /// </summary>
        public async Task SelectLearningStyle(DeliveryInfoChildData child, Action<string, bool> changeValue)
        {
            var styleCodeName = await Application.Current.MainPage.DisplayActionSheet(null,
                Const.CANCEL,
                null,
                StyleType.GetValues()
                    .Where(x => x.Name != Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT)
                    .Select(x => x.Name)
                    .ToArray());

            if (!string.IsNullOrEmpty(styleCodeName) && styleCodeName != Const.CANCEL)
            {
                child.StyleCode = StyleType.FindByName(styleCodeName).Name;

                bool isChecked;
                if (child.StyleCode == StyleType.NotTaken.Name || child.StyleCode == Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT)
                {
                    isChecked = false;
                }
                else
                {
                    isChecked = true;
                }

                IsRegistedTappable = helper.GetIsRegistedTappable(Child.SchoolYear, Child.StyleCode);
                changeValue(styleCodeName, isChecked);
            }
        }

        /// <summary>
        /// The visibility flags change only when Child.NickName passes its own validation.
        /// OnShowChildInfo is still invoked in every case, so the view is notified even when
        /// nothing changed.
        /// </summary>
        public void ShowChildInfo(bool isShow)
        {
            if (Child.NickName.Validate())
            {
                IsChildInfo = isShow;
                IsHeaderRegister = !isShow;
            }

            OnShowChildInfo?.Invoke();
        }

        /// <summary>
        /// When isBackPage is true, it first navigates back and waits 200 ms before doing anything
        /// else.
        /// </summary>
        public async Task CreatePopupAsync(bool isBackPage)
        {
            if (isBackPage)
            {
                await NavigationService.NavigateToPreviousPage();
                await Task.Delay(200);
            }

            // A count of exactly nine children ends the flow and goes back without asking to
            // register another. The logged-in count is read through PopFamilyKeyInfoAsync, after
            // RegisterAsync has pushed the updated data.
            if (IsLogin)
            {
                var famiyData = await _familyKeyService.PopFamilyKeyInfoAsync();
                if (famiyData.Children.Count == 9)
                {
                    BackPage();
                    return;
                }
            }
            else
            {
                var noAuthChildren = AccountUtil.GetNoAuthChildren();
                if (noAuthChildren.Count == 9)
                {
                    BackPage();
                    return;
                }
            }

            // Declining the prompt goes back. Accepting resets the form in place: the view's
            // action runs first, then InitChild increments the index and clears the child, then
            // the button layout is reset and the child-info section is hidden.
            if (await AppEssentialService.DisplayAlert(Const.REGISTERED_CHILD_POPUP_TITLE, Const.REGISTERED_CHILD_POPUP_COMMENT,
                Const.REGISTERED_CHILD_POPUP_ACCEPT, Const.POPUP_CLOSE, false) == false)
            {
                BackPage();
                return;
            }

            RepeatRegistAction();
            InitChild();
            ResetButtonLayoutAction();
            ShowChildInfo(false);
        }

        /// <summary>
        /// The navigation task is not awaited, so the caller continues before the page change
        /// finishes.
        /// </summary>
        public void BackPage()
        {
            NavigationService.NavigateToPreviousPage();
        }

        /// <summary>
        /// When an index already exists, it is parsed and incremented: "3" becomes "4". The
        /// placeholder is then rebuilt from the new value. int.Parse throws if AddChildIndex is not
        /// numeric.
        /// </summary>
        private void InitChild()
        {
            if (!string.IsNullOrEmpty(AddChildIndex))
            {
                var index = int.Parse(AddChildIndex);

                AddChildIndex = (index + 1).ToString();
                Placeholder = "空欄の場合「お子さま" + addChildIndex + "」になります";
            }

            InputNickName = string.Empty;

            IsRegistedTappable = false;
            DisplaySchoolYear = string.Empty;
            // Setting Child to null first raises a change notification for null, and a second one
            // follows for the fresh instance. The new child gets the enquete status, which
            // RegisterAsync treats as a child to append rather than one to update.
            Child = null;
            Child = new DeliveryInfoChildData(new ChildKeyInfoModel()
            {
                AppSerial = string.Empty,
                ChildSerial = string.Empty,
                NickName = string.Empty,
                SchoolYear = Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT,
                StyleCode = Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT,
                ProductLineCode = string.Empty,
                LinkOrder = string.Empty,
                CustomerNumber = string.Empty,
                RegistrationStatus = Const.REGISTER_STATUS_ENQUETE,
                FamilyName = string.Empty,
                FirstName = string.Empty,
                FamilyNameKana = string.Empty,
                FirstNameKana = string.Empty,
                Birthday = string.Empty
            }, 0);
        }

        /// <summary>
        /// The typed nickname is copied into the validator before checking it. The flag, together
        /// with the one-second delay after navigating, makes repeated taps in that window return
        /// without pushing the page again. The view model passes itself as navigation data.
        /// </summary>
        private async Task NavigateToMemberAsync()
        {
            ValidateNickName.Value = InputNickName;

            if (ValidateNickName.Validate())
            {
                if (IsPushingNavigation)
                {
                    return;
                }

                IsPushingNavigation = true;

                await NavigationService.NavigateToAsync<MemberChildLoginViewModel>(this);
                await Task.Delay(1000);

                IsPushingNavigation = false;
            }
        }

        /// <summary>
        /// Same guard and delay as NavigateToMemberAsync, but it opens the non-member registration
        /// page.
        /// </summary>
        private async Task NavigateToNonMemberAsync()
        {
            ValidateNickName.Value = InputNickName;

            if (ValidateNickName.Validate())
            {
                if (IsPushingNavigation)
                {
                    return;
                }

                IsPushingNavigation = true;

                await NavigationService.NavigateToAsync<NonMemberChildRegistrationViewModel>(this);
                await Task.Delay(1000);

                IsPushingNavigation = false;
            }
        }

        /// <summary>
        /// Uses the same IsPushingNavigation guard, with no nickname check and no navigation data.
        /// </summary>
        private async Task NavigateToFirstVerificationAsync()
        {
            if (IsPushingNavigation)
            {
                return;
            }

            IsPushingNavigation = true;

            await NavigationService.NavigateToAsync<FirstVerificationViewModel>();
            await Task.Delay(1000);

            IsPushingNavigation = false;
        }

        /// <summary>
        /// IsBusy makes overlapping calls return at once. Every early exit clears IsBusy before
        /// returning, and a successful run clears it only after the follow-up popup and a 500 ms
        /// delay.
        /// </summary>
        private async Task RegisterAsync()
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            ValidateNickName.Value = inputNickName;
            if (!ValidateNickName.Validate())
            {
                IsBusy = false;
                return;
            }

            var childrenData = new List<ChildKeyInfoModel>();
            int childSerial;
            // Without fresh family data from the server, no request is built. A failed fetch shows
            // an alert and stops here.
            if (IsLogin)
            {
                try
                {
                    var familyKeyData = await _familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                    childrenData = familyKeyData.Children;
                }
                catch
                {
                    IsBusy = false;
                    var errMessage = new DialogMessage(Const.GET_KEY_INFO_ERROR_MESSAGE);
                    await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, errMessage.Message, "OK");
                    return;
                }

                try
                {
                    // The new child's nickname is filled with the default name numbered by the
                    // current count: with three children and an empty nickname it gets the prefix
                    // plus "４". The request itself sends DisplayNickName for the new child.
                    Child.NickName.Value = CheckNickName(childrenData.Count, Child.NickName.Value);
                    var deliveryInfoChildren = new List<DeliveryInfoChildRequestModel>();
                    // Each existing child is resent with its serial normalized by CheckChildSerial
                    // and its nickname defaulted by position. The child at index 0 with no name
                    // gets the prefix plus "１".
                    for (var i = 0; i < childrenData.Count; i++)
                    {
                        deliveryInfoChildren.Add(new DeliveryInfoChildRequestModel
                        {
                            AppSerial = childrenData[i].AppSerial,
                            ChildSerial = CheckChildSerial(childrenData[i].ChildSerial),
                            NickName = CheckNickName(i, childrenData[i].NickName),
                            SchoolYearType = childrenData[i].SchoolYear,
                            StyleType = childrenData[i].StyleCode
                        });
                    }

                    if (Child.RegistrationStatus == Const.REGISTER_STATUS_ENQUETE)
                    {
                        // The new child's AppSerial is the count of existing children before it is
                        // appended, plus one. With three children already stored, it becomes "4".
                        appChildSerial = (childrenData.Count() + 1).ToString();
                        deliveryInfoChildren.Add(new DeliveryInfoChildRequestModel
                        {
                            AppSerial = appChildSerial,
                            ChildSerial = CheckChildSerial(Child.ChildSerial),
                            NickName = DisplayNickName,
                            SchoolYearType = SchoolYearType.FindByName(Child.SchoolYear).Value,
                            StyleType = StyleType.FindByName(Child.StyleCode).Value
                        });
                    }
                    else
                    {
                        // For a child that is not new, this finds the entry whose ChildSerial
                        // matches. FirstOrDefault yields 0 when nothing matches, so the first
                        // entry is then the one updated.
                        int index = deliveryInfoChildren
                                .Select((item, index) => new { item, index })
                                .Where(item => item.item.ChildSerial == Child.ChildSerial)
                                .Select(item => item.index)
                                .FirstOrDefault();
                        appChildSerial = (index + 1).ToString();
                        deliveryInfoChildren[index].AppSerial = appChildSerial;
                        deliveryInfoChildren[index].NickName = DisplayNickName;
                    }

                    var requestModel = new DeliveryInfoUpdateRequestModel
                    {
                        Category = 2,
                        Children = deliveryInfoChildren
                    };

                    // A null response is turned into an exception so the catch below handles it.
                    // The serial assigned to the new child is taken from the last child in the
                    // response.
                    var data = await _deliveryInfoService.UpdateDeliveryInfoAsync(requestModel, Session.Id);
                    if (data is null)
                    {
                        throw new Exception("子供登録できませんでした。");
                    }
                    Child.ChildSerial = data.Children.LastOrDefault().Serial;
                }
                catch (Exception ex)
                {
                    IsBusy = false;

                    // Only that one error code shows the fixed message constant. Every other
                    // failure goes to HandleException.
                    if (ex is ServiceWebApiException serviceWebApiException
                       && serviceWebApiException.ErrorCode == "W_CM0001_0001")
                    {
                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.REGISTER_OVERFLOW_MESSAGE, "OK");
                    }
                    else
                    {
                        await HandleException(ex, true);
                    }

                    return;
                }

                var familyData = new FamilyKeyInfoResponseDataModel();
                try
                {
                    // If the reload fails, the data from PopFamilyKeyInfoAsync is used instead,
                    // and the user is shown a wait message. Processing then continues with that
                    // data.
                    try
                    {
                        familyData = await _familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                    }
                    catch
                    {
                        familyData = await _familyKeyService.PopFamilyKeyInfoAsync();

                        var errMessage = new DialogMessage(Const.GET_KEY_INFO_ERROR_WAIT_MESSAGE);
                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, errMessage.Message, "OK");
                    }
                    familyData.AddressCode = CheckAddressCode(familyData.AddressCode);
                    // Copies the AppSerial computed above onto the family record whose ChildSerial
                    // matches the serial just returned by the server.
                    foreach (var familyChild in familyData.Children)
                    {
                        if (familyChild.ChildSerial == Child.ChildSerial)
                        {
                            familyChild.AppSerial = appChildSerial;
                        }
                    }

                    MeasureUtils.SendEventChildInfoStatusToTealium(eventName, familyData,
                        true, false, true, true, 
                        new Dictionary<string, object>
                        {
                            { eventKeyValueRegistChildComplete, eventKeyValueRegistChildComplete }
                        });

                    // The updated data is pushed before SetDisplayChildrenAsync and
                    // CreatePopupAsync, because both read the child list back through
                    // PopFamilyKeyInfoAsync.
                    await _familyKeyService.PushFamilyKeyInfoAsync(familyData);
                    await SetDisplayChildrenAsync();
                    await CreatePopupAsync(false);

                    NotificationUtil.UpdateNotificationHubsOnMainthread(familyData);
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    await HandleException(ex, true);
                    return;
                }
            }
            else
            {
                // The stored list is rebuilt with normalized serials and default nicknames. The
                // new child's serial is the highest existing serial plus one: with serials 1, 2
                // and 5 the new child gets 6, used as both AppSerial and ChildSerial.
                childrenData = AccountUtil.GetNoAuthChildren();
                var noAuthchilrenData = new List<ChildKeyInfoModel>();
                for (var i = 0; i < childrenData.Count; i++)
                {
                    noAuthchilrenData.Add(new ChildKeyInfoModel
                    {
                        AppSerial = childrenData[i].AppSerial,
                        ChildSerial = CheckChildSerial(childrenData[i].ChildSerial),
                        NickName = CheckNickName(i, childrenData[i].NickName),
                        SchoolYear = childrenData[i].SchoolYear,
                        StyleCode = childrenData[i].StyleCode,
                    });
                }

                childSerial = SearchMaxChildSerial(noAuthchilrenData) + 1;
                string childSerialstr = childSerial.ToString();
                noAuthchilrenData.Add(new ChildKeyInfoModel()
                {
                    AppSerial = childSerialstr,
                    ChildSerial = childSerialstr,
                    NickName = DisplayNickName,
                    SchoolYear = SchoolYearType.FindByName(Child.SchoolYear).Value,
                    StyleCode = StyleType.FindByName(Child.StyleCode).Value
                });

                // The whole list, new child included, is written as JSON before the display-count
                // update and the popup. The measurement event is sent only after the popup flow
                // has returned.
                SettingsService.NoAuthChildren = JsonHelper.SerializeToJson(noAuthchilrenData);

                await SetDisplayChildrenAsync();
                NotificationUtil.UpdateNotificationHubsOnMainthread(null);
                await CreatePopupAsync(false);

                var data = await AccountUtil.PopFamilyKeyInfoAsync();
                MeasureUtils.SendEventChildInfoStatusToTealium(eventName, data,
                        true, false, true, true,
                        new Dictionary<string, object>
                        {
                            { eventKeyValueRegistChildComplete, eventKeyValueRegistChildComplete }
                        });
            }

            await Task.Delay(500);

            IsBusy = false;
        }

        /// <summary>
        /// Parses each ChildSerial as an integer and keeps the largest. An empty list returns 0, so
        /// the first child added gets serial 1. A value that does not parse throws.
        /// </summary>
        private int SearchMaxChildSerial(List<ChildKeyInfoModel> childrenList)
        {
            int maxNumber = 0;
            foreach (var childrenData in childrenList)
            {
                var intNumber = int.Parse(childrenData.ChildSerial);
                maxNumber = (maxNumber < intNumber) ? intNumber : maxNumber;
            }
            return maxNumber;
        }

        /// <summary>
        /// Only the single sentinel value compared here becomes an empty string. Every other value,
        /// null included, is returned unchanged.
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
        /// Null, empty and "0" all become an empty string, so the request does not carry a serial
        /// for those children.
        /// </summary>
        private string CheckChildSerial(string serial)
        {
            if (string.IsNullOrEmpty(serial) || serial == "0")
            {
                return string.Empty;
            }

            return serial;
        }

        /// <summary>
        /// num is a zero-based position, shifted to 1-based. Each ASCII digit is then moved to its
        /// full-width form by adding the offset between '0' (0x30) and full-width zero (0xFF10):
        /// position 11 becomes "１２". A non-empty name is returned as given, and the default name is
        /// used only for a null or empty name.
        /// </summary>
        private string CheckNickName(int num, string name)
        {
            num++;

            var strNum = num.ToString();
            strNum = Regex.Replace(strNum, "[0-9]", p => ((char)((int)p.Value[0] - 0x30 + 0xFF10)).ToString());

            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }

            return ("お子さま" + strNum);
        }

        /// <summary>
        /// Stores the zero-based index of the last child, which is the count minus one: four
        /// children give 3. It reads from the same source that the branch in RegisterAsync just
        /// wrote to.
        /// </summary>
        private async Task SetDisplayChildrenAsync()
        {
            if (IsLogin)
            {
                var familyData = await _familyKeyService.PopFamilyKeyInfoAsync();
                _settingService.DisplayChildren = familyData.Children.Count - 1;
            }
            else
            {
                var noAuthChildren = AccountUtil.GetNoAuthChildren();
                _settingService.DisplayChildren = noAuthChildren.Count - 1;
            }
        }

        /// <summary>
        /// An empty URL constant shows an error alert instead of opening the web view.
        /// </summary>
        private async Task NavigateToFAQAsync()
        {
            string url = Const.URL_CHANGE_CHILD_INFO;
            if (string.IsNullOrEmpty(url))
            {
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.URL_ERROR_POPUP_COMMENT, Const.POPUP_OK);
            }
            else
            {
                var webViewRequestModel = new WebViewRequestModel
                {
                    ContentUrl = url
                };

                await NavigationService.NavigateToWebViewAsync(webViewRequestModel, false, false);
            }
        }

        /// <summary>
        /// Same pattern as NavigateToFAQAsync, with the personal-information URL.
        /// </summary>
        private async Task NavigateToPersonalInfoAsync()
        {
            string url = Const.URL_PERS0NAL_INFO;
            if (string.IsNullOrEmpty(url))
            {
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.URL_ERROR_POPUP_COMMENT, Const.POPUP_OK);
            }
            else
            {
                var webViewRequestModel = new WebViewRequestModel
                {
                    ContentUrl = url
                };

                await NavigationService.NavigateToWebViewAsync(webViewRequestModel, false, false);
            }
        }

        /// <summary>
        /// Adds the single format rule that NavigateToMemberAsync, NavigateToNonMemberAsync and
        /// RegisterAsync apply to the typed nickname.
        /// </summary>
        private void AddValidations()
        {
            validateNickName.Validations.Add(new JWordRule<string>
            {
                ValidationMessage = Const.NICKNAME_VALIDATION_FORMAT_ERROR
            });
        }

        /// <summary>
        /// Truncation goes through the InputNickName setter, so DisplayNickName is updated to the
        /// shortened text at the same time.
        /// </summary>
        private void NickNameEntryUnfocused()
        {
            InputNickName = CommonUtil.StringTruncate(InputNickName, Const.CHILD_DISPLAY_NAME_ENTRY_MAX_LENGTH);
        }
    }
}
