using ParentsApp.Common;
using ParentsApp.ViewModels.Base;

namespace ParentsApp.Models;

/// <summary>
/// WebView で開くページの情報。記事のお気に入り・コメント・計測に使う値も持つ。
/// </summary>
public class WebViewRequestModel
{
    /// <summary>
    /// 表示するURL
    /// </summary>
    public string ContentUrl { get; set; }

    /// <summary>
    /// コンテンツのタイトル(計測用)
    /// </summary>
    public string ContentTitle { get; set; }

    /// <summary>
    /// コンテンツのシリアル(計測用)
    /// </summary>
    public string ContentSerial { get; set; }

    /// <summary>
    /// コンテンツのカテゴリ(計測用)
    /// </summary>
    public string ContentCategory { get; set; }

    /// <summary>
    /// 教育情報のコンテンツシリアル(お気に入り・コメント用)
    /// </summary>
    public string EducationInfoContentSerial { get; set; }

    /// <summary>
    /// 記事のお気に入りボタンを使うかどうか
    /// </summary>
    public bool UseArticleFavorite { get; set; }

    /// <summary>
    /// お気に入り登録済みかどうか
    /// </summary>
    public bool IsFavoriteArticle { get; set; }

    /// <summary>
    /// お気に入り状態が変わったときに呼ばれる
    /// </summary>
    public Action<bool> FavoriteChangeAction { get; set; }

    /// <summary>
    /// コメント欄の表示指定。null のときコメントは表示しない
    /// </summary>
    public CommentWebViewRequestModel CommentRequestModel { get; set; }

    /// <summary>
    /// 遷移元の ViewModel
    /// </summary>
    public ViewModelBase TransitionSourceViewModel { get; set; }

    /// <summary>
    /// 保護者の関心のある領域(計測用)
    /// </summary>
    public List<InterestTypeModel> ParentInterest { get; set; }

    /// <summary>
    /// 選択中の子どもの学年(商品ラインコード)
    /// </summary>
    public string SelectedChildGrades { get; set; }

    /// <summary>
    /// 選択中の子どものシリアル
    /// </summary>
    public string SelectedChildSerial { get; set; }

    /// <summary>
    /// 保護者情報のCookieを設定するかどうか
    /// </summary>
    public bool IsSetParentInfoCookie { get; set; }

    /// <summary>
    /// タイプ診断のページかどうか
    /// </summary>
    public bool IsDiagnosisType { get; set; }

    /// <summary>
    /// セッションを付けずに開くかどうか
    /// </summary>
    public bool IsIgnoreSession { get; set; }

    /// <summary>
    /// URLからページ種別を判定する
    /// </summary>
    public static WebPageKindEnum GetWebPageKind(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return WebPageKindEnum.Normal;
        }

        var diagnosisTypeSite = "https://" + App.AppConfigs.DiagnosisTypeDomain + "/";
        if (url.StartsWith(diagnosisTypeSite + Const.COMMUNITY_TOP_FOLDER, StringComparison.OrdinalIgnoreCase))
        {
            return WebPageKindEnum.CommunityBoard;
        }
        if (url.StartsWith(diagnosisTypeSite + "studydiagnosis/", StringComparison.OrdinalIgnoreCase))
        {
            return WebPageKindEnum.DiagnosisType;
        }
        if (!string.IsNullOrEmpty(App.AppConfigs.AppDescriptionUrl) && url.StartsWith(App.AppConfigs.AppDescriptionUrl, StringComparison.OrdinalIgnoreCase))
        {
            return WebPageKindEnum.Tutorial;
        }
        return WebPageKindEnum.Normal;
    }
}
