using System.Text.Json.Nodes;

namespace ApiServer;

// Stand-in for the backend's comments on the education articles (posts, likes, violation
// reports). Seed comments are Data/articles.json; the articles and the community board's
// questions are the home feeds' (Data/home-feeds.json). What the app posts, likes, deletes and
// reports changes them while the server runs.
public partial class Store
{
    private JsonNode articleData;
    private int lastCommentNumber = 6000;
    private int lastReportNumber = 0;

    private JsonNode ArticleData => articleData ??= Load("articles.json");

    /// <summary>
    /// Education articles: contentSeqNo, title, body words, URL path, grades it is for.
    /// </summary>
    public List<JsonObject> Articles => HomeFeeds["articles"].AsArray().Select(a => a.AsObject()).ToList();

    /// <summary>
    /// Comments on the articles, each with its poster's guardian number and like count.
    /// </summary>
    public List<JsonObject> Comments => Seed("comments");

    /// <summary>
    /// Community board questions, with the codes (prefCode, gradeCode) they are filtered by and
    /// the names (pref, grade) the app shows.
    /// </summary>
    public List<JsonObject> Questions => HomeFeeds["questions"].AsArray().Select(q => q.AsObject()).ToList();

    /// <summary>
    /// Guardian numbers that like each comment, by comment number.
    /// </summary>
    public Dictionary<string, HashSet<string>> CommentLikes { get; } = new();

    /// <summary>
    /// Violation reports the app sent: report id, comment number, guardian number, reason, detail.
    /// </summary>
    public List<JsonObject> ViolationReports { get; } = new();

    private readonly Dictionary<string, List<JsonObject>> seeds = new();

    private List<JsonObject> Seed(string name)
    {
        lock (Lock)
        {
            if (!seeds.TryGetValue(name, out var list))
            {
                list = ArticleData[name].AsArray().Select(n => n.DeepClone().AsObject()).ToList();
                seeds[name] = list;
            }
            return list;
        }
    }

    public JsonObject AddComment(string contentSeqNo, string guardianSeqNumber, string profileName, string prefectureCode, string dispFlag, IEnumerable<string> grades, string text)
    {
        lock (Lock)
        {
            var comment = new JsonObject
            {
                ["commentSeqNumber"] = (++lastCommentNumber).ToString(),
                ["contentSeqNo"] = contentSeqNo,
                ["guardianSeqNumber"] = guardianSeqNumber,
                ["profileName"] = profileName,
                ["prefectureCode"] = prefectureCode,
                ["gradeCodeList"] = new JsonArray(grades.Select(g => (JsonNode)g).ToArray()),
                ["prefectureGradeDispFlag"] = dispFlag,
                ["commentDate"] = DateTime.Now.ToString("yyyy/MM/dd HH:mm"),
                ["likeCount"] = 0,
                ["comment"] = text
            };
            Comments.Add(comment);
            return comment;
        }
    }

    public string AddViolationReport(string commentSeqNumber, string guardianSeqNumber, string reason, string reasonDetail)
    {
        lock (Lock)
        {
            var id = $"R{++lastReportNumber:0000}";
            ViolationReports.Add(new JsonObject
            {
                ["commentViolationReportID"] = id,
                ["commentSeqNumber"] = commentSeqNumber,
                ["guardianSeqNumber"] = guardianSeqNumber,
                ["reason"] = reason,
                ["reasonDetail"] = reasonDetail
            });
            return id;
        }
    }

    /// <summary>
    /// Seed likes plus the likes given while the server runs.
    /// </summary>
    public int LikeCount(JsonObject comment)
    {
        return (int)comment["likeCount"] + (CommentLikes.TryGetValue((string)comment["commentSeqNumber"], out var likers) ? likers.Count : 0);
    }
}
