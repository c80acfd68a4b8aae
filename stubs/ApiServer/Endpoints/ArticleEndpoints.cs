using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// Stand-in for the backend's article search (educationsearch/getInfo), the comments on an
/// article (list, like, post, delete, violation report) and the community board's question list
/// (contents server, api/question/getAppList), over the seed content of Data/articles.json.
/// </summary>
public static class ArticleEndpoints
{
    private const int FirstArticlePage = 30, NextArticlePage = 70;
    private const int FirstCommentPage = 30, NextCommentPage = 100;
    private const int FirstQuestionPage = 12, NextQuestionPage = 50;

    public static void Map(RouteGroupBuilder app, Store store)
    {
        app.MapPost("/educationsearch/getInfo", (HttpRequest request) => WithSession(request, store, (body, _) => SearchArticles(request, store, body)));
        app.MapPost("/noauth/educationsearch/getInfo", (HttpRequest request) => WithApiKey(request, store, body => SearchArticles(request, store, body)));

        app.MapPost("/noauth/comment/getList", (HttpRequest request) => WithApiKey(request, store, body => ListComments(store, body)));

        app.MapPost("/noauth/commentlike/updateInfo", (HttpRequest request) => WithApiKey(request, store, body =>
        {
            lock (store.Lock)
            {
                var comment = FindComment(store, (string)body?["commentSeqNumber"]);
                if (comment == null)
                {
                    return Envelope.Error(Envelope.Abnormal, "COMMENT0001", "comment not found");
                }
                var number = (string)comment["commentSeqNumber"];
                if (!store.CommentLikes.TryGetValue(number, out var likers))
                {
                    store.CommentLikes[number] = likers = new HashSet<string>();
                }
                // likeState "10" likes, "00" takes the like back.
                if ((string)body["likeState"] == "10")
                {
                    likers.Add((string)body["guardianSeqNumber"]);
                }
                else
                {
                    likers.Remove((string)body["guardianSeqNumber"]);
                }
                return Envelope.Ok(new { commentSeqNumber = number, likeCount = store.LikeCount(comment).ToString() });
            }
        }));

        app.MapPost("/comment/registInfo", (HttpRequest request) => WithSession(request, store, (body, account) =>
        {
            var grades = body?["childrenList"]?.AsArray().Select(c => (string)c["targetGradeCode"]).Where(g => !string.IsNullOrEmpty(g)).Distinct() ?? [];
            var comment = store.AddComment((string)body?["contentSeqNo"], account.GuardianSeqNumber, (string)body?["profileName"],
                (string)body?["prefectureCode"], (string)body?["prefectureGradeDispFlag"], grades, (string)body?["comment"]);
            Console.WriteLine($"comment {comment["commentSeqNumber"]} posted on article {comment["contentSeqNo"]} by {account.GuardianSeqNumber}");
            return Envelope.Ok(new { commentSeqNumber = (string)comment["commentSeqNumber"] });
        }));

        app.MapPost("/comment/deleteInfo", (HttpRequest request) => WithSession(request, store, (body, account) =>
        {
            lock (store.Lock)
            {
                var comment = FindComment(store, (string)body?["commentSeqNumber"]);
                if (comment == null || (string)comment["guardianSeqNumber"] != account.GuardianSeqNumber)
                {
                    return Envelope.Error(Envelope.Abnormal, "COMMENT0002", "not your comment");
                }
                store.Comments.Remove(comment);
                return Envelope.Ok(new { commentSeqNumber = (string)comment["commentSeqNumber"] });
            }
        }));

        app.MapPost("/comment/reportViolation", (HttpRequest request) => WithSession(request, store, (body, account) => Report(store, body, account.GuardianSeqNumber)));
        app.MapPost("/noauth/comment/reportViolation", (HttpRequest request) => WithApiKey(request, store, body => Report(store, body, (string)body?["guardianSeqNumber"])));
    }

    /// <summary>
    /// The contents server's community board list (no session; the no-auth token is checked).
    /// </summary>
    public static void MapContents(RouteGroupBuilder contents, Store store)
    {
        contents.MapPost("/api/question/getAppList", (HttpRequest request) => WithApiKey(request, store, body => ListQuestions(store, body)));
    }

    private static async Task<IResult> WithSession(HttpRequest request, Store store, Func<JsonNode, Account, IResult> answer)
    {
        var (account, refusal) = store.Authorize(request);
        return refusal ?? answer(await Envelope.ReadBody(request), account);
    }

    private static async Task<IResult> WithApiKey(HttpRequest request, Store store, Func<JsonNode, IResult> answer)
    {
        return Envelope.HasApiKey(request, store) ? answer(await Envelope.ReadBody(request)) : Results.StatusCode(403);
    }

    private static JsonObject FindComment(Store store, string number) => store.Comments.FirstOrDefault(c => (string)c["commentSeqNumber"] == number);

    private static List<string> Strings(JsonNode list, string field = null)
    {
        return list?.AsArray().Select(n => field == null ? (string)n : (string)n?[field]).Where(s => !string.IsNullOrWhiteSpace(s)).ToList() ?? [];
    }

    /// <summary>
    /// Articles whose title or body holds every keyword, for the requested grade (empty: all),
    /// newest first; page 0 has 30 rows, each later page 70.
    /// </summary>
    private static IResult SearchArticles(HttpRequest request, Store store, JsonNode body)
    {
        var keywords = Strings(body?["searchKeywordList"], "searchKeyword");
        var grade = (string)body?["targetGradeCode"];
        var page = int.TryParse((string)body?["scrollCount"], out var n) ? n : 0;
        var site = $"{request.Scheme}://{request.Host}";
        lock (store.Lock)
        {
            var found = store.Articles
                .Where(a => keywords.All(k => ((string)a["contentTitle"] + " " + (string)a["body"]).Contains(k, StringComparison.OrdinalIgnoreCase)))
                .Where(a => string.IsNullOrEmpty(grade) || Store.IsFor(a, grade, null))
                .OrderByDescending(a => (string)a["displayStartDate"])
                .ToList();
            var skip = page == 0 ? 0 : FirstArticlePage + (page - 1) * NextArticlePage;
            var take = page == 0 ? FirstArticlePage : NextArticlePage;
            return Envelope.Ok(new
            {
                allRecordReturnFlag = skip + take >= found.Count ? "1" : "0",
                educationInfoSearchList = found.Skip(skip).Take(take).Select(a => new
                {
                    contentSeqNo = (string)a["contentSeqNo"],
                    contentTitle = (string)a["contentTitle"],
                    articleURL = site + (string)a["articleURL"],
                    imageURL = site + (string)a["imageURL"],
                    displayStartDate = (string)a["displayStartDate"],
                    newMarkFlag = "0",
                    pickupFlag = "0",
                    commentDisplayFlag = (string)a["commentDisplayFlag"],
                    commentCount = store.Comments.Count(c => (string)c["contentSeqNo"] == (string)a["contentSeqNo"]).ToString(),
                    memberCoordinationFlag = (string)a["memberCoordinationFlag"],
                    favoriteFlag = "0",
                    approachTagMeasurementList = Array.Empty<object>()
                })
            });
        }
    }

    /// <summary>
    /// An article's comments, or with myCommentFlag "1" the parent's own comments on every
    /// article, each with its article's title and open state, narrowed to the requested
    /// prefectures and grades, by likes or newest (sortOrderType 0/1). Page 0 has 30 rows; a
    /// later page has the 100 rows after the last row the app shows (lastRowCommentSeqNumber).
    /// </summary>
    private static IResult ListComments(Store store, JsonNode body)
    {
        var content = (string)body?["contentSeqNo"];
        var guardian = (string)body?["guardianSeqNumber"];
        var prefectures = Strings(body?["prefectureCodeList"], "prefectureCode");
        var grades = Strings(body?["gradeCodeList"], "gradeCode");
        var page = int.TryParse((string)body?["scrollCount"], out var n) ? n : 0;
        lock (store.Lock)
        {
            var mine = (string)body?["myCommentFlag"] == "1";
            var asked = store.Comments.Where(c => mine ? (string)c["guardianSeqNumber"] == guardian : (string)c["contentSeqNo"] == content).ToList();
            var found = asked
                .Where(c => prefectures.Count == 0 || prefectures.Contains((string)c["prefectureCode"]))
                .Where(c => grades.Count == 0 || Strings(c["gradeCodeList"]).Any(grades.Contains))
                .ToList();
            found = ((string)body?["sortOrderType"] == "1"
                ? found.OrderByDescending(c => (string)c["commentDate"])
                : found.OrderByDescending(store.LikeCount).ThenByDescending(c => (string)c["commentDate"])).ToList();
            var start = page == 0 ? 0 : found.FindIndex(c => (string)c["commentSeqNumber"] == (string)body?["lastRowCommentSeqNumber"]) + 1;
            var rows = found.Skip(start).Take(page == 0 ? FirstCommentPage : NextCommentPage).ToList();
            return Envelope.Ok(new
            {
                searchResultCount = found.Count.ToString(),
                allRecordReturnFlag = start + rows.Count >= found.Count ? "1" : "0",
                postDoneFlag = asked.Any(c => (string)c["guardianSeqNumber"] == guardian) ? "1" : "0",
                commentInfoList = rows.Select(c => new
                {
                    commentSeqNumber = (string)c["commentSeqNumber"],
                    contentSeqNo = (string)c["contentSeqNo"],
                    contentTitle = (string)store.Article((string)c["contentSeqNo"])?["contentTitle"],
                    contentOpenStatus = Store.OpenStatus(store.Article((string)c["contentSeqNo"])),
                    profileName = (string)c["profileName"],
                    prefectureCode = (string)c["prefectureCode"],
                    gradeCodeList = Strings(c["gradeCodeList"]),
                    commentDispTime = (string)c["commentDate"],
                    commentDate = (string)c["commentDate"],
                    likeDoneFlag = store.CommentLikes.TryGetValue((string)c["commentSeqNumber"], out var likers) && likers.Contains(guardian) ? "1" : "0",
                    likeCount = store.LikeCount(c).ToString(),
                    selfPostFlag = (string)c["guardianSeqNumber"] == guardian ? "1" : "0",
                    prefectureGradeDispFlag = (string)c["prefectureGradeDispFlag"],
                    comment = (string)c["comment"],
                    violationCommentFlag = store.ViolationReports.Any(r => (string)r["commentSeqNumber"] == (string)c["commentSeqNumber"] && (string)r["guardianSeqNumber"] == guardian) ? "1" : "0"
                })
            });
        }
    }

    private static IResult Report(Store store, JsonNode body, string guardian)
    {
        if (FindComment(store, (string)body?["commentSeqNumber"]) == null)
        {
            return Envelope.Error(Envelope.Abnormal, "COMMENT0001", "comment not found");
        }
        var id = store.AddViolationReport((string)body["commentSeqNumber"], guardian, (string)body["reason"], (string)body["reasonDetail"]);
        Console.WriteLine($"violation report {id}: comment {body["commentSeqNumber"]}, reason {body["reason"]}");
        return Envelope.Ok(new { commentViolationReportID = id });
    }

    /// <summary>
    /// Questions holding every keyword (text or tag), in the requested prefectures, grades and
    /// category ("00": all), newest first (sort "1") or by replies. Page 0 has 12 rows; a later
    /// page has the 50 rows after the last row the app shows (lastRowQuestionSeqNo).
    /// </summary>
    private static IResult ListQuestions(Store store, JsonNode body)
    {
        var keywords = Strings(body?["keywordList"]);
        var prefectures = Strings(body?["preList"]);
        var grades = Strings(body?["gradeList"]);
        var category = (string)body?["category"];
        var page = int.TryParse((string)body?["scrollCount"], out var n) ? n : 0;
        lock (store.Lock)
        {
            var found = store.Questions
                .Where(q => keywords.All(k => ((string)q["questionText"] + " " + string.Join(" ", Strings(q["tagList"]))).Contains(k, StringComparison.OrdinalIgnoreCase)))
                .Where(q => prefectures.Count == 0 || prefectures.Contains((string)q["prefCode"]))
                .Where(q => grades.Count == 0 || grades.Contains((string)q["gradeCode"]))
                .Where(q => string.IsNullOrEmpty(category) || category == "00" || category == (string)q["questionCtg"]);
            var sorted = ((string)body?["sort"] == "1"
                ? found.OrderByDescending(q => (string)q["questionDate"])
                : found.OrderByDescending(q => (int)q["replyCount"]).ThenByDescending(q => (string)q["questionDate"])).ToList();
            var start = page == 0 ? 0 : sorted.FindIndex(q => ((int)q["questionSqNo"]).ToString() == (string)body?["lastRowQuestionSeqNo"]) + 1;
            return Envelope.Ok(new
            {
                count = sorted.Count,
                questionList = sorted.Skip(start).Take(page == 0 ? FirstQuestionPage : NextQuestionPage)
                    .Select(q => q.DeepClone().AsObject()).Select(q => { q.Remove("prefCode"); q.Remove("gradeCode"); return q; })
            });
        }
    }
}
