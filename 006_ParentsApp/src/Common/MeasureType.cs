namespace ParentsApp.Common;

/// <summary>
/// 計測(Tealium)に送る値のキー
/// </summary>
public static class MeasureType
{
    public const string UID = "uid";
    public const string ChildId = "child_id";
    public const string ChildGrade = "child_grade";
    public const string ChildStyle = "child_style";
    public const string Interest = "interest";
    public const string Zip = "zip";
    public const string ContentId = "content_id";
    public const string ContentUID = "content_uid";
    public const string ContentTitle = "content_title";
    public const string ContentURL = "content_url";
    public const string ContentCategory = "content_category";
    public const string ContentDate = "content_date";
    public const string ContentLabel = "content_label";
    public const string ContentTags = "content_tags";
    public const string ContentType = "content_type";
    public const string ContentAuther = "content_auther";
    public const string CommentId = "comment_id";
    public const string SearchKeyword = "search_keyword";
    public const string SearchCount = "search_count";
    public const string SearchToplist = "search_toplist";
    public const string SearchEducationInfoTabSwich = "search_educationinfo_tab_switch";
    public const string SelectRank = "select_rank";
}
