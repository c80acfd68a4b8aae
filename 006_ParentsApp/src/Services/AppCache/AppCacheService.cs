using static ParentsApp.Common.TypeEnum;
using ParentsApp.Helpers;
using ParentsApp.Models;
using ParentsApp.Services.Auth;
using ParentsApp.Services.RequestProvider;
using ParentsApp.ViewModels;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Services.AppCache;

/// <summary>
/// Service to handle variables we use across the app, it globalizes the user values
/// </summary>
public class AppCacheService : IAppCacheService
{
    private readonly IRequestProvider requestProvider;
    #region Private properties
    private string deferredDeepLinkUriQuery;
    private string email;
    private string newEmail;
    private string phoneNumber;
    private string newPhoneNumber;
    private string smsCode;
    private string printInfo;
    private string childEnquete;
    private string commentSearchConditions;
    private string selectedPrintSearchTab;
    private bool isCheckPrintDir;
    private bool isCheckTagDir;
    private bool isPasswordRequired;
    private bool triggerFromJs;
    private JSHandlerModel jSHandlerModel;
    private bool isfromPasswordChange;
    private bool isDisplayedPushPermissionAfterStartUp;
    private bool isCalledFromDeeplinkOrPush;
    private bool isNavigateFromPasswordRemind;
    private string tempCommentIdForOpenAfterRegistedProfile;
    private string appStartDateTime;
    private RegisterTransitionPage transitionDest;
    private bool isSkipDisplayingMailPopup;
    private bool isRegisteredAccount;
    private bool isCalledChangeAccountState;
    private string familyKeyInfo;
    private DateTime? familyKeyInfoExpirationDate = null;

    public AppCacheService(IRequestProvider requestProvider)
    {
        this.requestProvider = requestProvider;
        // Taken once per instance, so it marks when this service was first built, with millisecond
        // precision in a sortable text form.
        appStartDateTime = DateTime.Now.ToString("yyyy/MM/dd_HH:mm:ss.fff");
    }
    #endregion

    /// <summary>
    /// Used to store deferred deep linking uri
    /// </summary>
    public string DeferredDeepLinkUriQuery
    {
        get => deferredDeepLinkUriQuery;
        set => deferredDeepLinkUriQuery = value;
    }

    /// <summary>
    /// Used to store inputted Email addres
    /// </summary>
    public string Email
    {
        get => email;
        set => email = value;
    }

    /// <summary>
    /// Used to store inputted New Email addres
    /// </summary>
    public string NewEmail
    {
        get => newEmail;
        set => newEmail = value;
    }

    /// <summary>
    /// Used to store inputted phone number
    /// </summary>
    public string PhoneNumber
    {
        get => phoneNumber;
        set => phoneNumber = value;
    }

    /// <summary>
    /// Used to store inputted New Phone number
    /// </summary>
    public string NewPhoneNumber
    {
        get => newPhoneNumber;
        set => newPhoneNumber = value;
    }

    /// <summary>
    /// Used to store inputted sms code
    /// </summary>
    public string SmsCode
    {
        get => smsCode;
        set => smsCode = value;
    }

    /// <summary>
    /// Used to store if coming from change password
    /// </summary>
    public bool IsfromPasswordChange
    {
        get => isfromPasswordChange;
        set => isfromPasswordChange = value;
    }
    /// <summary>
    /// Used to store if a password is required
    /// </summary>
    public bool IsPasswordRequired
    {
        get => isPasswordRequired;
        set => isPasswordRequired = value;
    }
    /// <summary>
    /// Flag to indicate if "js call back" is trigger by "this app"
    /// </summary>
    public bool TriggerFromJs
    {
        get => triggerFromJs;
        // Clearing the flag also drops the handler model, so a false flag never leaves a stale
        // model behind.
        set
        {
            triggerFromJs = value;
            if (!value)
            {
                jSHandlerModel = null;
            }
        }
    }

    public JSHandlerModel JSHandlerModel
    {
        get => jSHandlerModel;
        // Setting a model turns the flag on, and setting null turns it off; the two fields always
        // change together.
        set
        {
            jSHandlerModel = value;
            triggerFromJs = value != null;
        }
    }
    public bool IsSkipDisplayingMailPopup
    {
        get => isSkipDisplayingMailPopup;
        set => isSkipDisplayingMailPopup = value;
    }
    /// <summary>
    /// Is push permission displayed after start up flag
    /// </summary>
    public bool IsDisplayedPushPermissionAfterStartUp
    {
        get => isDisplayedPushPermissionAfterStartUp;
        set => isDisplayedPushPermissionAfterStartUp = value;
    }

    /// <summary>
    /// Is Deeplink or Push flag
    /// </summary>
    public bool IsCalledFromDeeplinkOrPush
    {
        get => isCalledFromDeeplinkOrPush;
        set => isCalledFromDeeplinkOrPush = value;
    }

    /// <summary>
    /// Is Navigate Page From Password Remind Page
    /// </summary>
    public bool IsNavigateFromPasswordRemind
    {
        get => isNavigateFromPasswordRemind;
        set => isNavigateFromPasswordRemind = value;
    }

    public string FamilyKeyInfo
    {
        // Once the entry has expired this returns null even though the field still holds the old
        // value.
        get
        {
            // Caching switch
            if (!IsFamilyKeyInfoCacheEnabled)
            {
                return null;
            }
            return familyKeyInfo;
        }
        set
        {
            familyKeyInfo = value;
            // Each write starts a fresh 1440-minute (24-hour) lifetime, even when the value
            // written is null.
            familyKeyInfoExpirationDate = DateTime.Now.AddMinutes(1440);
        }
    }

    public string TempCommentIdForOpenAfterRegistedProfile
    {
        get => tempCommentIdForOpenAfterRegistedProfile;
        set => tempCommentIdForOpenAfterRegistedProfile = value;
    }

    public string AppStartDateTime => appStartDateTime;

    private string homeData;
    private string homeDataRequest;
    private DateTime? homeDataExpirationDate = null;
    /// <summary>
    /// Holds one entry only. A hit needs both an unexpired entry and the same key as the last
    /// write; any other key returns null.
    /// </summary>
    public string GetHomeData(string key)
    {
        // Caching switch
        if (!IsHomeDataCacheEnabled)
        {
            return null;
        }
        if (key != homeDataRequest)
        {
            return null;
        }
        return homeData;
    }
    public void SetHomeData(string key, string value)
    {
        homeDataRequest = key;
        homeData = value;
        // A one-minute lifetime: a value set at 10:00:00 is served until just before 10:01:00.
        homeDataExpirationDate = DateTime.Now.AddMinutes(1);
    }

    private string homeDataNoAuth;
    private string homeDataNoAuthRequest;
    private DateTime? homeDataNoAuthExpirationDate = null;
    /// <summary>
    /// Same single-entry, one-minute rule as the home data cache, but kept separately so the two
    /// never overwrite each other.
    /// </summary>
    public string GetHomeDataNoAuth(string key)
    {
        // Caching switch
        if (!IsHomeDataNoAuthCacheEnabled)
        {
            return null;
        }
        if (key != homeDataNoAuthRequest)
        {
            return null;
        }
        return homeDataNoAuth;
    }
    public void SetHomeDataNoAuth(string key, string value)
    {
        homeDataNoAuthRequest = key;
        homeDataNoAuth = value;
        homeDataNoAuthExpirationDate = DateTime.Now.AddMinutes(1);
    }

    /// <summary>
    /// Used to store user's child information to print
    /// </summary>
    public string PrintInfo
    {
        get => printInfo;
        set => printInfo = value;
    }
    /// <summary>
    /// Used to store Check Print Page
    /// </summary>
    public bool IsCheckPrintDir
    {
        get => isCheckPrintDir;
        set => isCheckPrintDir = value;
    }
    /// <summary>
    /// Used to store Check Tag screen
    /// </summary>
    public bool IsCheckTagDir
    {
        get => isCheckTagDir;
        set => isCheckTagDir = value;
    }

    /// <summary>
    /// True if the Family Key Information is not expired
    /// </summary>
    public bool IsFamilyKeyInfoCacheEnabled => familyKeyInfoExpirationDate != null && DateTime.Now < familyKeyInfoExpirationDate;

    /// <summary>
    /// True if the Home Data Information is not expired
    /// </summary>    
    public bool IsHomeDataCacheEnabled => homeDataExpirationDate != null && DateTime.Now < homeDataExpirationDate;

    /// <summary>
    /// True if the Home Data Information is not expired
    /// </summary>
    public bool IsHomeDataNoAuthCacheEnabled => homeDataNoAuthExpirationDate != null && DateTime.Now < homeDataNoAuthExpirationDate;
    /// <summary>
    /// Used to store child to send enquete
    /// </summary>
    public string ChildEnquete
    {
        get => childEnquete;
        set => childEnquete = value;
    }

    /// <summary>
    /// Used to store conditions when search comment is called from Browser Page
    /// </summary>
    public string CommentSearchConditions
    {
        get => commentSearchConditions;
        set => commentSearchConditions = value;
    }

    /// <summary>
    /// Used to store tab of Print and TagSearch
    /// </summary>
    public PrintSearchTab SelectedPrintSearchTab
    {
        // An unset or empty value falls back to TagSearch, so a fresh or cleared cache always
        // reports that tab.
        get => string.IsNullOrEmpty(selectedPrintSearchTab) ? PrintSearchTab.TagSearch : selectedPrintSearchTab.DeserializeFromJson<PrintSearchTab>();
        set => selectedPrintSearchTab = value.SerializeToJson();
    }

    /// <summary>
    /// Check no auth account or not account
    /// false: registered account
    /// true: NoAuth account or not account
    /// </summary>
    public bool IsNoAuth
    {
        // The account state is worked out lazily on first read and then reused until
        // ChangeAccountState runs again or ClearCaches resets it.
        get
        {
            if (!isCalledChangeAccountState)
            {
                ChangeAccountState();
            }
            return !isRegisteredAccount;
        }
    }

    public RegisterTransitionPage TransitionDest
    {
        get => transitionDest;
        set => transitionDest = value;
    }

    private bool isIOSDeviceTokenOnly;
    public bool IsIOSDeviceTokenOnly
    {
        get => isIOSDeviceTokenOnly;
        set => isIOSDeviceTokenOnly = value;
    }

    private bool isFinishedMemberLogin;
    public bool IsFinishedMemberLogin
    {
        get => isFinishedMemberLogin;
        set => isFinishedMemberLogin = value;
    }

    private bool isDisplayMemberChildLoginFromDeeplink;
    public bool IsDisplayMemberChildLoginFromDeeplink
    {
        get => isDisplayMemberChildLoginFromDeeplink;
        set => isDisplayMemberChildLoginFromDeeplink = value;
    }


    #region Public methods

    /// <summary>
    /// Change account state 
    /// </summary>
    public void ChangeAccountState()
    {
        // The lookup happens outside the try, so a failure to resolve the service reaches the
        // caller instead of being read as "not registered".
        var authService = ViewModelLocator.Resolve<AuthService>();
        try
        {
            isCalledChangeAccountState = true;
            // Only a non-empty session id counts as registered; a null result, an empty id or any
            // exception means no-auth.
            var sessionResult = authService.PopSessionKey();
            if (!string.IsNullOrEmpty(sessionResult?.Id))
            {
                isRegisteredAccount = true;
            }
            else
            {
                isRegisteredAccount = false;
            }
        }
        catch
        {
            isRegisteredAccount = false;
        }
    }

    /// <summary>
    /// Used to check if it's a deferred deep link
    /// </summary>
    public bool IsFromDeferredDeepLink() => !string.IsNullOrEmpty(DeferredDeepLinkUriQuery);

    /// <summary>
    /// Used to clear the appcache values
    /// </summary>
    public void ClearCaches()
    {
        deferredDeepLinkUriQuery = null;
        email = null;
        newEmail = null;
        phoneNumber = null;
        newPhoneNumber = null;
        smsCode = null;
        childEnquete = null;
        // This goes through the property, which is a plain setter, so it behaves like the field
        // writes around it.
        CommentSearchConditions = null;
        familyKeyInfo = null;
        familyKeyInfoExpirationDate = null;
        printInfo = null;
        isCheckPrintDir = false;
        isCheckTagDir = false;
        isfromPasswordChange = false;
        transitionDest = RegisterTransitionPage.Unknown;
        isRegisteredAccount = false;
        isCalledChangeAccountState = false;
        homeData = null;
        homeDataNoAuth = null;
        homeDataExpirationDate = null;
        homeDataNoAuthExpirationDate = null;
        isIOSDeviceTokenOnly = false;
    }
    public void ClearFamilyKeyInfo()
    {
        familyKeyInfo = null;
        familyKeyInfoExpirationDate = null;
    }
    #endregion
}
