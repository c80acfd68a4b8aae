/*
 * Drives the screen that edits or deletes one child entry, exposing change-notifying properties
 * and Command objects for the page to bind to. InitializeAsync must run first. When the navigation
 * data is a TransferAccountSetting, it takes the child from the account-setting view model and
 * decides IsDelete from the number of children. With a parent login it loads masked name, birthday
 * and address from the member or non-member service, then normalizes school year and style.
 * SaveAsync and DeleteAsync each branch on IsLogin: with a login they call the server and refresh
 * the cached family key info, and without one they rewrite the locally stored JSON list of
 * children at childIndex. On success both paths update notification registration and send
 * analytics before navigating back. A password popup performs a child member login when the
 * procedure page finds no single sign-on session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using ParentsApp.Common;
using ParentsApp.Exceptions;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Models.Auth;
using ParentsApp.Models.Child;
using ParentsApp.Models.DeliveryInfo;
using ParentsApp.Models.Family;
using ParentsApp.Models.Member;
using ParentsApp.Models.NonMember;
using ParentsApp.Models.Types;
using ParentsApp.Services;
using ParentsApp.Services.Auth;
using ParentsApp.Services.ChildAuth;
using ParentsApp.Services.Children;
using ParentsApp.Services.Crashlytics;
using ParentsApp.Services.DeliveryInfo;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Member;
using ParentsApp.Services.NonMember;
using ParentsApp.Services.PhoneCall;
using ParentsApp.Services.Settings;
using ParentsApp.Services.SingleSignOn;
using ParentsApp.Validations;
using ParentsApp.ViewModels.Base;
using ParentsApp.ViewModelHelpers;

namespace ParentsApp.ViewModels
{
    public class ChildEditViewModel : ViewModelBase
    {
        /// <summary>
        /// Injected services. The family key service is used in two ways: GetFamilyKeyInfoAsync
        /// fetches from the server, while PushFamilyKeyInfoAsync and PopFamilyKeyInfoAsync write
        /// and read a kept copy that serves as a fallback and as the source for counting children.
        /// </summary>
        private readonly IAuthService _authService;
        private readonly IChildAuthService _childAuthService;
        private readonly IDeliveryInfoService _deliveryInfoService;
        private readonly ISettingsService _settingService;
        private readonly IMemberService _memberService;
        private readonly INonMemberService _nonMemberService;
        private readonly IFamilyKeyService _familyKeyService;
        private readonly IChildrenService _childrenService;

        /// <summary>
        /// The child being edited. InitializeAsync sets it from the account-setting list, and every
        /// later step reads it, so that step has to have set it first.
        /// </summary>
        private DeliveryInfoChildData child;
        /// <summary>
        /// Re-entry guard for commands: each command sets it while its action runs, and their
        /// can-execute predicates test it so a second tap is refused.
        /// </summary>
        private bool isTapped;
        private bool isChildInfo;
        /// <summary>
        /// True unless AppCacheService.IsNoAuth is set. It chooses between the server path and the
        /// locally stored no-auth children list in initialization, save and delete.
        /// </summary>
        private bool isLogin;
        private bool isNoLogin;
        private bool isMember;
        /// <summary>
        /// Navigation and delete guard: each guarded method returns at once while this is true, and
        /// resets it when done.
        /// </summary>
        private bool isPushingNavigation;
        private bool isDisplayDetailOpener;
        private bool isHeaderRegister;
        private string zipCode;
        private string address;
        /// <summary>
        /// Whether the delete action is offered. CheckNumberOfChildren sets it from the child
        /// count, and InitializeAsync can force it back to false.
        /// </summary>
        private bool isDelete;
        /// <summary>
        /// Computed by the helper from the school year and style codes. SaveCommand only calls
        /// SaveAsync while this is true.
        /// </summary>
        private bool isChangedTappable;
        /// <summary>
        /// One-based position of the child as text. It builds both the nickname placeholder and the
        /// fallback display name.
        /// </summary>
        private string addChildIndex;
        /// <summary>
        /// The name actually shown and saved, which never stays empty; inputNickName holds the raw
        /// text the user typed.
        /// </summary>
        private string? displayNickName;
        private string? inputNickName;
        private string placeholder;
        private AccountSettingViewModel accountSettingViewModel;
        /// <summary>
        /// Set to AccountEdit only when the navigation data is a TransferAccountSetting. It decides
        /// whether the login save and delete paths refresh the account-setting view model
        /// afterwards.
        /// </summary>
        private TypeEnum.Page transitionSource;
        private string customerNumber;
        private string currentName;
        private string fiscalYearSwichCommentForSchoolYear;
        private string fiscalYearSwichCommentForAttendedCourse;
        /// <summary>
        /// State of the child member password popup that appears when no single sign-on session
        /// exists for the procedure page.
        /// </summary>
        private bool isPasswordRequired = false;
        private ValidatableObject<string> password = new();
        private bool isValid = false;
        /// <summary>
        /// Zero-based index into the account-setting ChildData list and into the no-auth children
        /// list; the no-login save and delete paths address the local entry by it.
        /// </summary>
        private int childIndex;
        private ChildEditViewModelHelper helper;
        private ValidatableObject<string> validateNickName = new();
        private string displaySchoolYear;

        /// <summary>
        /// Screen id and event names sent to analytics after deleting or saving.
        /// </summary>
        private readonly string viewId = "16.1.8";
        private readonly string viewName = "del_child_info";
        private readonly string eventDelName = "event_del_child_info";
        private readonly string eventEditName = "event_regist_child_info";
        private readonly string eventKeyValueRegistChildComplete = "regist_childcomplete";
        /// <summary>
        /// Number of "___"-separated fields a stored like record must have to be kept by
        /// DeleteAdviceLikeDictionary.
        /// </summary>
        private readonly int AdviceInfoNum = 2;
        /// <summary>
        /// Field initializers run before the constructor body, so this URL is built from the
        /// configured domain as soon as the instance is created.
        /// </summary>
        private readonly string procedureUrl = UriHelper.CombineUri("https://" + App.AppConfigs.BfgDomain, Const.URL_PROCEDURE_PAGE_PATH);

        public ChildEditViewModel(
            IAuthService authService,
            IChildAuthService childAuthService,
            IDeliveryInfoService deliveryInfoService,
            ISettingsService settingsService,
            IMemberService memberService,
            INonMemberService nonMemberService,
            IFamilyKeyService familyKeyService,
            IChildrenService childrenService
            )
        {
            _authService = authService;
            _childAuthService = childAuthService;
            _deliveryInfoService = deliveryInfoService;
            _settingService = settingsService;
            _memberService = memberService;
            _nonMemberService = nonMemberService;
            _familyKeyService = familyKeyService;
            _childrenService = childrenService;
            helper = new ChildEditViewModelHelper();
            // Starts busy so the page shows loading until InitializeAsync clears the flag on
            // success or failure.
            IsBusy = true;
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

        public bool IsTapped
        {
            get => isTapped;
            set
            {
                isTapped = value;
                RaisePropertyChanged(() => IsTapped);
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

        public bool IsDisplayDetailOpener
        {
            get => isDisplayDetailOpener;
            set
            {
                isDisplayDetailOpener = value;
                RaisePropertyChanged(() => IsDisplayDetailOpener);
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

        public bool IsDelete
        {
            get => isDelete;
            set
            {
                isDelete = value;
                RaisePropertyChanged(() => IsDelete);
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

        public bool IsPasswordRequired
        {
            get => isPasswordRequired;
            set
            {
                isPasswordRequired = value;
                RaisePropertyChanged(() => IsPasswordRequired);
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

        public bool IsValid
        {
            get => isValid;
            set
            {
                isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        public bool IsPushingNavigation
        {
            get { return isPushingNavigation; }
            set
            {
                isPushingNavigation = value;
                RaisePropertyChanged(() => IsPushingNavigation);
            }
        }

        public bool IsChangedTappable
        {
            get => isChangedTappable;
            set
            {
                isChangedTappable = value;
                RaisePropertyChanged(() => IsChangedTappable);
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

        public string DisplayNickName
        {
            get => displayNickName;
            set
            {
                // A null or empty value falls back to the fixed label followed by addChildIndex.
                // With index "2" the label ends in "2", so the displayed name is never blank.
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

        public string InputNickName
        {
            get => inputNickName;
            set
            {
                inputNickName = value;
                // Routing through DisplayNickName keeps the displayed name in step with typing.
                // SaveAsync validates inputNickName but sends DisplayNickName, so an empty entry
                // is saved as the fallback label.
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

        public int ChildIndex
        {
            get => childIndex;
            set
            {
                childIndex = value;
                RaisePropertyChanged(() => ChildIndex);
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
        /// Callback the page supplies to drop keyboard focus before navigating. The ?. invocations
        /// make an unset callback harmless.
        /// </summary>
        public Action OnLooseFocusFromInputViews { get; set; }

        /// <summary>
        /// Callback the page supplies to adjust scrolling after the child details are expanded.
        /// </summary>
        public Action OnScrollViewUpdate { get; set; }

        public ICommand NavigateToFAQCommand =>
            new Command(async () =>
            {
                // IsTapped is held true while the FAQ web view opens, so the predicate below
                // disables the command for that time.
                IsTapped = true;
                OnLooseFocusFromInputViews?.Invoke();
                await NavigateToFAQAsync();
                IsTapped = false;
                ((Command)NavigateToFAQCommand).ChangeCanExecute();
            }, () =>
            {
                // Enabled only while connected and while no other command action is running.
                return IsConnected && !IsTapped;
            });

        public ICommand NavigateToMemberCommand =>
            new Command(async () =>
            {
                // Passes this view model as navigation data to the member child login page;
                // NavigateToMemberAsync guards against double pushes.
                OnLooseFocusFromInputViews?.Invoke();
                await NavigateToMemberAsync();
            });

        public ICommand NavigateToNonMemberCommand =>
            new Command(async () =>
            {
                OnLooseFocusFromInputViews?.Invoke();
                await NavigateToNonMemberAsync();
            });

        public ICommand DeleteCommand =>
            new Command(async () =>
            {
                // DeleteAsync guards itself with IsPushingNavigation and asks for confirmation
                // before removing anything.
                await DeleteAsync();
            });

        public ICommand NickNameEntryUnfocusedCommand =>
            new Command(() =>
            {
                // Runs on focus loss of the nickname entry to cut the text to the allowed length.
                NickNameEntryUnfocused();
            });

        public ICommand ShowChildInfoCommand =>
            new Command(() =>
            {
                IsTapped = true;
                // Expands the details and hides the opener, then lets the page fix its scroll
                // position.
                ShowChildInfo(true);
                OnScrollViewUpdate?.Invoke();
                IsTapped = false;
                ((Command)NavigateToFAQCommand).ChangeCanExecute();
            },
            () =>
            {
                return IsConnected && !IsTapped;
            });

        public ICommand NavigateToProcedureCommand =>
            new Command(async () =>
            {
                IsTapped = true;
                OnLooseFocusFromInputViews?.Invoke();
                // May show the password popup instead of opening a page when no single sign-on
                // session is stored.
                await NavigateToProcedureAsync();
                IsTapped = false;
                ((Command)NavigateToProcedureCommand).ChangeCanExecute();
            },
            () =>
            {
                return IsConnected && !IsTapped;
            });

        public ICommand NavigateToPhoneCallCommand =>
            new Command(() =>
            {
                IsTapped = true;
                OnLooseFocusFromInputViews?.Invoke();
                // Dials the fixed non-member contact number through the platform phone service.
                NavigateToPhoneCall();
                IsTapped = false;
                ((Command)NavigateToPhoneCallCommand).ChangeCanExecute();
            },
            () =>
            {
                return IsConnected && !IsTapped;
            });

        public ICommand RegisterPasswordCommand =>
            new Command(async () =>
            {
                IsTapped = true;
                // IsTapped is set before the login call, so the predicate disables the button
                // until the attempt finishes.
                await RegisterChildPassword();
                ((Command)RegisterPasswordCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                // Besides the tap guard, requires IsValid, which ValidatePasswordCommand refreshes
                // as the password changes.
                return !IsTapped && IsValid;
            });

        public ICommand ClosePasswordPopupCommand =>
            new Command(async () =>
            {
                IsTapped = true;
                // Hides the popup and opens the procedure page without single sign-on.
                await ClosePasswordPopup();
                ((Command)ClosePasswordPopupCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });

        public ICommand ValidatePasswordCommand =>
            new Command(() =>
            {
                // Runs the password rules so their messages update, then stores the outcome in
                // IsValid for the register command's predicate.
                ValidatePassword();
                IsValid = Validate();
            });

        public ICommand PasswordReminderCommand =>
            new Command(async () =>
            {
                IsTapped = true;
                // Opens the password reminder help with the tap guard held.
                await NavigateToFAQ();
                ((Command)PasswordReminderCommand).ChangeCanExecute();
                IsTapped = false;
            },
            () =>
            {
                return !IsTapped;
            });

        public ICommand NavigateToFirstVerificationCommand =>
            new Command(async () =>
            {
                // Guarded by IsPushingNavigation inside the called method.
                await NavigateToFirstVerificationAsync();
            });

        public ICommand SaveCommand =>
            new Command(async () =>
            {
                IsTapped = true;
                // A tap when saving is not allowed, or when offline, does nothing beyond toggling
                // IsTapped.
                if (IsChangedTappable && IsConnected)
                {
                    await SaveAsync();
                }
                IsTapped = false;
                ((Command)SaveCommand).ChangeCanExecute();
            }, () =>
            {
                return IsConnected && !IsTapped;
            });

        public override async Task InitializeAsync(object navigationData)
        {
            // Base initialization runs first so the shared services and state it sets are ready
            // for the steps below.
            await base.InitializeAsync(navigationData);

            // 保護者向けのログインフラグ
            IsLogin = !AppCacheService.IsNoAuth;

            // Any failure in this block shows the loading error, clears IsBusy and returns, which
            // leaves IsHeaderRegister false so registering stays hidden.
            try
            {
                // IsLogin must already be set here, because it chooses whether the children are
                // counted from the cached family key info or from the local no-auth list.
                await CheckNumberOfChildren();

                // With any other navigation data, Child keeps its previous value, which is null on
                // a fresh instance; the Child reads below then throw into the catch.
                if (navigationData is TransferAccountSetting transitionData)
                {
                    transitionSource = TypeEnum.Page.AccountEdit;

                    accountSettingViewModel = transitionData.AccountSetting;
                    Child = accountSettingViewModel.ChildData[transitionData.Index];
                    InputNickName = Child.NickName.Value;
                    childIndex = transitionData.Index;
                    // Converts the zero-based index to the one-based label: Index 0 gives "1".
                    AddChildIndex = (childIndex + 1).ToString();
                }

                // Keeps the nickname as loaded, separately from the editable input.
                CurrentName = Child.NickName.Value;

                Placeholder = helper.GetPlaceholder(AddChildIndex);

                // A non-null ApplicationKubun other than the MANABI constant sets the SHIMAKURA
                // status. Neither the member nor the non-member branch below then matches, and
                // delete is hidden whatever the child count.
                if (Child.ApplicationKubun != Const.APPKUBUN_MANABI && Child.ApplicationKubun != null)
                {
                    Child.RegistrationStatus = Const.REGISTER_STATUS_SHIMAKURA;
                    IsDelete = false;
                }

                // 保護者自動（保護者ログインフラグがON or お子さまログインしている）
                if (IsLogin)
                {
                    IsNoLogin = false;

                    // 会員のお子さま
                    if (Child.RegistrationStatus == Const.REGISTER_STATUS_MEMBER)
                    {
                        var requestModel = new MemberRequestModel
                        {
                            CustomerNumber = Child.CustomerNumber,
                        };

                        var response = await _memberService.GetMemberChildAsync(requestModel, Session.Id);
                        // Only the first returned child is used; an empty list throws into the
                        // catch.
                        var childData = response.Child[0];

                        // Family names are replaced by a mask constant, and birthday and address
                        // pass through MaskUtil, while first names are shown as returned.
                        Child.FamilyName = Const.MASK_STR_FAMILY_NAME;
                        Child.FirstName = childData.FirstName;
                        Child.FamilyNameKana = Const.MASK_STR_FAMILY_NAME;
                        Child.FirstNameKana = childData.FirstNameKana;
                        Child.Birthday = MaskUtil.MaskBirthday(childData.Birthday);

                        // Takes the customer number from the server response. ShowChildInfo
                        // formats it, and the single sign-on and login steps read the formatted
                        // value.
                        Child.CustomerNumber = childData.CustomerNumber;
                        ZipCode = childData.ZipCode;
                        Address = MaskUtil.MaskAddress(childData.Address);

                        IsMember = true;
                        // Starts with the details collapsed and the opener visible; this also
                        // fills CustomerNumber from Child.
                        ShowChildInfo(false);
                    }
                    // 非会員のお子さま
                    else if (Child.RegistrationStatus == Const.REGISTER_STATUS_NOT_MEMBER)
                    {
                        var requestModel = new NonMemberRequestModel
                        {
                            CustomerNumber = Child.CustomerNumber,
                        };

                        var response = await _nonMemberService.GetNonMemberAsync(requestModel, Session.Id);
                        // FirstOrDefault gives null for an empty list, so the next reads throw
                        // into the catch.
                        var childData = response.Children.FirstOrDefault();

                        // Clearing the number makes ShowChildInfo leave the CustomerNumber
                        // property unset for non-members.
                        Child.CustomerNumber = string.Empty;
                        Child.FamilyName = Const.MASK_STR_FAMILY_NAME;
                        Child.FirstName = childData.FirstName;
                        Child.FamilyNameKana = Const.MASK_STR_FAMILY_NAME;
                        Child.FirstNameKana = childData.FirstNameKana;
                        Child.Birthday = MaskUtil.MaskBirthday(childData.Birthday);

                        ZipCode = childData.ZipCode;
                        Address = MaskUtil.MaskAddress(childData.Address);

                        IsMember = false;
                        ShowChildInfo(false);
                    }
                }
                else
                {
                    // 保護者非会員の場合は、IsNoLoginをTrueにして残りのデータは入力で対応する
                    IsNoLogin = true;
                    // Without a parent login nothing is fetched; name and address fields stay as
                    // they arrived in Child.
                    IsMember = false;
                }

                // The helper normalizes the stored value. The default sentinel is shown as an
                // empty string, so the picker appears unselected.
                Child.SchoolYear = helper.GetSchoolYear(Child.SchoolYear);
                if (Child.SchoolYear == Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT)
                {
                    DisplaySchoolYear = string.Empty;
                }
                else
                {
                    DisplaySchoolYear = Child.SchoolYear;
                }

                Child.StyleCode = helper.GetStyleCode(Child.StyleCode);

                // Evaluated after both codes are normalized, so the save button state matches the
                // values shown.
                IsChangedTappable = helper.GetIsChangedTappable(Child.SchoolYear, Child.StyleCode);

                FiscalYearSwichCommentForSchoolYear = ChildManagementUtil.GetGradeSupplements();

                // 現行受講スタイル項目を会員、非会員で変更する
                if (Child.RegistrationStatus == Const.REGISTER_STATUS_MEMBER)
                {
                    FiscalYearSwichCommentForAttendedCourse = ChildManagementUtil.GetStyleSupplements(true);
                }
                else
                {
                    FiscalYearSwichCommentForAttendedCourse = ChildManagementUtil.GetStyleSupplements(false);
                }

                AddValidations();
            }
            catch (Exception e)
            {
                _ = e;
                IsBusy = false;
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.LOADING_ERROR_MESSAGE, "OK");
                return;
            }

            // Reached only when loading succeeded, so the header's register action becomes visible
            // and the busy indicator clears.
            IsHeaderRegister = true;
            IsBusy = false;
        }



        public async Task SelectSchoolYear(DeliveryInfoChildData child, Action<string> changeValue)
        {
            // Lists every school year name except the not-selected one. DisplayActionSheet returns
            // the cancel text or null when dismissed.
            string schoolYear = await App.Current.MainPage.DisplayActionSheet(null, Const.CANCEL, null, SchoolYearType.GetValues().Where(x => x.Name != Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT).Select(x => x.Name).ToArray());
            if (!string.IsNullOrEmpty(schoolYear) && schoolYear != Const.CANCEL)
            {
                // FindByName maps the picked label back to its entry, so the stored name is that
                // entry's canonical Name.
                child.SchoolYear = SchoolYearType.FindByName(schoolYear).Name;
                DisplaySchoolYear = child.SchoolYear;
                // Recomputed from the Child property after the change so the save button reflects
                // the new school year.
                IsChangedTappable = helper.GetIsChangedTappable(Child.SchoolYear, Child.StyleCode);

                // Passes the picked label back to the caller so the view can update its own
                // display.
                changeValue.Invoke(schoolYear);
            }
        }

        public async Task SelectLearningStyle(DeliveryInfoChildData child, Action<string, bool> changeValue)
        {
            var learningStyle = await App.Current.MainPage.DisplayActionSheet(null, Const.CANCEL, null, StyleType.GetValues().Where(x => x.Name != Const.SCHOOL_YEAR_AND_STYLE_CODE_NOTSELECT).Select(x => x.Name).ToArray());
            if (!string.IsNullOrEmpty(learningStyle) && learningStyle != Const.CANCEL)
            {
                child.StyleCode = StyleType.FindByName(learningStyle).Name;
                bool isTaken;
                // isTaken is false for the NotTaken style and for the default sentinel, and true
                // for every other style; the caller receives it alongside the label.
                if (child.StyleCode == StyleType.NotTaken.Name || child.StyleCode == Const.SCHOOL_YEAR_AND_STYLE_CODE_DEFAULT)
                {
                    isTaken = false;
                }
                else
                {
                    isTaken = true;
                }

                IsChangedTappable = helper.GetIsChangedTappable(Child.SchoolYear, Child.StyleCode);

                changeValue.Invoke(learningStyle,isTaken);
            }
        }

        /// <summary>
        /// Toggles between expanded details and the opener, and refreshes the displayed customer
        /// number from Child.
        /// </summary>
        public void ShowChildInfo(bool isShow)
        {
            IsChildInfo = isShow;
            IsDisplayDetailOpener = !isShow;



            if (!string.IsNullOrEmpty(Child.CustomerNumber))
            {
                // A 12-character number loses the two characters at positions 2 and 3:
                // "ABCDEFGHIJKL" becomes "ABEFGHIJKL". Other lengths are shown unchanged, and an
                // empty number leaves the property as it was.
                if (Child.CustomerNumber.Length == 12) { CustomerNumber = Child.CustomerNumber.Remove(2, 2); }
                else { CustomerNumber = Child.CustomerNumber; }
            }
        }

        public void BackPage()
        {
            // The returned task is not awaited, so this returns before navigation completes.
            NavigationService.NavigateToPreviousPage();
        }

        private void AddValidations()
        {
            // Adds the format rule that SaveAsync checks through ValidateNickName.Validate.
            validateNickName.Validations.Add(new JWordRule<string> { ValidationMessage = Const.NICKNAME_VALIDATION_FORMAT_ERROR });
        }

        private async Task SaveAsync()
        {
            // The outer finally clears IsBusy on every exit, including the early returns after a
            // failed validation or a failed server call.
            IsBusy = true;

            try
            {
                // Validates the raw input, not the fallback-filled DisplayNickName; a failing rule
                // stops the save with no dialog from this method.
                ValidateNickName.Value = inputNickName;
                if(!ValidateNickName.Validate())
                {
                    return;
                }

                // 保護者-> ログインのとき
                if (IsLogin)
                {
                    var savedData = new FamilyKeyInfoResponseDataModel();
                    var childrenData = new List<ChildKeyInfoModel>();
                    try
                    {
                        // Current key info is fetched from the server before building the update.
                        // If it cannot be fetched, the user sees an error and is sent back without
                        // saving.
                        savedData = await _familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                        childrenData = savedData.Children;
                    }
                    catch
                    {
                        DialogMessage dialogMessage = new DialogMessage(Const.GET_KEY_INFO_ERROR_MESSAGE);
                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialogMessage.Message, "OK");
                        await NavigationService.NavigateToPreviousPage();
                        return;
                    }

                    try
                    {
                        var requestItems = new List<DeliveryInfoChildRequestModel>();
                        // The update request carries every child from the fetched info, and only
                        // the entry matching the edited child is changed below.
                        for (int i = 0; i < childrenData.Count; i++)
                        {
                            requestItems.Add(new DeliveryInfoChildRequestModel
                            {
                                AppSerial = childrenData[i].AppSerial,
                                ChildSerial = childrenData[i].ChildSerial,
                                NickName = childrenData[i].NickName,
                                SchoolYearType = childrenData[i].SchoolYear,
                                StyleType = childrenData[i].StyleCode,
                                ApplicationKubun = childrenData[i].ApplicationKubun,
                            });
                        }

                        // Finds the position of the entry whose ChildSerial equals the edited
                        // child's serial.
                        int index = requestItems.Select((item, index) => new { item, index }).Where(item => item.item.ChildSerial == Child.ChildSerial).Select(item => item.index).FirstOrDefault();

                        // Sends the fallback-filled name, so an empty input is saved as the label
                        // with the child's number.
                        requestItems[index].NickName = DisplayNickName;

                        // Display names are converted to their code values through
                        // FindByName(...).Value, and ApplicationKubun is set to the MANABI
                        // constant for the edited child.
                        requestItems[index].SchoolYearType = SchoolYearType.FindByName(Child.SchoolYear).Value;
                        requestItems[index].StyleType = StyleType.FindByName(Child.StyleCode).Value;
                        requestItems[index].ApplicationKubun = Const.APPKUBUN_MANABI;

                        // Parent serial, address code and interest codes are copied from the
                        // fetched info, so they are resent as the server reported them.
                        var requestModel = new DeliveryInfoUpdateRequestModel
                        {
                            Category = 2,
                            ParentSerial = savedData.ParentSerial,
                            AddressCode = savedData.AddressCode,
                            Interest = savedData.Interests.Select(x => new InterestTypeModel { InterestTypeCode = x.InterestTypeCode }).ToList(),
                            Children = requestItems,
                        };

                        var result = await _deliveryInfoService.UpdateDeliveryInfoAsync(requestModel, Session.Id);

                        // A null result is treated as a failure and reaches the catch, which shows
                        // the update error.
                        if (result == null)
                        {
                            throw new Exception("登録できませんでした。");
                        }
                    }
                    catch (Exception e)
                    {
                        // Only this error code shows the overflow message; every other failure
                        // shows the generic update error. Both return without navigating back.
                        if (e is ServiceWebApiException serviceWebApiException && serviceWebApiException.ErrorCode == "W_CM0001_0001")
                        {
                            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.REGISTER_OVERFLOW_MESSAGE, "OK");
                            return;
                        }

                        await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.UPDATE_ERROR_MESSAGE, "OK");
                        return;
                    }


                    // Second stage, after the server accepted the update: refresh the kept key
                    // info and the UI. Errors are captured here and reported in the finally block.
                    object exErrorMessage = null;
                    var familyKeyInfo = new FamilyKeyInfoResponseDataModel();
                    int exflag = 0;
                    try
                    {
                        try
                        {
                            familyKeyInfo = await _familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                        }
                        catch
                        {
                            // If the refetch fails, the previously kept copy is used instead and a
                            // wait message is shown, so the steps below still run.
                            familyKeyInfo = await _familyKeyService.PopFamilyKeyInfoAsync();
                            DialogMessage dialogMessage = new DialogMessage(Const.GET_KEY_INFO_ERROR_WAIT_MESSAGE);
                            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialogMessage.Message, "OK");
                        }

                        // 住所を再確認する。
                        familyKeyInfo.AddressCode = CheckAddressCode(familyKeyInfo.AddressCode);

                        // Stores the refreshed info, with its normalized address code, for later
                        // Pop reads such as CheckNumberOfChildren.
                        await _familyKeyService.PushFamilyKeyInfoAsync(familyKeyInfo);

                        DependencyService.Get<IMessageService>().ShowToast("登録完了しました。",true);

                        // Only an account-edit origin has an accountSettingViewModel to refresh on
                        // this path.
                        if (transitionSource == TypeEnum.Page.AccountEdit)
                        {
                            await accountSettingViewModel.SetDeliveryInfoAsync();
                        }

                        // Notification registration is updated from the refreshed key info.
                        NotificationUtil.UpdateNotificationHubsOnMainthread(familyKeyInfo);

                        var passId = new Dictionary<string, object>()
                        {
                            [eventKeyValueRegistChildComplete] = eventKeyValueRegistChildComplete
                        };

                        MeasureUtils.SendEventChildInfoStatusToTealium(eventEditName, familyKeyInfo, true, false, true, true, passId);

                        await NavigationService.NavigateToPreviousPage();
                        
                    }
                    catch (Exception ex)
                    {
                        exErrorMessage = ex;
                        exflag = 1;
                    }
                    finally
                    {
                        // exflag is 1 only when a step of the second stage threw. The user then
                        // sees the update error and the exception goes to the crash reporter;
                        // navigation back does not happen.
                        if (exflag == 1)
                        {
                            var ex = (Exception)exErrorMessage;
                            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.UPDATE_ERROR_MESSAGE, "OK");
                            DependencyService.Get<ICrashlyticsService>().RecordException(ex,null);
                        }
                    }
                }
                else
                {
                    // お子さま ログイン

                    List<ChildKeyInfoModel> noAuthChildren = AccountUtil.GetNoAuthChildren();

                    // Without a parent login the edit goes to the locally stored list at
                    // childIndex, using the same code conversion as the server path. This path has
                    // no catch, so an exception leaves SaveAsync after the finally clears IsBusy.
                    noAuthChildren[childIndex].NickName = DisplayNickName;
                    noAuthChildren[childIndex].SchoolYear = SchoolYearType.FindByName(Child.SchoolYear).Value;
                    noAuthChildren[childIndex].StyleCode = StyleType.FindByName(Child.StyleCode).Value;
                    noAuthChildren[childIndex].ApplicationKubun = Const.APPKUBUN_MANABI;

                    // Writes the whole edited list back as JSON; this local list is the only
                    // stored copy on this path.
                    SettingsService.NoAuthChildren = JsonHelper.SerializeToJson(noAuthChildren);
                    DependencyService.Get<IMessageService>().ShowToast("登録完了しました。", true);


                    await accountSettingViewModel.SetDeliveryInfoAsync();

                    NotificationUtil.UpdateNotificationHubsOnMainthread(null);
                    // Key info used only as the payload for the analytics event below.
                    FamilyKeyInfoResponseDataModel childInputCache = await AccountUtil.PopFamilyKeyInfoAsync();

                    var passId = new Dictionary<string, object>()
                    {
                        [eventKeyValueRegistChildComplete] = eventKeyValueRegistChildComplete
                    };

                    MeasureUtils.SendEventChildInfoStatusToTealium(eventEditName, childInputCache, true, false, true, true, passId);

                    await NavigationService.NavigateToPreviousPage();
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        // 住所が"0000000000"のとき、string.emptyを渡す
        private string CheckAddressCode(string code)
        {
            if (code == "0000000000")
            {
                return string.Empty;
            }

            return code;
        }

        private async Task NavigateToFAQAsync()
        {
            // The target is a constant URL; an empty value shows the URL error popup instead of
            // opening a web view.
            string url = Const.URL_CHANGE_CHILD_INFO;
            if (string.IsNullOrEmpty(url))
            {
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.URL_ERROR_POPUP_COMMENT, Const.POPUP_OK);
                return;
            }
            var model = new WebViewRequestModel
            {
                ContentUrl = url
            };
            await NavigationService.NavigateToWebViewAsync(model, false, false);
        }

        private async Task NavigateToMemberAsync()
        {
            // Ignores the call while another navigation is in progress, and clears the flag once
            // the push completes.
            if (IsPushingNavigation) return;
            IsPushingNavigation = true;
            await NavigationService.NavigateToAsync<MemberChildLoginViewModel>(this);
            IsPushingNavigation = false;
        }

        private async Task NavigateToNonMemberAsync()
        {
            if (IsPushingNavigation) return;
            IsPushingNavigation = true;
            var parameters = this as object;
            // Passes this view model so the registration page receives it as its navigation data.
            await NavigationService.NavigateToAsync<NonMemberChildRegistrationViewModel>(parameters);
            IsPushingNavigation = false;
        }

        private async Task NavigateToFirstVerificationAsync()
        {
            if (IsPushingNavigation) return;
            IsPushingNavigation = true;
            await NavigationService.NavigateToAsync<FirstVerificationViewModel>();
            // Holds the guard for one more second after navigation returns, so taps during the
            // page transition are ignored.
            await Task.Delay(1000);
            IsPushingNavigation = false;
        }

        private async Task CheckNumberOfChildren()
        {
            // 保護者設定 ON
            if (IsLogin)
            {
                var familyKeyInfo = await _familyKeyService.PopFamilyKeyInfoAsync();
                // Delete is offered for any count other than 1: three children gives true, one
                // gives false, and zero also gives true.
                IsDelete = familyKeyInfo.Children.Count() == 1 ? false : true;
            }
            // 保護者自動設定　OFF（お子さまポップアップ）
            else
            {
                // Without a parent login the count comes from the locally stored no-auth children.
                var noAuthChildren = AccountUtil.GetNoAuthChildren();
                IsDelete = noAuthChildren.Count() == 1 ? false : true;
            }
        }

        // 削除
        private async Task DeleteAsync()
        {
            // The guard is set before the confirmation dialog, so repeated taps cannot open a
            // second dialog.
            if (IsPushingNavigation) return;
            IsPushingNavigation = true;

            var confirmation = await AppEssentialService.DisplayAlert(Const.DELETE_CHILD_POPUP_TITLE, Const.DELETE_CHILD_POPUP_COMMENT, Const.POPUP_ACCEPT, Const.POPUP_REJECT);
            // A rejected confirmation skips everything and falls through to clear the guard.
            if (confirmation)
            {
                try
                {
                    IsBusy = true;
                    // Hides the header's register action while the deletion runs.
                    IsHeaderRegister = false;

                    if (IsLogin)
                    {
                        var requestModel = new ChildDeleteRequestModel
                        {
                            ChildSerial = Child.ChildSerial
                        };

                        var result = await _childrenService.DeleteChildAsync(requestModel, Session.Id);

                        // An empty or null result stops quietly with no dialog and no further
                        // cleanup.
                        if (string.IsNullOrEmpty(result))
                        {
                            IsBusy = false;
                            IsPushingNavigation = false;
                            return;
                        }

                        // Takes any stored child member session for this customer number and
                        // removes this child's like records.
                        var session = _childAuthService.PopChildMemberSessionKey(Child.CustomerNumber, true);

                        DeleteAdviceLikeDictionary(child.ChildSerial);

                        if (session != null)
                        {
                            // Logs the taken session out on the server; the local child session is
                            // removed only when logout reports OK.
                            var response = await _authService.Logout(new Dictionary<string, string>
                            {
                                ["sessionid"] = session.Id,
                                ["app_id"] = App.AppConfigs.AppId,
                            });
                            if (response.Result == AuthResultType.OK.Value)
                            {
                                _childAuthService.RemoveChildSession(child.CustomerNumber);
                            }
                        }

                        var key = new FamilyKeyInfoResponseDataModel();
                        try
                        {
                            // Refetches key info after the deletion. If that fails, an error is
                            // shown and the method returns without navigating back.
                            key = await _familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                        }
                        catch
                        {
                            IsBusy = false;
                            DialogMessage dialogMessage = new DialogMessage(Const.GET_KEY_INFO_ERROR_MESSAGE);
                            await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, dialogMessage.Message, "OK");
                            return;
                        }

                        if (key != null)
                        {
                            // The kept copy is replaced only when a non-null value came back.
                            await _familyKeyService.PushFamilyKeyInfoAsync(key);
                        }

                        if (transitionSource == TypeEnum.Page.AccountEdit)
                        {
                            await accountSettingViewModel.SetDeliveryInfoAsync();
                        }

                        NotificationUtil.UpdateNotificationHubsOnMainthread(key);

                        // Tealium対応
                        TealiumSettings.TrackViewIdName(viewId, viewName);
                        DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);
                        MeasureUtils.SendEventChildInfoStatusToTealium(eventDelName, key, true, true, true, true, null);

                        // Resets the DisplayChildren setting to 0 before the guard and busy flags
                        // are cleared.
                        _settingService.DisplayChildren = 0;

                        IsBusy = false;
                        IsPushingNavigation = false;

                        await NavigationService.NavigateToPreviousPage();
                        return;
                    }
                    else
                    {
                        // 保護者自動：OFF(お子さま)

                        var noAuthChildren = AccountUtil.GetNoAuthChildren();
                        // Removes the entry at the edited position and stores the shortened list
                        // back as JSON.
                        noAuthChildren.RemoveAt(childIndex);

                        SettingsService.NoAuthChildren = JsonHelper.SerializeToJson(noAuthChildren);

                        TealiumSettings.TrackViewIdName(viewId, viewName);
                        DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);

                        var key = await AccountUtil.PopFamilyKeyInfoAsync();

                        MeasureUtils.SendEventChildInfoStatusToTealium(eventDelName, key, true, true, true, true, null);

                        _settingService.DisplayChildren = 0;

                        IsBusy = false;
                        IsPushingNavigation = false;

                        // Passing null updates notification registration without server key info,
                        // as on the no-login save path.
                        NotificationUtil.UpdateNotificationHubsOnMainthread(null);

                        await NavigationService.NavigateToPreviousPage();
                        return;
                    }
                }
                catch (Exception e)
                {
                    // Any exception in either path clears busy, goes to the shared handler, and
                    // then falls through to clear the guard.
                    IsBusy = false;
                    await HandleException(e, true);
                }
            }
            // Reached after a rejected confirmation or a handled exception; the success paths
            // reset the guard themselves before returning.
            IsPushingNavigation = false;
        }

        /// <summary>
        /// Drops every stored like record whose first "___" field equals the given child serial.
        /// Records are split on "..." and only those with exactly AdviceInfoNum (2) "___" fields
        /// are kept, so a malformed record is silently discarded. Kept records are re-joined with
        /// "...", the same separator they were split on.
        /// </summary>
        private void DeleteAdviceLikeDictionary(string key)
        {
            // An empty stored string splits into one empty record with a single field, which is
            // dropped, so the result stays empty.
            string[] records = _settingService.AdviceLikeDictionary.Split(new string[] { "..." }, StringSplitOptions.None);
            string resultDictionary = string.Empty;
            foreach(var record in records)
            {
                var detailRecords = record.Split(new string[] { "___" }, StringSplitOptions.None);
                if (detailRecords.Length == AdviceInfoNum)
                {
                    if (detailRecords[0] != key)
                    {
                        // With "A___x...B___y" and key "A", only "B___y" is kept, and no leading
                        // separator is added before the first kept record.
                        resultDictionary += (string.IsNullOrEmpty(resultDictionary) ? string.Empty : "...") + record;
                    }
                }
            }
            _settingService.AdviceLikeDictionary = resultDictionary;

        }

        private async Task NavigateToProcedureAsync()
        {

            var url = procedureUrl;
            if (string.IsNullOrEmpty(url))
            {
                await AppEssentialService.DisplayAlert(Const.URL_ERROR_POPUP_TITLE, Const.URL_ERROR_POPUP_COMMENT, Const.POPUP_OK);
                return;
            }

            // The single sign-on service is built from the displayed CustomerNumber, so a missing
            // or empty number should yield no session and lead to the password popup.
            var sessionKeyService = new ChildSingleSignOnService(CustomerNumber);

            // Either session id missing means no stored login, so the user is asked for the
            // child's password instead.
            if (string.IsNullOrEmpty(sessionKeyService.SessionKeyId) || string.IsNullOrEmpty(sessionKeyService.SessionAuthId))
            {
                ShowPasswordPopup();
            }
            else
            {
                // Adds transit=app and the parent serial to the query, then opens whatever URL
                // sessionKeyService.Execute returns.
                var addQuery = UriHelper.CombineQuery(url, "transit=app");
                addQuery = UriHelper.CombineQuery(addQuery, $"s_app_id={Child.ParentSerial}");

                url = await sessionKeyService.Execute(addQuery);

                var model = new WebViewRequestModel
                {
                    ContentUrl = url
                };
                await NavigationService.NavigateToWebViewAsync(model, false, false);
            }
        }

        private void NavigateToPhoneCall()
        {
            // Always dials the same constant number, whatever the child.
            DependencyService.Get<IPhoneCallService>().PhoneCall(Const.NUM_PHONE_FOR_NOT_MEMBER);
        }

        private void ShowPasswordPopup()
        {
            // Clears any earlier entry before the popup is shown.
            Password.Value = string.Empty;
            IsPasswordRequired = true;
        }

        private async Task RegisterChildPassword()
        {
            IsBusy = true;
            // Validates again at submit, so an invalid password skips the login and only clears
            // IsBusy.
            IsValid = ValidatePassword();
            if (IsValid)
            {
                try
                {
                    // Logs in with the displayed customer number as user name and asks the server
                    // to create a session.
                    var req = new Dictionary<string, string>
                    {
                        ["user_name"] = CustomerNumber,
                        ["user_password"] = Password.Value,
                        ["app_id"] = App.AppConfigs.AppId,
                        ["service_code"] = string.Empty,
                        ["create_session"] = "ON",
                    };
                    var res = await _authService.Login(req);
                    if (res.Result == AuthResultType.OK.Value)
                    {
                        // On success the session is stored, the popup is hidden, and the procedure
                        // navigation is retried so it re-checks for a stored session.
                        _childAuthService.PushChildMemberSession(res);
                        IsPasswordRequired = false;
                        await NavigateToProcedureAsync();
                    }
                    else
                    {
                        // A rejected login shows the error for its result code and clears the
                        // field so the user retypes it.
                        await CommonUtil.DisplayDialogLoginChildError(res.ResultCode, false);
                        Password.Value = string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    // Transport or other exceptions go to the shared handler and also clear the
                    // password.
                    await HandleException(ex, true);
                    Password.Value = string.Empty;
                }
            }

            IsBusy = false;
        }

        private async Task ClosePasswordPopup()
        {
            IsPasswordRequired = false;

            // Both query parameters are added in one call, so the page opens without single
            // sign-on.
            var procedureUrlWithSAppIdAndTransit = UriHelper.CombineQuery(procedureUrl, $"s_app_id={Child.ParentSerial}&transit=app");

            Password.Value = string.Empty;

            var model = new WebViewRequestModel
            {
                ContentUrl = procedureUrlWithSAppIdAndTransit
            };
            await AppEssentialService.ShowWebViewAsync(model, NavigationService, false);
        }

        private bool Validate()
        {
            return ValidatePassword();
        }

        private bool ValidatePassword()
        {
            // A null or empty password fails before the attached rules are run.
            return !string.IsNullOrEmpty(password.Value) && password.Validate();
        }

        private void NickNameEntryUnfocused()
        {
            // Truncates to the allowed length on focus loss; the setter also refreshes
            // DisplayNickName.
            InputNickName = CommonUtil.StringTruncate(InputNickName, Const.CHILD_DISPLAY_NAME_ENTRY_MAX_LENGTH);
        }
    }
}
