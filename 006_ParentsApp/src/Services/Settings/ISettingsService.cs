/*
 * Contract for persisted app settings exposed as typed properties: tokens, session strings,
 * first-run and consent flags, per-service notification switches, badge flags, data for users
 * without authentication, and search histories. List-like values such as read notices, histories
 * and favorites are held as single strings, so their encoding is handled outside this contract.
 * Generic key access is offered through typed GetValueOrDefault reads with a caller-supplied
 * default and asynchronous AddOrUpdateValue writes; InitializeSettings and Clear are asynchronous
 * too.
 */
using System.Threading.Tasks;

namespace ParentsApp.Services.Settings;

public interface ISettingsService
{
    string AuthAccessToken { get; set; }

    string AuthDeviceToken { get; set; }

    string DeliveryInfoData { get; set; }

    bool IsAutoLogin { get; set; }

    bool IsFirstStarted { get; set; }

    bool IsPrintMgmtFirstStarted { get; set; }

    string ReviewInfo { get; set; }

    /// <summary>
    /// General notification switch; the per-service switches below are separate properties.
    /// </summary>
    bool IsNotificationEnabled { get; set; }

    /// <summary>
    /// コミュニティの通知が有効かどうか.
    /// </summary>
    bool IsCommunityNotificationEnabled { get; set; }

    /// <summary>
    /// Sラーニングの通知が有効かどうか
    /// </summary>
    bool IsSLearningNotificationEnabled { get; set; }

    /// <summary>
    /// Cラーニングの通知が有効かどうか
    /// </summary>
    bool IsCLearningNotificationEnabled { get; set; }

    /// <summary>
    /// コネクションサービスの通知が有効かどうか
    /// </summary>
    bool IsConnectionTalkNotificationEnabled { get; set; }

    string MaxNewsByChildSerial { get; set; }

    string ReadNewsSerialList { get; set; }

    // コミュニティトップの読んだ通知
    string MaxCommunityNoticeSerial { get; set; }

    string Session { get; set; }

    string ChildMemberSession { get; set; }

    int DisplayChildren { get; set; }

    int AppChildSerial { get; set; }

    string AdviceLikeDictionary { get; set; }

    bool IsSkipLearningStateModal { get; set; }

    bool IsFirstReadPrintTagMaster { get; set; }

    bool IsEnablePrintSaveCameraRoll { get; set; }

    bool IsSkipServiceModal { get; set; }

    bool IsDisplayedPushFacilitationPopUp { get; set; }

    bool IsTermAgreed { get; set; }

    bool IsAppFirstStarted { get; set; }

    string NoAuthParentSerial { get; set; }

    string NoAuthChildren { get; set; }

    string EducationListSearchHistories { get; set; }

    bool IsTutorialDisplayed { get; set; }

    /// <summary>
    /// Typed as int despite the Is prefix, so it holds a number, not a true/false flag.
    /// </summary>
    int IsBeforeTappingMyPageIcon { get; set; }

    string NoAuthAddressCode { get; set; }

    string NoAuthInterestCodeList { get; set; }

    // 読んだお知らせリスト
    string NoAuthReadedNoticeList { get; set; }

    string NoAuthAuthenticationToken { get; set; }

    string NoAuthPrefCode { get; set; }

    string NoAuthZipCode { get; set; }

    bool IsShownBadgeChildEditButton { get; set; }

    bool IsShownBadgeAccountDeliveryInfoButton { get; set; }

    bool IsShownBadgeAccountInfoButton { get; set; }

    /// <summary>
    /// 保護者情報取得、家族情報取得でチャレンジタッチ会員のみだが非会員のハズの情報が取れた際使用
    /// 取得できた場合アカウントタブのチャレンジタッチIDタップ時に表示する文言を固定とする為、IsBrarerenLoginのTrue/False状態を保持する
    /// 非認証での区別は「NoAuthAuthenticationToken」がempty or nullではないかどうか
    /// </summary>
    public bool IsBrarerenLoginAndNotAgreed { get; set; }

    /// <summary>
    /// 遅延Deeplinkで起動されたかどうか
    /// </summary>
    public bool IsLaunchedByDeferredDeeplinkAfterInstalled { get; set; }

    string NoAuthFavoriteArticleList { get; set; }

    /// <summary>
    /// 印刷物検索履歴保存キー
    /// </summary>
    public string PrintInfoSearchHistories { get; set; }

    /// <summary>
    /// コミュニティ質問の検索履歴
    /// </summary>
    public string CommunityQuestionSearchHistories { get; set; }

    /// <summary>
    /// コミュニティの「質問追加画面」で追加された質問
    /// </summary>
    public string CommunityFavoriteQuestions { get; set; }

    /// <summary>
    /// IosのApi関数のその後を再実行で利用する
    /// </summary>
    public bool IsIOSPushPermissionRequired { get; set; }

    Task InitializeSettings();

    /// <summary>
    /// Three overloads, chosen by the default value's type: bool, string or int.
    /// </summary>
    bool GetValueOrDefault(string key, bool defaultValue);

    string GetValueOrDefault(string key, string defaultValue);

    int GetValueOrDefault(string key, int defaultValue);

    /// <summary>
    /// Writes mirror the reads by value type and return a Task, unlike the synchronous reads.
    /// </summary>
    Task AddOrUpdateValue(string key, bool value);

    Task AddOrUpdateValue(string key, string value);

    Task AddOrUpdateValue(string key, int value);

    Task Clear();

    /// <summary>
    /// Maui移行処理に失敗したかどうか
    /// </summary>
    bool IsMauiMigrateFailed { get; }
}
