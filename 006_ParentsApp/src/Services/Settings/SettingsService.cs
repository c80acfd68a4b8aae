namespace ParentsApp.Services.Settings;

/// <summary>
/// 設定を端末の Preferences に保存する。キーはプロパティ名。
/// </summary>
public class SettingsService : ISettingsService
{
    private readonly IPreferences preferences = Preferences.Default;

    public string AuthAccessToken
    {
        get => preferences.Get(nameof(AuthAccessToken), (string)null);
        set => preferences.Set(nameof(AuthAccessToken), value);
    }

    public string AuthDeviceToken
    {
        get => preferences.Get(nameof(AuthDeviceToken), (string)null);
        set => preferences.Set(nameof(AuthDeviceToken), value);
    }

    public string DeliveryInfoData
    {
        get => preferences.Get(nameof(DeliveryInfoData), (string)null);
        set => preferences.Set(nameof(DeliveryInfoData), value);
    }

    public bool IsAutoLogin
    {
        get => preferences.Get(nameof(IsAutoLogin), false);
        set => preferences.Set(nameof(IsAutoLogin), value);
    }

    public bool IsFirstStarted
    {
        get => preferences.Get(nameof(IsFirstStarted), false);
        set => preferences.Set(nameof(IsFirstStarted), value);
    }

    public bool IsPrintMgmtFirstStarted
    {
        get => preferences.Get(nameof(IsPrintMgmtFirstStarted), false);
        set => preferences.Set(nameof(IsPrintMgmtFirstStarted), value);
    }

    public string ReviewInfo
    {
        get => preferences.Get(nameof(ReviewInfo), (string)null);
        set => preferences.Set(nameof(ReviewInfo), value);
    }

    public bool IsNotificationEnabled
    {
        get => preferences.Get(nameof(IsNotificationEnabled), true);
        set => preferences.Set(nameof(IsNotificationEnabled), value);
    }

    public bool IsCommunityNotificationEnabled
    {
        get => preferences.Get(nameof(IsCommunityNotificationEnabled), true);
        set => preferences.Set(nameof(IsCommunityNotificationEnabled), value);
    }

    public bool IsSLearningNotificationEnabled
    {
        get => preferences.Get(nameof(IsSLearningNotificationEnabled), true);
        set => preferences.Set(nameof(IsSLearningNotificationEnabled), value);
    }

    public bool IsCLearningNotificationEnabled
    {
        get => preferences.Get(nameof(IsCLearningNotificationEnabled), true);
        set => preferences.Set(nameof(IsCLearningNotificationEnabled), value);
    }

    public bool IsConnectionTalkNotificationEnabled
    {
        get => preferences.Get(nameof(IsConnectionTalkNotificationEnabled), true);
        set => preferences.Set(nameof(IsConnectionTalkNotificationEnabled), value);
    }

    public string MaxNewsByChildSerial
    {
        get => preferences.Get(nameof(MaxNewsByChildSerial), (string)null);
        set => preferences.Set(nameof(MaxNewsByChildSerial), value);
    }

    public string ReadNewsSerialList
    {
        get => preferences.Get(nameof(ReadNewsSerialList), (string)null);
        set => preferences.Set(nameof(ReadNewsSerialList), value);
    }

    public string MaxCommunityNoticeSerial
    {
        get => preferences.Get(nameof(MaxCommunityNoticeSerial), (string)null);
        set => preferences.Set(nameof(MaxCommunityNoticeSerial), value);
    }

    public string Session
    {
        get => preferences.Get(nameof(Session), (string)null);
        set => preferences.Set(nameof(Session), value);
    }

    public string ChildMemberSession
    {
        get => preferences.Get(nameof(ChildMemberSession), (string)null);
        set => preferences.Set(nameof(ChildMemberSession), value);
    }

    public int DisplayChildren
    {
        get => preferences.Get(nameof(DisplayChildren), 0);
        set => preferences.Set(nameof(DisplayChildren), value);
    }

    public int AppChildSerial
    {
        get => preferences.Get(nameof(AppChildSerial), 0);
        set => preferences.Set(nameof(AppChildSerial), value);
    }

    public string AdviceLikeDictionary
    {
        get => preferences.Get(nameof(AdviceLikeDictionary), string.Empty);
        set => preferences.Set(nameof(AdviceLikeDictionary), value);
    }

    public bool IsSkipLearningStateModal
    {
        get => preferences.Get(nameof(IsSkipLearningStateModal), false);
        set => preferences.Set(nameof(IsSkipLearningStateModal), value);
    }

    public bool IsFirstReadPrintTagMaster
    {
        get => preferences.Get(nameof(IsFirstReadPrintTagMaster), true);
        set => preferences.Set(nameof(IsFirstReadPrintTagMaster), value);
    }

    public bool IsEnablePrintSaveCameraRoll
    {
        get => preferences.Get(nameof(IsEnablePrintSaveCameraRoll), false);
        set => preferences.Set(nameof(IsEnablePrintSaveCameraRoll), value);
    }

    public bool IsSkipServiceModal
    {
        get => preferences.Get(nameof(IsSkipServiceModal), false);
        set => preferences.Set(nameof(IsSkipServiceModal), value);
    }

    public bool IsDisplayedPushFacilitationPopUp
    {
        get => preferences.Get(nameof(IsDisplayedPushFacilitationPopUp), false);
        set => preferences.Set(nameof(IsDisplayedPushFacilitationPopUp), value);
    }

    public bool IsTermAgreed
    {
        get => preferences.Get(nameof(IsTermAgreed), false);
        set => preferences.Set(nameof(IsTermAgreed), value);
    }

    public bool IsAppFirstStarted
    {
        get => preferences.Get(nameof(IsAppFirstStarted), false);
        set => preferences.Set(nameof(IsAppFirstStarted), value);
    }

    public string NoAuthParentSerial
    {
        get => preferences.Get(nameof(NoAuthParentSerial), (string)null);
        set => preferences.Set(nameof(NoAuthParentSerial), value);
    }

    public string NoAuthChildren
    {
        get => preferences.Get(nameof(NoAuthChildren), (string)null);
        set => preferences.Set(nameof(NoAuthChildren), value);
    }

    public string EducationListSearchHistories
    {
        get => preferences.Get(nameof(EducationListSearchHistories), (string)null);
        set => preferences.Set(nameof(EducationListSearchHistories), value);
    }

    public bool IsTutorialDisplayed
    {
        get => preferences.Get(nameof(IsTutorialDisplayed), false);
        set => preferences.Set(nameof(IsTutorialDisplayed), value);
    }

    public int IsBeforeTappingMyPageIcon
    {
        get => preferences.Get(nameof(IsBeforeTappingMyPageIcon), 1);
        set => preferences.Set(nameof(IsBeforeTappingMyPageIcon), value);
    }

    public string NoAuthAddressCode
    {
        get => preferences.Get(nameof(NoAuthAddressCode), (string)null);
        set => preferences.Set(nameof(NoAuthAddressCode), value);
    }

    public string NoAuthInterestCodeList
    {
        get => preferences.Get(nameof(NoAuthInterestCodeList), (string)null);
        set => preferences.Set(nameof(NoAuthInterestCodeList), value);
    }

    public string NoAuthReadedNoticeList
    {
        get => preferences.Get(nameof(NoAuthReadedNoticeList), (string)null);
        set => preferences.Set(nameof(NoAuthReadedNoticeList), value);
    }

    public string NoAuthAuthenticationToken
    {
        get => preferences.Get(nameof(NoAuthAuthenticationToken), (string)null);
        set => preferences.Set(nameof(NoAuthAuthenticationToken), value);
    }

    public string NoAuthPrefCode
    {
        get => preferences.Get(nameof(NoAuthPrefCode), (string)null);
        set => preferences.Set(nameof(NoAuthPrefCode), value);
    }

    public string NoAuthZipCode
    {
        get => preferences.Get(nameof(NoAuthZipCode), (string)null);
        set => preferences.Set(nameof(NoAuthZipCode), value);
    }

    public bool IsShownBadgeChildEditButton
    {
        get => preferences.Get(nameof(IsShownBadgeChildEditButton), true);
        set => preferences.Set(nameof(IsShownBadgeChildEditButton), value);
    }

    public bool IsShownBadgeAccountDeliveryInfoButton
    {
        get => preferences.Get(nameof(IsShownBadgeAccountDeliveryInfoButton), true);
        set => preferences.Set(nameof(IsShownBadgeAccountDeliveryInfoButton), value);
    }

    public bool IsShownBadgeAccountInfoButton
    {
        get => preferences.Get(nameof(IsShownBadgeAccountInfoButton), true);
        set => preferences.Set(nameof(IsShownBadgeAccountInfoButton), value);
    }

    public bool IsBrarerenLoginAndNotAgreed
    {
        get => preferences.Get(nameof(IsBrarerenLoginAndNotAgreed), false);
        set => preferences.Set(nameof(IsBrarerenLoginAndNotAgreed), value);
    }

    public bool IsLaunchedByDeferredDeeplinkAfterInstalled
    {
        get => preferences.Get(nameof(IsLaunchedByDeferredDeeplinkAfterInstalled), false);
        set => preferences.Set(nameof(IsLaunchedByDeferredDeeplinkAfterInstalled), value);
    }

    public string NoAuthFavoriteArticleList
    {
        get => preferences.Get(nameof(NoAuthFavoriteArticleList), (string)null);
        set => preferences.Set(nameof(NoAuthFavoriteArticleList), value);
    }

    public string PrintInfoSearchHistories
    {
        get => preferences.Get(nameof(PrintInfoSearchHistories), (string)null);
        set => preferences.Set(nameof(PrintInfoSearchHistories), value);
    }

    public string CommunityQuestionSearchHistories
    {
        get => preferences.Get(nameof(CommunityQuestionSearchHistories), (string)null);
        set => preferences.Set(nameof(CommunityQuestionSearchHistories), value);
    }

    public string CommunityFavoriteQuestions
    {
        get => preferences.Get(nameof(CommunityFavoriteQuestions), (string)null);
        set => preferences.Set(nameof(CommunityFavoriteQuestions), value);
    }

    public bool IsIOSPushPermissionRequired
    {
        get => preferences.Get(nameof(IsIOSPushPermissionRequired), false);
        set => preferences.Set(nameof(IsIOSPushPermissionRequired), value);
    }

    /// <summary>
    /// 旧アプリ(Xamarin)の設定は Preferences に引き継がれるため、移行する処理はない。
    /// </summary>
    public bool IsMauiMigrateFailed => false;

    public Task InitializeSettings()
    {
        return Task.CompletedTask;
    }

    public bool GetValueOrDefault(string key, bool defaultValue) => preferences.Get(key, defaultValue);

    public string GetValueOrDefault(string key, string defaultValue) => preferences.Get(key, defaultValue);

    public int GetValueOrDefault(string key, int defaultValue) => preferences.Get(key, defaultValue);

    public Task AddOrUpdateValue(string key, bool value)
    {
        preferences.Set(key, value);
        return Task.CompletedTask;
    }

    public Task AddOrUpdateValue(string key, string value)
    {
        preferences.Set(key, value);
        return Task.CompletedTask;
    }

    public Task AddOrUpdateValue(string key, int value)
    {
        preferences.Set(key, value);
        return Task.CompletedTask;
    }

    public Task Clear()
    {
        preferences.Clear();
        return Task.CompletedTask;
    }
}
