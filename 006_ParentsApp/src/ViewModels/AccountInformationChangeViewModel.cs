/*
 * Backs the account information screen. On initialization it has two paths. With no authenticated
 * session it fills every row with a placeholder and dims the email and password rows. Otherwise it
 * fetches the parent's member record and family key info, masks the phone number and email for
 * display, and caches the masked phone number. Four commands route taps to navigation methods that
 * share the IsPushingNavigation flag and a one-second delay to drop repeat taps. IsTapped feeds
 * each command's can-execute check. BackPageAsync first lets the account setting view model show
 * its tutorial when the app came from a deferred deep link, then pops the page.
 */
using ParentsApp.Common;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Models.Member;
using ParentsApp.Services;
using ParentsApp.Services.Auth;
using ParentsApp.Services.FamilyKey;
using ParentsApp.Services.Calmerex;
using ParentsApp.Services.Member;
using ParentsApp.ViewModels.Base;
using System.Windows.Input;

namespace ParentsApp.ViewModels;

public class AccountInformationChangeViewModel : ViewModelBase
{
    private readonly IMemberService memberService;
    private readonly IAuthService authService;
    private readonly IFamilyKeyService familyKeyService;

    /// <summary>
    /// Shown in the phone number, email and password rows when AppCacheService.IsNoAuth is set.
    /// After a successful load it is also the fallback for an empty email.
    /// </summary>
    private const string NO_AUTH_DISPLAY_WORD = "未登録";
    /// <summary>
    /// How long each navigation method keeps IsPushingNavigation set after the push returns, so a
    /// second tap within one second of landing is ignored.
    /// </summary>
    private const int DOUBLE_TAP_PREVENTION_MILLI_SECOND = 1000;

    /// <summary>
    /// Guard shared by all four navigation methods. While it is true, each of them returns without
    /// navigating, so only one push runs at a time.
    /// </summary>
    private bool isPushingNavigation;

    private string currentPhoneNumber;
    private string currentEmail;
    private string currentPassword;
    private string currentProfileName;

    /// <summary>
    /// Opacity and IsEnabled are set as a pair: 0.5 and false without an authenticated session, 1.0
    /// and true otherwise. IsEnabled is part of the can-execute check of the email and password
    /// commands.
    /// </summary>
    private double opacity;
    private bool isEnabled;
    private double phoneNumberOpacity;
    private bool phoneNumberIsEnabled;

    /// <summary>
    /// Chooses the email destination: true sends the email command to EmailCreateViewModel, false
    /// to EmailUpdateViewModel. It is set to true only in the two places where the email row gets
    /// the placeholder text.
    /// </summary>
    private bool didRegisterEmail;
    private bool isProfileNameRegistered;
    private bool isLogin;
    private bool isTapped;

    /// <summary>
    /// Set in the catch block of InitializeAsync so that a failed load skips the placeholder-email
    /// fallback. It is cleared again at the end of the logged-in branch.
    /// </summary>
    private bool isNetworkConnect;

    /// <summary>
    /// Kept only when navigationData is an AccountSettingViewModel, so BackPageAsync can call its
    /// ShowTutorialAsync. It is cleared after that call, so the tutorial runs once per instance.
    /// </summary>
    private AccountSettingViewModel accountSettingViewModel;

    /// <summary>
    /// Screen id and name passed to both analytics calls at the end of a successful logged-in
    /// initialization.
    /// </summary>
    readonly string viewId = "16.1.11";
    readonly string viewName = "change_information_account";

    public AccountInformationChangeViewModel(
        IAuthService authService,
        IMemberService memberService,
        IFamilyKeyService familyKeyService
    )
    {
        this.memberService = memberService;
        this.authService = authService;
        this.familyKeyService = familyKeyService;
    }

    public bool IsTapped
    {
        get { return isTapped; }
        set
        {
            isTapped = value;
            RaisePropertyChanged(() => IsTapped);
        }
    }

    public double Opacity
    {
        get { return opacity; }
        set
        {
            opacity = value;
            RaisePropertyChanged(() => Opacity);
        }
    }

    public bool IsEnabled
    {
        get { return isEnabled; }
        set
        {
            isEnabled = value;
            RaisePropertyChanged(() => IsEnabled);
        }
    }

    public double PhoneNumberOpacity
    {
        get { return phoneNumberOpacity; }
        set
        {
            phoneNumberOpacity = value;
            RaisePropertyChanged(() => PhoneNumberOpacity);
        }
    }

    public bool PhoneNumberIsEnabled
    {
        get { return phoneNumberIsEnabled; }
        set
        {
            phoneNumberIsEnabled = value;
            RaisePropertyChanged(() => PhoneNumberIsEnabled);
        }
    }

    public bool DidRegisterEmail
    {
        get { return didRegisterEmail; }
        set
        {
            didRegisterEmail = value;
            RaisePropertyChanged(() => DidRegisterEmail);
        }
    }

    public bool IsProfileNameRegistered
    {
        get { return isProfileNameRegistered; }
        set
        {
            isProfileNameRegistered = value;
            RaisePropertyChanged(() => IsProfileNameRegistered);
        }
    }

    public string CurrentPhoneNumber
    {
        get { return currentPhoneNumber; }
        set
        {
            currentPhoneNumber = value;
            RaisePropertyChanged(() => CurrentPhoneNumber);
        }
    }

    public string CurrentEmail
    {
        get { return currentEmail; }
        set
        {
            currentEmail = value;
            RaisePropertyChanged(() => CurrentEmail);
        }
    }

    public string CurrentPassword
    {
        get { return currentPassword; }
        set
        {
            currentPassword = value;
            RaisePropertyChanged(() => CurrentPassword);
        }
    }

    public string CurrentProfileName
    {
        get { return currentProfileName; }
        set
        {
            currentProfileName = value;
            RaisePropertyChanged(() => CurrentProfileName);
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

    public bool IsLogin
    {
        get { return isLogin; }
        set
        {
            isLogin = value;
            RaisePropertyChanged(() => IsLogin);
        }
    }

    public bool IsNetworkConnect
    {
        get { return isNetworkConnect; }
        set
        {
            isNetworkConnect = value;
            RaisePropertyChanged(() => IsNetworkConnect);
        }
    }

    /// <summary>
    /// Callback the view can assign. It is awaited during initialization only when navigationData
    /// is the boolean true; if it is unset, the fallback to Task.CompletedTask makes the await a
    /// no-op.
    /// </summary>
    public Func<Task> OnRenderingAccountSettingView { get; set; }

    /// <summary>
    /// IsTapped is raised around the navigation so that the can-execute check, !IsTapped, refuses a
    /// second run. The navigation method's own IsPushingNavigation guard adds to this.
    /// </summary>
    public ICommand NavigateToProfileSettingViewCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await NavigateToProfileSettingViewAsync();
            IsTapped = false;

            ((Command)NavigateToProfileSettingViewCommand).ChangeCanExecute();
        },
        () => !IsTapped
    );

    /// <summary>
    /// Also requires PhoneNumberIsEnabled, which InitializeAsync sets to true on both the logged-in
    /// and the no-auth path.
    /// </summary>
    public ICommand NavigateToPhoneNumberUpdateViewCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await NavigateToPhoneNumberUpdateViewAsync();
            IsTapped = false;

            ((Command)NavigateToPhoneNumberUpdateViewCommand).ChangeCanExecute();
        },
        () => !IsTapped && PhoneNumberIsEnabled
    );

    /// <summary>
    /// Requires IsEnabled, so the command is unavailable while the email row is dimmed for a
    /// missing session.
    /// </summary>
    public ICommand NavigateToEmailUpdateViewCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await NavigateToEmailUpdateViewAsync();
            IsTapped = false;

            ((Command)NavigateToEmailUpdateViewCommand).ChangeCanExecute();
        },
        () => !IsTapped && IsEnabled
    );

    public ICommand NavigateToPasswordChangeUpdateViewCommand => new Command(
        async () =>
        {
            IsTapped = true;
            await NavigateToPasswordChangeViewAsync();
            IsTapped = false;

            ((Command)NavigateToPasswordChangeUpdateViewCommand).ChangeCanExecute();
        },
        () => !IsTapped && IsEnabled
    );

    public override async Task InitializeAsync(object navigationData)
    {
        // IsBusy is cleared on each exit path: at the end of either branch, and on the early
        // return in the catch block.
        IsBusy = true;
        
        await base.InitializeAsync(navigationData);

        // navigationData may be an AccountSettingViewModel (kept for the back navigation) or a
        // bool (the first-login flag checked below); other values are ignored.
        if (navigationData is AccountSettingViewModel)
        {
            accountSettingViewModel = (AccountSettingViewModel)navigationData;
        }

        IsLogin = !AppCacheService.IsNoAuth;

        // No-auth layout: the phone row stays enabled at full opacity, while the email and
        // password rows are dimmed to 0.5 and disabled.
        if (!IsLogin)
        {
            Opacity = 0.5;
            IsEnabled = false;
            PhoneNumberOpacity = 1.0;
            PhoneNumberIsEnabled = true;
            CurrentPhoneNumber = NO_AUTH_DISPLAY_WORD;
            CurrentEmail = NO_AUTH_DISPLAY_WORD;
            CurrentPassword = NO_AUTH_DISPLAY_WORD;
            DidRegisterEmail = true;
            IsBusy = false;
        }
        else
        {
            try
            {
                // Requests the member record with an empty customer number and the session id.
                // Only the first entry of Parent is used; a null result or an empty list leaves
                // the phone and email fields unchanged.
                var member = await memberService.GetMemberParentAsync(new MemberRequestModel { CustomerNumber = string.Empty }, Session.Id);
                if (member != null && member.Parent != null && member.Parent.Count > 0)
                {
                    var parent = member.Parent[0];
                    var phoneNumber = parent.PhoneNumber;
                    var email = parent.Email;
                    CurrentPhoneNumber = MaskUtil.MaskPhoneNumber(phoneNumber);
                    CurrentEmail = MaskUtil.MaskEmail(email);

                    // The cache receives the masked string, not the raw number.
                    AppCacheService.PhoneNumber = CurrentPhoneNumber;
                }

                // A null or empty ProfileName clears the displayed name and marks it as not
                // registered.
                var result = await familyKeyService.GetFamilyKeyInfoAsync(Session.Id);
                if (!string.IsNullOrEmpty(result.ProfileName))
                {
                    CurrentProfileName = result.ProfileName;
                    IsProfileNameRegistered = true;
                }
                else
                {
                    CurrentProfileName = string.Empty;
                    IsProfileNameRegistered = false;
                }

                // A boolean navigationData marks the first login; only true runs the
                // OnRenderingAccountSettingView callback.
                if (navigationData is bool)
                {
                    var isFirstLogin = (bool)navigationData;
                    if (isFirstLogin)
                    {
                        await (OnRenderingAccountSettingView?.Invoke() ?? Task.CompletedTask);
                    }
                } 

                TealiumSettings.TrackViewIdName(viewId, viewName);
                DependencyService.Get<ICalmerexService>().ViewIdName(viewId, viewName);

            }
            catch (Exception e)
            {
                IsNetworkConnect = true; //バックナビゲーションで呼ばれる場合にTrueにしたいが、where文で分けるのは不可能なのはフラグで判定。

                // While AppStatusService.Instance.IsShownErrorDialogAtInit is set, a failure
                // clears IsBusy and returns, skipping the row setup below. Otherwise the flag is
                // set first and the exception goes to HandleException.
                if (AppStatusService.Instance.IsShownErrorDialogAtInit)
                {
                    IsBusy = false;
                    return;
                }

                AppStatusService.Instance.IsShownErrorDialogAtInit = true;
                await HandleException(e, true);
            }

            // Reached after success, or after a failure that was passed to HandleException. The
            // rows are enabled in both cases.
            Opacity = 1.0;
            IsEnabled = true;
            PhoneNumberOpacity = 1.0;
            PhoneNumberIsEnabled = true;
            CurrentPassword = string.Empty;

            // Example: a loaded member with an empty email gets the placeholder and
            // DidRegisterEmail true. After a caught failure IsNetworkConnect is true, so an empty
            // email is left as it is.
            if (string.IsNullOrEmpty(CurrentEmail) && !IsNetworkConnect)
            {
                CurrentEmail = NO_AUTH_DISPLAY_WORD;
                DidRegisterEmail = true;
            }
            IsBusy = false;
            // Reset so the next InitializeAsync call starts with the flag false.
            IsNetworkConnect = false;
        }
    }

    public async Task BackPageAsync()
    {
        // When no AccountSettingViewModel was passed in, the null-conditional falls back to a
        // completed task and only the page pop happens.
        if (AppCacheService.IsFromDeferredDeepLink())
        {
            await (accountSettingViewModel?.ShowTutorialAsync() ?? Task.CompletedTask);
            accountSettingViewModel = null;
        }
        
        await NavigationService.NavigateToPreviousPage();
    }

    private async Task NavigateToProfileSettingViewAsync()
    {
        if (IsPushingNavigation)
        {
            return;
        }

        // The flag stays set across the push and the delay after it, so taps during the transition
        // and for one second afterwards are dropped.
        IsPushingNavigation = true;
        // Passes this view model as navigation data to the profile setting screen.
        await NavigationService.NavigateToAsync<ProfileSettingViewModel>(this);

        await Task.Delay(DOUBLE_TAP_PREVENTION_MILLI_SECOND);
        IsPushingNavigation = false;
    }

    private async Task NavigateToPhoneNumberUpdateViewAsync()
    {
        if (IsPushingNavigation)
        {
            return;
        }

        IsPushingNavigation = true;
        // With a session the phone row opens the update screen. Without one,
        // AppCacheService.TransitionDest is set to AccountInformationChange before navigating to
        // FirstVerificationViewModel.
        if (IsLogin)
        {
            await NavigationService.NavigateToAsync<PhoneNumberUpdateViewModel>();
        }
        else
        {
            AppCacheService.TransitionDest = RegisterTransitionPage.AccountInformationChange;
            await NavigationService.NavigateToAsync<FirstVerificationViewModel>();
        }

        await Task.Delay(DOUBLE_TAP_PREVENTION_MILLI_SECOND);
        IsPushingNavigation = false;
    }

    private async Task NavigateToEmailUpdateViewAsync()
    {
        // Returns before touching IsPushingNavigation when there is no authenticated session.
        if (AppCacheService.IsNoAuth)
        {
            return;
        }

        if (IsPushingNavigation)
        {
            return;
        }

        IsPushingNavigation = true;
        if (DidRegisterEmail)
        {
            await NavigationService.NavigateToAsync<EmailCreateViewModel>();
        }
        else
        {
            await NavigationService.NavigateToAsync<EmailUpdateViewModel>();
        }

        await Task.Delay(DOUBLE_TAP_PREVENTION_MILLI_SECOND);
        IsPushingNavigation = false;
    }

    private async Task NavigateToPasswordChangeViewAsync()
    {
        // Same session check as the email path; nothing is navigated without an authenticated
        // session.
        if (AppCacheService.IsNoAuth)
        {
            return;
        }

        if (IsPushingNavigation)
        {
            return;
        }

        IsPushingNavigation = true;
        await NavigationService.NavigateToAsync<PasswordChangeViewModel>();
        await Task.Delay(DOUBLE_TAP_PREVENTION_MILLI_SECOND);
        IsPushingNavigation = false;
    }
}
