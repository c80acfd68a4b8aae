using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// The app server's news: news/getList (each child's notices by grade and style, the parent's
/// interests and prefecture, with the parent's read flags), news/getInfo (one notice, marked read
/// for the signed-in parent), their noauth twins for guests (API-KEY, nothing kept) and
/// communitynotice/getList (the parent's community board notices, a page at a time).
/// </summary>
public static class NewsEndpoints
{
    public static void Map(RouteGroupBuilder app, Store store)
    {
        app.MapPost("/news/getList", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            return refusal ?? Envelope.Ok(NewsList(await Envelope.ReadBody(request), store, account.GuardianSeqNumber));
        });

        app.MapPost("/noauth/news/getList", async (HttpRequest request) =>
        {
            if (!Envelope.HasApiKey(request, store))
            {
                return Results.StatusCode(403);
            }
            return Envelope.Ok(NewsList(await Envelope.ReadBody(request), store, null));
        });

        app.MapPost("/news/getInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            return refusal ?? Envelope.Ok(NewsItem(await Envelope.ReadBody(request), store, account.GuardianSeqNumber));
        });

        app.MapPost("/noauth/news/getInfo", async (HttpRequest request) =>
        {
            if (!Envelope.HasApiKey(request, store))
            {
                return Results.StatusCode(403);
            }
            return Envelope.Ok(NewsItem(await Envelope.ReadBody(request), store, null));
        });

        app.MapPost("/communitynotice/getList", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var body = await Envelope.ReadBody(request);
            var count = int.TryParse((string)body?["firstFetchCount"], out var first) ? first : 30;
            var after = (string)body?["lastRowNoticeSeqNumber"];
            lock (store.Lock)
            {
                var all = store.CommunityNoticesOf(account.GuardianSeqNumber);
                var rest = all.SkipWhile(n => !string.IsNullOrEmpty(after) && (string)n["noticeSeqNumber"] != after)
                    .Skip(string.IsNullOrEmpty(after) ? 0 : 1).ToList();
                return Envelope.Ok(new
                {
                    allRecordReturnFlag = rest.Count <= count ? "1" : "0",
                    communityNoticeList = rest.Take(count).Select(n => n.DeepClone())
                });
            }
        });
    }

    private static object NewsList(JsonNode body, Store store, string guardianNumber)
    {
        var interests = (body?["interestCodeList"] as JsonArray ?? []).Select(i => (string)i?["interestCode"]).ToList();
        var prefecture = (string)body?["prefectureCode"];
        return new
        {
            childrenList = (body?["childrenList"] as JsonArray ?? []).Select(c => new
            {
                childrenSeqNumber = (string)c["childrenSeqNumber"],
                noticeList = store.NoticesFor((string)c["targetGradeCode"], (string)c["styleCode"], interests, prefecture, guardianNumber)
            })
        };
    }

    private static object NewsItem(JsonNode body, Store store, string guardianNumber)
    {
        var notice = store.OpenNotice((string)body?["contentSeqNo"], guardianNumber);
        return new { childrenList = notice == null ? [] : new[] { new { noticeList = new[] { notice } } } };
    }
}
