using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// Stands in for the home content backend: the dashboard seed (notices, banners, shortcut and
/// all-services menus, course modals) from home.json, the feeds' seed (articles, campaigns and
/// events, community questions) from home-feeds.json, and each parent's favorite articles and
/// campaigns.
/// </summary>
public partial class Store
{
    /// <summary>
    /// Favorite articles a parent may keep (the app tells a guest that an account keeps 100).
    /// </summary>
    public const int FavoriteLimit = 100;

    private JsonNode home;
    private JsonNode homeFeeds;

    /// <summary>
    /// Dashboard seed: emergencyNotices, setBanners, shortcutMenus, menuIcons, introBanners, courseModals.
    /// </summary>
    public JsonNode Home
    {
        get { lock (Lock) { return home ??= Load("home.json"); } }
    }

    /// <summary>
    /// Feeds seed: articles (education, pickup and course articles), campaigns, questions.
    /// </summary>
    public JsonNode HomeFeeds
    {
        get { lock (Lock) { return homeFeeds ??= Load("home-feeds.json"); } }
    }

    /// <summary>
    /// Favorite articles and campaigns by guardian number: content number → date added (yyyyMMddHHmmss).
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> Favorites { get; } = new();

    public Dictionary<string, string> FavoritesOf(Account account)
    {
        lock (Lock)
        {
            if (!Favorites.TryGetValue(account.GuardianSeqNumber, out var favorites))
            {
                Favorites[account.GuardianSeqNumber] = favorites = new();
            }
            return favorites;
        }
    }

    public JsonObject Article(string contentSeqNo)
    {
        return HomeFeeds["articles"].AsArray().Select(a => a.AsObject()).FirstOrDefault(a => (string)a["contentSeqNo"] == contentSeqNo);
    }

    /// <summary>
    /// An article or a campaign: the contents a parent can keep as favorites.
    /// </summary>
    public JsonObject Content(string contentSeqNo)
    {
        return Article(contentSeqNo) ?? HomeFeeds["campaigns"].AsArray().Select(c => c.AsObject()).FirstOrDefault(c => (string)c["contentSeqNo"] == contentSeqNo);
    }

    /// <summary>
    /// An article's contentOpenStatus: "1" once its display start date has come, else (or for an
    /// article the server doesn't have) "0".
    /// </summary>
    public static string OpenStatus(JsonNode article)
    {
        return article != null && string.CompareOrdinal((string)article["displayStartDate"], DateTime.Now.ToString("yyyy.MM.dd")) <= 0 ? "1" : "0";
    }

    /// <summary>
    /// True when a seed item is meant for the grade and style: an item without "grades" (or
    /// "styles") is for every grade (or style).
    /// </summary>
    public static bool IsFor(JsonNode item, string grade, string style = null)
    {
        return Matches(item["grades"], grade) && (style == null || Matches(item["styles"], style));
    }

    private static bool Matches(JsonNode list, string value)
    {
        return list == null || list.AsArray().Any(v => (string)v == value);
    }
}
