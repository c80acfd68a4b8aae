/*
 * Drives the form for registering a child without a membership. InitializeAsync takes the calling
 * view model (AddChildViewModel or ChildEditViewModel), copies its nickname, school year and child
 * serial, and records which page it came from. While the user types, unfocus commands shorten the
 * name fields and the zip code command looks up addresses for the user to pick from.
 * ShowConfirmation validates every field before switching to the confirmation view.
 * RegisterCommand sends the request and writes the returned serials and display values back into
 * the calling view model. It then refreshes and stores family key info, sends tracking and
 * navigates back.
 */
using CommunityToolkit.Maui.Views;
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Exceptions;
using ParentsApp.Models;
using ParentsApp.Models.Address;
using ParentsApp.Models.Family;
using ParentsApp.Models.FamilyLink;
using ParentsApp.Services.Address;
using ParentsApp.Services.Family;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.FamilyLink;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using static ParentsApp.Common.Const;
using ParentsApp.Services.Calmerex;

namespace ParentsApp.ViewModels
{
    public class NonMemberChildRegistrationViewModel : ViewModelBase
    {
        #region privateField
        private IAddressService _addressService;
        private IFamilyKeyService _familyKeyService;
        private IFamilyLinkService _familyLinkService;
        private IFamilyService _familyService;

        /// <summary>
        /// Form data bound by the page; its validation rules are attached once, in the constructor
        /// through AddValidations, so an object assigned later through the Child setter carries
        /// none of them.
        /// </summary>
        private RegistrationChildData child;
        private bool isParentAddress;
        /// <summary>
        /// Address strings from the last lookup that returned results; it stays null until then,
        /// and CheckZipCode uses that null to keep the action sheet from opening.
        /// </summary>
        private string[] loadedAddresses;
        private string schoolYear;
        /// <summary>
        /// Set by InitializeAsync to HomeRegistration or AccountEdit. It decides which caller view
        /// model receives the registered data and which tracking ids are sent; for any other
        /// navigationData it keeps its default and RegisteredAsync updates neither caller.
        /// </summary>
        private TypeEnum.Page transitionSource;
        private AddChildViewModel addChildViewModel;
        private ChildEditViewModel childEditViewModel;
        /// <summary>
        /// The form starts in entry mode; ShowConfirmation sets false to show the confirmation view
        /// and ShowEdit sets it back.
        /// </summary>
        private bool isEdit = true;
        /// <summary>
        /// The constructor sets this to true and SwitchOpenButton toggles it; ShowConfirmation
        /// proceeds only while it is false.
        /// </summary>
        private bool isCloseButton;
        private bool isAgree;
        /// <summary>
        /// Set while a register or address-selection call runs; both commands' CanExecute check it,
        /// so a second tap cannot start another call.
        /// </summary>
        private bool isTapped;
        private bool isValid;
        /// <summary>
        /// Code of the address picked in the action sheet, sent as AddressCode; it stays empty if
        /// no address has been picked.
        /// </summary>
        private string addressCode = String.Empty;
        /// <summary>
        /// Serials returned by the family link service; RegisteredAsync copies them into the
        /// calling view model's child.
        /// </summary>
        private string registeredParentSerial;
        private string registeredChildSerial;
        private IEnumerable<AddressModel> addressModel;
        private bool isBusyAddress;
        private string childSerial;

        /// <summary>
        /// Each id/name pair is passed together to TealiumSettings.TrackViewIdName and
        /// ICalmerexService.ViewIdName: the regist pair when entered from AddChildViewModel, the
        /// confirm pair when confirmation opens on that path, and the nonmember pair when entered
        /// from ChildEditViewModel.
        /// </summary>
        private readonly string registId = "9.1.5";
        private readonly string registName = "regist_child_nonmember_entry";
        private readonly string confirmId = "9.1.6";
        private readonly string confirmName = "regist_child_nonmember_confirm";
        private readonly string eventChildName = "event_regist_child_nonmember";
        private readonly string nonmemberId = "16.1.7";
        private readonly string nonmemberName = "setting_edit_chaild_nonmember";
        #endregion
        #region constructor
        /// <summary>
        /// IsBusy stays true until InitializeAsync clears it in its finally block. AddValidations
        /// must run after child is created, because it attaches rules to child's fields.
        /// </summary>
        public NonMemberChildRegistrationViewModel(
            IAddressService addressService,
            IFamilyKeyService familyKeyService,
            IFamilyLinkService familyLinkService,
            IFamilyService familyService)
        {
            _addressService = addressService;
            _familyKeyService = familyKeyService;
            _familyLinkService = familyLinkService;
            _familyService = familyService;
            child = new RegistrationChildData();
            IsCloseButton = true;
            AddValidations();
            IsBusy = true;
        }
        #endregion

        #region PublicField
        public bool IsEdit
        {
            get
            {
                return isEdit;
            }
            set
            {
                isEdit = value;
                RaisePropertyChanged(() => IsEdit);
            }
        }

        public RegistrationChildData Child
        {
            get
            {
                return child;
            }
            set
            {
                child = value;
                RaisePropertyChanged(() => Child);
            }
        }

        /// <summary>
        /// Kept as a single instance so AllValidate can add it and ValidateZipCode can remove it by
        /// reference: while the user types, only the format rules apply, and the exact length is
        /// enforced only when confirming.
        /// </summary>
        private readonly IsStringLengthEqualRule<string> zipCodeLengthRule = new IsStringLengthEqualRule<string>(Const.ZIPCODE_ENTRY_MAX_LENGTH) { ValidationMessage = Const.ZIPCODE_VALIDATION_REQUIRED_ERROR };
        public bool IsParentAddress
        {
            get
            {
                return isParentAddress;
            }
            set
            {
                isParentAddress = value;
                RaisePropertyChanged(() => IsParentAddress);
            }
        }

        public string SchoolYear
        {
            get
            {
                return schoolYear;
            }
            set
            {
                schoolYear = value;
                RaisePropertyChanged(() => SchoolYear);
            }
        }

        public bool IsCloseButton
        {
            get
            {
                return isCloseButton;
            }
            set
            {
                isCloseButton = value;
                RaisePropertyChanged(() => IsCloseButton);
            }
        }

        public bool IsAgree
        {
            get
            {
                return isAgree;
            }
            set
            {
                isAgree = value;
                RaisePropertyChanged(() => IsAgree);
            }
        }

        public bool IsTapped
        {
            get
            {
                return isTapped;
            }
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
            }
        }

        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public bool IsBusyAddress
        {
            get
            {
                return isBusyAddress;
            }
            set
            {
                isBusyAddress = value;
                RaisePropertyChanged(() => IsBusyAddress);
            }
        }

        /// <summary>
        /// Called by ShowConfirmation when validation fails; it is invoked directly, so the page
        /// must assign it before a failing confirmation can happen.
        /// </summary>
        public Action ValidationErrorAction { get; set; }

        public Action OnLooseFocusFromInputViews { get; set; }

        public Action OnScrollViewUpdate { get; set; }

        /// <summary>
        /// IsValid reflects only the format rules, and an empty value counts as valid. The address
        /// lookup runs only when the value has exactly ZIPCODE_ENTRY_MAX_LENGTH characters, so
        /// partial input triggers no service call.
        /// </summary>
        public ICommand ValidateZipCodeCommand =>
            new Command(async () =>
            {
                IsValid = ValidateZipCode();
                if (IsValid && child.ZipCode.Value.Length == Const.ZIPCODE_ENTRY_MAX_LENGTH)
                {
                    await GetAddressesAsync();
                }
            });

        //姓
        public ICommand LastNameEntryUnfocusedCommand =>
            new Command(() => LastNameEntryUnfocused());

        //名
        public ICommand FirstNameEntryUnfocusedCommand =>
            new Command(() => FirstNameEntryUnfocused());

        //姓カナ
        public ICommand LastNameKanaEntryUnfocusedCommand =>
            new Command(() => LastNameKanaEntryUnfocused());

        //名カナ
        public ICommand FirstNameKanaEntryUnfocusedCommand =>
            new Command(() => FirstNameKanaEntryUnfocused());

        public ICommand ShowConfirmationCommand =>
            new Command(() =>
            {
                ShowConfirmation();
            });

        /// <summary>
        /// 続けるボタンタップ時
        /// </summary>
        public ICommand SwitchOpenButtonCommand =>
            new Command(() =>
            {
                OnLooseFocusFromInputViews?.Invoke();
                SwitchOpenButton();
                OnScrollViewUpdate?.Invoke();
            });

        /// <summary>
        /// 入力画面表示
        /// </summary>
        public ICommand ShowEditCommand =>
            new Command(() =>
            {
                ShowEdit();
            });
        
        /// <summary>
        /// IsTapped is true for the whole registration, so CanExecute (which also requires
        /// IsConnected) reports false while it runs.
        /// </summary>
        public ICommand RegisterCommand =>
            new Command(async () =>
            {
                IsTapped = true;
                await RegisterAsync();
                IsTapped = false;
                ((Command)RegisterCommand).ChangeCanExecute();
            }, () => IsConnected && !IsTapped);

        /// <summary>
        /// Reopens the address sheet for already loaded addresses. Failures go to HandleException,
        /// and the finally block clears IsBusyAddress and IsTapped so the command can run again
        /// even after an error.
        /// </summary>
        public ICommand SelectAddressesCommand =>
            new Command(async () =>
            {
                try
                {
                    IsTapped = true;
                    IsBusyAddress = true;
                    await SelectAddressesAsync();
                }
                catch (Exception exception)
                {
                    await HandleException(exception, true);
                }
                finally
                {
                    IsBusyAddress = false;
                    IsTapped = false;
                }
            }, () => IsConnected && !IsTapped && !IsBusyAddress);

        //利用規約、同意
        public ICommand AgreeCheckBoxCommand => new Command(() => SwitchAgreeCheckBox());

        //カスタマーサポートへ
        public ICommand NavigateToCustomerCommand => new Command(async () => await NavigateToCustomerAsync());
        #endregion

        #region Method
        /// <summary>
        /// The runtime type of navigationData picks the path. Any other type leaves nickname,
        /// serial and transitionSource unset, but the finally block still clears IsBusy.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            await base.InitializeAsync(navigationData);
            try
            {
                if (navigationData is AddChildViewModel)
                {
                    transitionSource = TypeEnum.Page.HomeRegistration;
                    addChildViewModel = (AddChildViewModel)navigationData;
                    Child.NickName.Value = addChildViewModel.DisplayNickName;
                    SchoolYear = addChildViewModel.Child.SchoolYear;
                    childSerial = addChildViewModel.Child.ChildSerial;
                    TealiumSettings.TrackViewIdName(registId, registName);
                    DependencyService.Get<ICalmerexService>().ViewIdName(registId, registName);
                }
                else if (navigationData is ChildEditViewModel)
                {
                    transitionSource = TypeEnum.Page.AccountEdit;
                    childEditViewModel = (ChildEditViewModel)navigationData;
                    Child.NickName.Value = childEditViewModel.DisplayNickName;
                    SchoolYear = childEditViewModel.Child.SchoolYear;
                    childSerial = childEditViewModel.Child.ChildSerial;
                    TealiumSettings.TrackViewIdName(nonmemberId, nonmemberName);
                    DependencyService.Get<ICalmerexService>().ViewIdName(nonmemberId, nonmemberName);
                }
            }
            catch (Exception exception)
            {
                await HandleException(exception, true);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public void BackPage()
        {
            NavigationService.NavigateToPreviousPage();
        }
        private void SwitchOpenButton()
        {
            IsCloseButton = !IsCloseButton;
        }

        private void SwitchAgreeCheckBox()
        {
            IsAgree = !IsAgree;
        }

        private void ShowEdit()
        {
            IsEdit = true;
        }

        /// <summary>
        /// Acts only in edit mode. If every field is valid, the panel is open (IsCloseButton false)
        /// and IsAgree is set, the view switches to confirmation. If the fields are valid and the
        /// panel is open but agreement is unchecked, it returns silently. Any other case, such as
        /// an invalid field or a closed panel, calls ValidationErrorAction.
        /// </summary>
        private void ShowConfirmation()
        {
            if (IsEdit)
            {
                if (AllValidate() && !IsCloseButton && IsAgree)
                {
                    IsEdit = false;
                    // Confirmation-view tracking is sent only on the path from AddChildViewModel.
                    if (transitionSource == TypeEnum.Page.HomeRegistration)
                    {
                        TealiumSettings.TrackViewIdName(confirmId, confirmName);
                        DependencyService.Get<ICalmerexService>().ViewIdName(confirmId, confirmName);
                    }
                }
                else
                {
                    if (AllValidate() && !IsCloseButton && !IsAgree)
                    {
                        return;
                    }
                    ValidationErrorAction();
                }
            }
        }
        /// <summary>
        /// Builds the request from the form, with the birthday as yyyyMMdd (3 April 2015 becomes
        /// "20150403"). The picked address is sent only as addressCode, while Address carries just
        /// the typed remainder.
        /// </summary>
        private async Task RegisterAsync()
        {
            IsBusy = true;

            try
            {
                var request = new FamilyLinkNonMemberRequestModel()
                {
                    ChildSerial = CheckChildSerial(childSerial),
                    FamilyName = Child.LastName.Value,
                    FirstName = Child.FirstName.Value,
                    FamilyNameKana = Child.LastNameKana.Value,
                    FirstNameKana = Child.FirstNameKana.Value,
                    Birthday = Child.Birthday.ToString("yyyyMMdd"),
                    ZipCode = Child.ZipCode.Value,
                    AddressCode = addressCode,
                    Address = Child.InputAddress.Value
                };

                // The returned parent and child serials are kept for RegisteredAsync, which
                // updates the caller and navigates back only when this call succeeds.
                FamilyLinkResponseDataModel result = await _familyLinkService.UpdateFamilyLinkForNoneMemberAsync(request, Session.Id);

                registeredParentSerial = result.ParentSerial;
                registeredChildSerial = result.ChildSerial;
                await RegisteredAsync();
            }
            catch (Exception ex)
            {
                IsBusy = false;
                // A ServiceWebApiException with this exact error code shows
                // REGISTER_OVERFLOW_MESSAGE; every other failure shows CREATE_ERROR_MESSAGE, and
                // the page stays open.
                if (ex is ServiceWebApiException apiEx && apiEx.ErrorCode == "W_CM0001_0001")
                {
                    await AppEssentialService.DisplayAlert(URL_ERROR_POPUP_TITLE, REGISTER_OVERFLOW_MESSAGE, "OK");
                }
                else
                {
                    await AppEssentialService.DisplayAlert(URL_ERROR_POPUP_TITLE, CREATE_ERROR_MESSAGE, "OK");
                }
            }
            IsBusy = false;
        }

        private string CheckAddressCode(string code)
        {
            if (code == "0000000000")
            {
                return string.Empty;
            }

            return code;
        }

        /// <summary>
        /// Null, empty and "0" all become an empty string; any other value passes through
        /// unchanged, so "123" stays "123".
        /// </summary>
        private string CheckChildSerial(string serial)
        {
            if (!string.IsNullOrEmpty(serial) && serial != "0")
            {
                return serial;
            }

            return string.Empty;
        }
        private string CheckNickName(int num, string name)
        {
            num++;
            var displayNum = num.ToString();
            displayNum = Regex.Replace(displayNum, "[0-9]", p =>
            {
                return ((char)(p.Value[0] - '0' + '０')).ToString();
            });

            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }
            else
            {
                return "お子さま" + displayNum;
                
            }

        }

        /// <summary>
        /// Reads the stored family key info through AccountUtil.PopFamilyKeyInfoAsync and returns
        /// the CustomerNumber of the first child whose serial matches, or null when none matches.
        /// </summary>
        private async Task<string> GetCustomerNumberAsync(string serial)
        {
            var kacInfo = await AccountUtil.PopFamilyKeyInfoAsync();
            return kacInfo.Children.Where(x => x.ChildSerial == serial).Select(x => x.CustomerNumber).FirstOrDefault();
        }

        /// <summary>
        /// Updates the calling view model first, then fetches fresh family key info. If that fetch
        /// throws, it falls back to the stored info and shows a wait message. It pushes whichever
        /// result it got, sends the event and navigates back. eventName is non-empty only on the
        /// two known source pages.
        /// </summary>
        private async Task RegisteredAsync()
        {
            string eventName = string.Empty;
            if (transitionSource == TypeEnum.Page.HomeRegistration)
            {
                addChildViewModel.Child.ParentSerial = registeredParentSerial;
                addChildViewModel.Child.ChildSerial = registeredChildSerial;
                await DisplayHomeChildAsync(registeredChildSerial);
                eventName = eventChildName;
            }
            else if (transitionSource == TypeEnum.Page.AccountEdit)
            {
                childEditViewModel.Child.ParentSerial = registeredParentSerial;
                childEditViewModel.Child.ChildSerial = registeredChildSerial;
                await DisplayChildEditAsync(registeredChildSerial);
                eventName = eventChildName;
            }

            var responseKac = new FamilyKeyInfoResponseDataModel();
            try
            {
                responseKac = await AccountUtil.GetFamilyKeyInfoAsync();
            }
            catch (Exception ex)
            {
                _ = ex;
                responseKac = await AccountUtil.PopFamilyKeyInfoAsync();
                DialogMessage dialogMessage = new DialogMessage(GET_KEY_INFO_ERROR_WAIT_MESSAGE);
                await AppEssentialService.DisplayAlert(URL_ERROR_POPUP_TITLE, dialogMessage.Message, "OK");
            }
            // Stores the refreshed info, or the fallback, through the family key service before
            // tracking reads it.
            await _familyKeyService.PushFamilyKeyInfoAsync(responseKac);

            IsBusy = false;

            if (!string.IsNullOrEmpty(eventName))
            {
                await MeasureEvent(responseKac, eventName);
            }

            await NavigationService.NavigateToPreviousPage();
        }

        /// <summary>
        /// Children are numbered by their list position starting at 1. For statuses [member,
        /// non-member, other], it adds child1_status=member and child2_status=nonmember, adds no
        /// key for the third child, and sets child_number to "3".
        /// </summary>
        private async Task MeasureEvent(FamilyKeyInfoResponseDataModel obj, string eventName)
        {
            Dictionary<string, object> properties = new Dictionary<string, object>();
            for (int i = 0; i < obj.Children.Count; i++)
            {
                if (obj.Children[i].RegistrationStatus == Const.REGISTER_STATUS_MEMBER)
                {
                    properties.Add($"child{i + 1}_status", "member");
                }
                else if (obj.Children[i].RegistrationStatus == Const.REGISTER_STATUS_NOT_MEMBER)
                {
                    properties.Add($"child{i + 1}_status", "nonmember");
                }
            }
            properties.Add("child_number", obj.Children.Count.ToString());
            properties.Add("regist_child", "regist_child");

            TealiumSettings.TrackEvent(eventName, properties);
            
            // After the event is tracked, the same family key info goes to
            // MeasureUtils.SendEventZipCode.
            await MeasureUtils.SendEventZipCode(obj);
        }

        /// <summary>
        /// Shows unmasked values on the home registration page. The birthday is formatted as
        /// yyyy年MM月dd日, and the address joins the picked part and the typed part with no separator.
        /// The child is marked as not a member, then ShowChildInfo(true) is called.
        /// </summary>
        private async Task DisplayHomeChildAsync(string serial)
        {
            addChildViewModel.Child.FamilyName = Child.LastName.Value;
            addChildViewModel.Child.FirstName = Child.FirstName.Value;
            addChildViewModel.Child.FamilyNameKana = child.LastNameKana.Value;
            addChildViewModel.Child.FirstNameKana = Child.FirstNameKana.Value;
            addChildViewModel.Child.Birthday = Child.Birthday.ToString("yyyy年MM月dd日");
            addChildViewModel.ZipCode = Child.ZipCode.Value;
            addChildViewModel.Address = Child.LoadedAddress.Value + Child.InputAddress.Value;
            addChildViewModel.Child.CustomerNumber = await GetCustomerNumberAsync(serial);
            addChildViewModel.Child.RegistrationStatus = REGISTER_STATUS_NOT_MEMBER;
            addChildViewModel.ShowChildInfo(true);
        }

        /// <summary>
        /// Shows the account-edit view in masked form. Both family name fields get
        /// MASK_STR_FAMILY_NAME, and MaskUtil masks the birthday and the address. The address parts
        /// are joined with a full-width "．" before masking, and ShowChildInfo(false) is called.
        /// </summary>
        private async Task DisplayChildEditAsync(string serial)
        {
            childEditViewModel.Child.FamilyName = MASK_STR_FAMILY_NAME;
            childEditViewModel.Child.FirstName = Child.FirstName.Value;
            childEditViewModel.Child.FamilyNameKana = MASK_STR_FAMILY_NAME;
            childEditViewModel.Child.FirstNameKana = Child.FirstNameKana.Value;
            childEditViewModel.Child.Birthday = MaskUtil.MaskBirthday(Child.Birthday.ToString("yyyy年MM月dd日"));
            childEditViewModel.ZipCode = Child.ZipCode.Value;
            childEditViewModel.Address = MaskUtil.MaskAddress(Child.LoadedAddress.Value + "．" + Child.InputAddress.Value);
            childEditViewModel.Child.CustomerNumber = await GetCustomerNumberAsync(serial);
            childEditViewModel.Child.RegistrationStatus = REGISTER_STATUS_NOT_MEMBER;
            childEditViewModel.ShowChildInfo(false);
        }

        /// <summary>
        /// If URL_CUSTOMER is empty, an alert is shown instead of opening the web view.
        /// </summary>
        private async Task NavigateToCustomerAsync()
        {
            var url = URL_CUSTOMER;
            if (string.IsNullOrEmpty(url))
            {
                await AppEssentialService.DisplayAlert(URL_ERROR_POPUP_TITLE, URL_ERROR_POPUP_COMMENT, POPUP_OK);
                return;
            }

            var webViewRequest = new WebViewRequestModel()
            {
                ContentUrl = url,
            };

            await NavigationService.NavigateToWebViewAsync(webViewRequest, false, true);
        }

        /// <summary>
        /// InputAddress is first converted from half-width to full-width so FullWidthCharRule
        /// checks the converted text. Each field's Validate runs on its own line, so every field
        /// shows its own error instead of stopping at the first failure.
        /// </summary>
        private bool AllValidate()
        {
            Child.InputAddress.Value = CommonUtil.ReplaceHalfToFullWidth(Child.InputAddress.Value);
            var lastNameSuccess = Child.LastName.Validate();
            var firstNameSuccess = Child.FirstName.Validate();
            var lastNameKanaSuccess = Child.LastNameKana.Validate();
            var firstNameKanaSuccess = Child.FirstNameKana.Validate();
            var loadedAddressSuccess = Child.LoadedAddress.Validate();
            var inputAddressSuccess = Child.InputAddress.Validate();

            // The Contains check keeps repeated confirmations from adding the length rule more
            // than once.
            if (!Child.ZipCode.Validations.Contains(zipCodeLengthRule)) Child.ZipCode.Validations.Add(zipCodeLengthRule);
            
            // Besides the rules, the zip code must have exactly ZIPCODE_ENTRY_MAX_LENGTH
            // characters.
            var zipCodeSuccess = Child.ZipCode.Validate() && Child.ZipCode.Value.Length == Const.ZIPCODE_ENTRY_MAX_LENGTH;
            return lastNameSuccess && firstNameSuccess
                && lastNameKanaSuccess && firstNameKanaSuccess
                && loadedAddressSuccess
                && inputAddressSuccess
                && zipCodeSuccess;
        }

        /// <summary>
        /// Attaches the rules each field is checked against. The kana fields must be non-empty and
        /// hiragana, InputAddress must be non-empty and full-width, and ZipCode must be non-empty
        /// and pass ZipEntryRule; NickName gets no rules here.
        /// </summary>
        private void AddValidations()
        {
            Child.LastName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.LASTNAME_VALIDATION_REQUIRED_ERROR
            });
            Child.FirstName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.FIRSTNAME_VALIDATION_REQUIRED_ERROR
            });
            Child.LastNameKana.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.NAMEKANA_VALIDATION_REQUIRED_ERROR
            });
            Child.LastNameKana.Validations.Add(new HiraganaRule<string>
            {
                ValidationMessage = Const.NAMEKANA_VALIDATION_FORMAT_ERROR
            });
            Child.FirstNameKana.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.NAMEKANA_VALIDATION_REQUIRED_ERROR
            });
            Child.FirstNameKana.Validations.Add(new HiraganaRule<string>
            {
                ValidationMessage = Const.NAMEKANA_VALIDATION_FORMAT_ERROR
            });
            Child.LoadedAddress.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.SELECT_ADDRESS_VALIDATION_REQUIRED_ERROR
            });
            Child.InputAddress.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.ENTER_ADDRESS_VALIDATION_REQUIRED_ERROR
            });
            Child.InputAddress.Validations.Add(new FullWidthCharRule<string>
            {
                ValidationMessage = Const.ENTER_ADDRESS_VALIDATION_FULLWIDTH_ERROR
            });
            Child.ZipCode.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = Const.ZIPCODE_VALIDATION_REQUIRED_ERROR
            });
            Child.ZipCode.Validations.Add(new ZipEntryRule<string>
            {
                ValidationMessage = Const.ZIPCODE_VALIDATION_FORMAT_ERROR
            });
        }

        private bool ValidateNickName()
        {
            var nickNameSuccess = Child.NickName.Validate();
            var lastNameSuccess = Child.LastName.Validate();
            var firstNameSuccess = Child.FirstName.Validate();
            var lastNameKanaSuccess = Child.LastNameKana.Validate();
            var firstNameKanaSuccess = Child.FirstNameKana.Validate();
            var loadedAddressSuccess = Child.LoadedAddress.Validate();
            var inputAddressSuccess = Child.InputAddress.Validate();
            var zipCodeSuccess = Child.ZipCode.Validate();

            return nickNameSuccess &&
               lastNameSuccess && firstNameSuccess
               && lastNameKanaSuccess && firstNameKanaSuccess
               && loadedAddressSuccess
               && inputAddressSuccess
               && zipCodeSuccess;
        }

        /// <summary>
        /// Removes the exact-length rule so a partly typed code is checked only for format. An
        /// empty value returns true, so a cleared field reports no error.
        /// </summary>
        private bool ValidateZipCode()
        {
            if (child.ZipCode.Validations.Contains(zipCodeLengthRule)) child.ZipCode.Validations.Remove(zipCodeLengthRule);
            
            if (string.IsNullOrEmpty(child.ZipCode.Value) || child.ZipCode.Validate())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A result with no entries returns early and leaves earlier loadedAddresses and
        /// addressModel in place. Otherwise both are replaced, and the action sheet opens at once.
        /// </summary>
        private async Task GetAddressesAsync()
        {
            if (Child.ZipCode.Validate() && !string.IsNullOrEmpty(Child.ZipCode.Value))
            {
                IsBusyAddress = true;
                try
                {
                    IEnumerable<AddressModel> result = await _addressService.GetAddressInfoAsync(new AddressRequestModel { ZipCode = Child.ZipCode.Value }, Session.Id);
                    if (result.Count() == 0)
                    {
                        return;
                    }
                    addressModel = result;
                    loadedAddresses = addressModel.Select(x => x.Address).ToArray();
                    await SelectAddressesAsync();
                }
                catch (Exception)
                {
                }
                finally
                {
                    IsBusyAddress = false;
                }
            }
        }
        /// <summary>
        /// When no addresses have loaded, it validates ZipCode again so its errors appear, then
        /// returns false.
        /// </summary>
        public bool CheckZipCode()
        {
            if (loadedAddresses == null)
            {
                Child.ZipCode.Validate();
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty choice or Const.CANCEL leaves the previous selection unchanged. Otherwise the
        /// address code is taken from the first model whose Address text equals the choice.
        /// </summary>
        private async Task SelectAddressesAsync()
        {

            if (!CheckZipCode()) return;

            var action = await AppEssentialService.DisplayActionSheet(loadedAddresses);
            var address = action;
            if (!string.IsNullOrEmpty(address) && address != Const.CANCEL)
            {
                Child.LoadedAddress.Value = address;
                addressCode = addressModel.Where(x => x.Address == address).FirstOrDefault().AddressCode;
            }
        }

        /// <summary>
        /// Each unfocus handler cuts its field to CHILD_NAME_ENTRY_MAX_LENGTH for names or
        /// CHILD_FURIGANA_ENTRY_MAX_LENGTH for kana, so overlong input is shortened once the entry
        /// loses focus.
        /// </summary>
        private void LastNameEntryUnfocused()
        {
            child.LastName.Value = CommonUtil.StringTruncate(child.LastName.Value, Const.CHILD_NAME_ENTRY_MAX_LENGTH);
        }

        private void FirstNameEntryUnfocused()
        {
            child.FirstName.Value = CommonUtil.StringTruncate(child.FirstName.Value, Const.CHILD_NAME_ENTRY_MAX_LENGTH);
        }

        private void LastNameKanaEntryUnfocused()
        {
            child.LastNameKana.Value = CommonUtil.StringTruncate(child.LastNameKana.Value, Const.CHILD_FURIGANA_ENTRY_MAX_LENGTH);
        }

        private void FirstNameKanaEntryUnfocused()
        {
            child.FirstNameKana.Value = CommonUtil.StringTruncate(child.FirstNameKana.Value, Const.CHILD_FURIGANA_ENTRY_MAX_LENGTH);
        }
        #endregion
    }
}
