using System.Globalization;
using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// The app server's news (おしらせ): the notices of news.json, each aimed at children by grade and
/// style and at parents by interest and prefecture (a list left out aims at everyone), shown from
/// their display start date; which notices each parent has read; each parent's community board
/// notices (掲示板), newest first, which start as the communityNoticeList of news.json.
/// </summary>
public partial class Store
{
    private static readonly string[] NoticeTargetKeys = ["targetGradeCodeList", "styleCodeList", "interestCodeList", "prefectureCodeList"];

    private JsonArray notices;

    /// <summary>
    /// The notices as in news.json (app fields and target lists).
    /// </summary>
    public JsonArray Notices
    {
        get { lock (Lock) { return notices ??= Load("news.json")["noticeList"].AsArray(); } }
    }

    /// <summary>
    /// The contentSeqNo of the notices each parent (by guardian number) has opened.
    /// </summary>
    public Dictionary<string, HashSet<string>> ReadNotices { get; } = new();

    /// <summary>
    /// Each parent's community board notices (noticeSeqNumber, noticeCategory, question...), newest first.
    /// </summary>
    public Dictionary<string, List<JsonObject>> CommunityNotices { get; } = new();

    /// <summary>
    /// A parent's community board notices (by guardian number), copied from news.json the first
    /// time they are asked for.
    /// </summary>
    public List<JsonObject> CommunityNoticesOf(string guardianNumber)
    {
        lock (Lock)
        {
            if (!CommunityNotices.TryGetValue(guardianNumber, out var list))
            {
                CommunityNotices[guardianNumber] = list = Load("news.json")["communityNoticeList"].AsArray().Select(n => n.AsObject()).ToList();
            }
            return list;
        }
    }

    /// <summary>
    /// The notices shown now to a child of the grade and style, whose parent has the interests and
    /// prefecture, as the app reads them: without target lists, readFlag "1" once the parent
    /// (null for a guest) has opened it.
    /// </summary>
    public List<JsonObject> NoticesFor(string grade, string style, ICollection<string> interests, string prefecture, string guardianNumber)
    {
        lock (Lock)
        {
            return Notices.Select(n => n.AsObject())
                .Where(n => Aims(n["targetGradeCodeList"], [grade]) && Aims(n["styleCodeList"], [style])
                    && Aims(n["interestCodeList"], interests) && Aims(n["prefectureCodeList"], [prefecture])
                    && DateTime.ParseExact((string)n["applicationDisplayStartDateHour"], "yyyy.M.d", CultureInfo.InvariantCulture) <= DateTime.Today)
                .Select(n => NoticeFor(n, guardianNumber))
                .ToList();
        }
    }

    /// <summary>
    /// One notice by its contentSeqNo as the app reads it, or null; opening it with a parent's
    /// number marks it read for that parent.
    /// </summary>
    public JsonObject OpenNotice(string contentSeqNo, string guardianNumber)
    {
        lock (Lock)
        {
            var notice = Notices.Select(n => n.AsObject()).FirstOrDefault(n => (string)n["contentSeqNo"] == contentSeqNo);
            if (notice == null)
            {
                return null;
            }
            if (guardianNumber != null)
            {
                if (!ReadNotices.TryGetValue(guardianNumber, out var read))
                {
                    ReadNotices[guardianNumber] = read = new();
                }
                read.Add(contentSeqNo);
            }
            return NoticeFor(notice, guardianNumber);
        }
    }

    private JsonObject NoticeFor(JsonObject notice, string guardianNumber)
    {
        var copy = notice.DeepClone().AsObject();
        foreach (var key in NoticeTargetKeys)
        {
            copy.Remove(key);
        }
        var read = guardianNumber != null && ReadNotices.TryGetValue(guardianNumber, out var readSet) && readSet.Contains((string)notice["contentSeqNo"]);
        copy["readFlag"] = read ? "1" : "0";
        return copy;
    }

    private static bool Aims(JsonNode targets, ICollection<string> values)
    {
        return targets is not JsonArray list || list.Count == 0 || list.Any(t => values.Contains((string)t));
    }
}
