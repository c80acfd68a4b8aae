using ParentsApp.Common;
using ParentsApp.Models;
using ParentsApp.ViewModels;

namespace ParentsApp.Services.AppCache;

/// <summary>
/// Shared state read and written by many screens. FamilyKeyInfo holds a JSON string. Home data has
/// separate authenticated and NoAuth stores, so a Get must use the same key and the same store as
/// the matching Set. TransitionDest reads as Unknown until it is assigned.
/// IsSkipDisplayingMailPopup is set when a deep-linked article opens, to suppress the mail validity
/// alert after the mail-change page. IsCalledFromDeeplinkOrPush decides whether FromAppLaunchPage
/// resets IsFinishedMemberLogin. AppStartDateTime changes once per launch sequence. The
/// Is…CacheEnabled flags are read-only here and decided by the implementation.
/// </summary>
public interface IAppCacheService
{
    #region ディープリンク関連
    /// <summary>
    /// つながるトークの遅延ディープリンク先情報
    /// </summary>
    public string DeferredDeepLinkUriQuery { get; set; }
    #endregion

    #region アカウント
    /// <summary>
    /// メールアドレス
    /// </summary>
    public string Email { get; set; }

    /// <summary>
    /// 新しいメールアドレス
    /// </summary>
    public string NewEmail { get; set; }

    /// <summary>
    /// 電話番号
    /// </summary>
    public string PhoneNumber { get; set; }

    /// <summary>
    /// 新しい電話番号
    /// </summary>
    public string NewPhoneNumber { get; set; }

    /// <summary>
    /// SMS認証コード
    /// </summary>
    public string SmsCode { get; set; }
    #endregion

    #region 家族キー情報
    /// <summary>
    /// 家族キー情報のJSON文字列
    /// </summary>
    public string FamilyKeyInfo { get; set; }
    #endregion

    #region ホーム
    /// <summary>
    /// ホーム画面キャッシュを使用するかどうか
    /// </summary>
    public bool IsFamilyKeyInfoCacheEnabled { get; }

    /// <summary>
    /// ホームデータのキャッシュを使用するかどうか
    /// </summary>
    public bool IsHomeDataCacheEnabled { get; }

    /// <summary>
    /// ホームデータ(非認証)のキャッシュを使用するかどうか
    /// </summary>
    public bool IsHomeDataNoAuthCacheEnabled { get; }
    #endregion

    #region 印刷
    /// <summary>
    /// 人影印刷情報
    /// </summary>
    public string PrintInfo { get; set; }

    /// <summary>
    /// PrintDataディレクトリ存在チェック済みかどうか
    /// </summary>
    public bool IsCheckPrintDir { get; set; }

    /// <summary>
    /// PrintDataディレクトリ NoBackUpタグ付与情報チェック済みか
    /// </summary>
    public bool IsCheckTagDir { get; set; }
    #endregion

    /// <summary>
    /// パスワード変更時にパスワード入力画面が開いたか
    /// </summary>
    public bool IsfromPasswordChange { get; set; }

    #region アンケート
    /// <summary>
    /// 子ども向けアンケート
    /// </summary>
    public string ChildEnquete { get; set; }
    #endregion

    /// <summary>
    /// こっそりコメント検索情報
    /// </summary>
    public string CommentSearchConditions { get; set; }

    /// <summary>
    /// 登録画面の遷移元情報
    /// </summary>
    public TypeEnum.RegisterTransitionPage TransitionDest { get; set; }

    #region DeepLink
    /// <summary>
    /// メールアドレス変更ページに遷移後、DeepLink記事を開くとメール有効性アラートが表示されるため、DeepLink記事を開いた場合はアラートの表示を行わない必要がある。
    /// </summary>
    public bool IsSkipDisplayingMailPopup { get; set; }
    #endregion

    /// <summary>
    /// 非認証画面判定
    /// </summary>
    public bool IsNoAuth { get; }

    /// <summary>
    /// パスワード入力が必要かどうか
    /// </summary>
    public bool IsPasswordRequired { get; set; }

    /// <summary>
    /// JSからの起動かどうか
    /// </summary>
    public bool TriggerFromJs { get; set; }

    public JSHandlerModel JSHandlerModel { get; set; }

    /// <summary>
    /// 印刷検索画面で選択されたタブ区分
    /// </summary>
    public PrintSearchTab SelectedPrintSearchTab { get; set; }

    #region DeepLink
    /// <summary>
    /// iOSの場合のみ、DeviceTokenのみの粒度で通知登録が行われているかどうか
    /// </summary>
    public bool IsIOSDeviceTokenOnly { get; set; }
    #endregion

    /// <summary>
    /// 会員ログインが完了しているかどうか
    /// </summary>
    public bool IsFinishedMemberLogin { get; set; }

    /// <summary>
    /// DeepLinkの会員こどもログインからページ表示すべきか
    /// </summary>
    public bool IsDisplayMemberChildLoginFromDeeplink { get; set; }

    /// <summary>
    /// プッシュ通知通知許可ポップアップが表示されたか
    /// </summary>
    /// <remarks>プッシュ通知登録処理はアプリ起動時に行われ、登録のタイミングでiOSのプッシュ通知通知許可ポップアップが表示される
    /// 各種メールポップアップが表示されている場合は、ポップアップがぶつかるため起動が複数回ならないとプッシュ通知通知許可ポップアップを表示しない
    /// このプロパティはプッシュ通知登録の初回に子どもログインが行われているかどうかを判定する</remarks>
    public bool IsDisplayedPushPermissionAfterStartUp { get; set; }

    /// <summary>
    /// Deeplink経由にて各ページへの遷移を行う処理が走ったかどうか
    /// </summary>
    /// <remarks>DeepLink遷移やプッシュ通知による遷移時、ページ遷移前に印刷ローカルファイルチェック処理をしていた。そのため、IsFinishedMemberLoginを一律でfalseにしていたが、ローカルファイルチェック処理が不要となったため、
    /// IsCalledFromDeeplinkOrPushにてDeepLink経由、もしくはプッシュ通知による遷移かどうかを判定し、FromAppLaunchPageを呼んだ際にIsFinishedMemberLoginをリセットするように変更している。</remarks>
    public bool IsCalledFromDeeplinkOrPush { get; set; }

    /// <summary>
    /// 投稿後のプロフィール登録前に開く対象のこっそりコメント詳細ページのコメントID
    /// </summary>
    public string TempCommentIdForOpenAfterRegistedProfile { get; set; }

    /// <summary>
    /// パスワードを忘れたページからパスワード変更ページに遷移したことがあるか
    /// </summary>
    public bool IsNavigateFromPasswordRemind { get; set; }

    /// <summary>
    /// アプリ起動用日時
    /// </summary>
    /// <remarks>TealiumAPI用、アプリ起動シーケンスごとに更新仕様</remarks>
    public string AppStartDateTime { get; }

    /// <summary>
    /// アカウント状態変更通知
    /// </summary>
    public void ChangeAccountState();

    /// <summary>
    /// 遅延ディープリンク起動時の起動por値かどうか
    /// </summary>
    public bool IsFromDeferredDeepLink();

    /// <summary>
    /// 保持しているキャッシュデータを削除
    /// </summary>
    public void ClearCaches();

    /// <summary>
    /// キーを指定しての情報取得
    /// </summary>
    /// <param name="key">モード別画面キーを指定の値</param>
    public string GetHomeData(string key);

    /// <summary>
    /// キーを指定しての情報登録
    /// </summary>
    /// <param name="key">モード別画面キーを指定の値</param>
    public void SetHomeData(string key, string value);

    /// <summary>
    /// キーを指定しての情報登録
    /// </summary>
    /// <param name="key">モード別画面キーを指定の値</param>
    public string GetHomeDataNoAuth(string key);

    /// <summary>
    /// キーを指定しての情報登録
    /// </summary>
    /// <param name="key">モード別画面キーを指定の値</param>
    public void SetHomeDataNoAuth(string key, string value);

    /// <summary>
    /// 家族キー情報のキャッシュを削除
    /// </summary>
    public void ClearFamilyKeyInfo();
}
