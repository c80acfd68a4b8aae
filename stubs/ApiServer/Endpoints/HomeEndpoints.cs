using System.Text.Json.Nodes;

namespace ApiServer;

/// <summary>
/// Stands in for the home backend of the app server: the dashboard (noauth/home/getNewInfo), the
/// menus (noauth/menu/getInfo, modalsearch/getInfo), the feeds ([noauth/]educationtablist/getInfo,
/// [noauth/]education/getInfo, which also opens a campaign, [noauth/]campaignevent/getInfo) and
/// favorite articles and campaigns (favorite/getList, favorite/getContentList,
/// favorite/updateInfo). Everything is filtered from the seed by the grade and style of the child
/// the request names. The community questions of the home feed are served with the search's
/// (ArticleEndpoints).
/// </summary>
public static class HomeEndpoints
{
    /// <summary>
    /// tabNo of the pickup feed (articles with pickupFlag "1") and of the whole education feed.
    /// </summary>
    private const string PickupTab = "99";
    private const string AllEducationTab = "00";
    private const string CourseTab = "09";

    private const string FavoriteOn = "1";
    private const string FavoriteErrorCode = "E_ID2026_0001";
    private const string FavoriteOverLimitErrorCode = "E_ID2026_0002";

    public static void Map(RouteGroupBuilder app, Store store)
    {
        app.MapPost("/noauth/home/getNewInfo", async (HttpRequest request) =>
        {
            if (!Envelope.HasApiKey(request, store))
            {
                return Results.StatusCode(403);
            }
            var body = await Envelope.ReadBody(request);
            var home = store.Home;
            return Envelope.Ok(new
            {
                childrenList = Children(body, "childrenSeqNumber").Select(c => new
                {
                    childrenSeqNumber = c.id,
                    emergencyNoticeList = Select(request, home["emergencyNotices"], c.grade, c.style),
                    setBannerList = home["setBanners"].AsArray().Where(s => Store.IsFor(s, c.grade, c.style)).Select(s =>
                    {
                        var slot = Output(request, s);
                        slot["bannerList"] = new JsonArray(Select(request, s["bannerList"], c.grade, c.style).ToArray());
                        return slot;
                    }),
                    shortcutMenuList = home["shortcutMenus"].AsArray().Where(m => Store.IsFor(m, c.grade, c.style)).Select(m => new
                    {
                        iconNo = (int)m["iconNo"],
                        iconURL = IconUrl(request, home, (int)m["iconNo"], c.grade),
                        orderNo = (string)m["orderNo"]
                    })
                })
            });
        });

        app.MapPost("/noauth/menu/getInfo", async (HttpRequest request) =>
        {
            if (!Envelope.HasApiKey(request, store))
            {
                return Results.StatusCode(403);
            }
            var body = await Envelope.ReadBody(request);
            var home = store.Home;
            return Envelope.Ok(new
            {
                childrenList = Children(body, "childrenSeqNo").Select(c => new
                {
                    childrenSeqNo = c.id,
                    iconURLList = Select(request, home["menuIcons"], c.grade, c.style),
                    introBannerList = Select(request, home["introBanners"], c.grade, c.style)
                })
            });
        });

        app.MapPost("/modalsearch/getInfo", async (HttpRequest request) =>
        {
            var (_, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var body = await Envelope.ReadBody(request);
            var modal = store.Home["courseModals"].AsArray()
                .FirstOrDefault(m => (string)m["iconNumber"] == (string)body?["iconNumber"] && Store.IsFor(m, (string)body?["targetGradeCode"]));
            return Envelope.Ok(modal == null ? new JsonObject() : Output(request, modal, "iconNumber"));
        });

        foreach (var noAuth in new[] { false, true })
        {
            var prefix = noAuth ? "/noauth" : "";

            app.MapPost(prefix + "/educationtablist/getInfo", async (HttpRequest request) =>
            {
                var (favorites, refusal) = Caller(request, store, noAuth);
                if (refusal != null)
                {
                    return refusal;
                }
                var body = await Envelope.ReadBody(request);
                string tab = (string)body?["tabNo"] ?? AllEducationTab, grade = (string)body?["targetGradeCode"];
                int.TryParse((string)body?["scrollCount"], out var scrollCount);
                if (!int.TryParse((string)body?["firstFetchCount"], out var fetchCount) || fetchCount <= 0)
                {
                    fetchCount = 20;
                }
                var matches = store.HomeFeeds["articles"].AsArray()
                    .Where(a => Store.IsFor(a, grade) && InTab(a, tab))
                    .OrderByDescending(a => (string)a["displayStartDate"])
                    .ToList();
                var page = matches.Skip(scrollCount * fetchCount).Take(fetchCount);
                return Envelope.Ok(new
                {
                    tabNo = tab,
                    allRecordReturnFlag = (scrollCount + 1) * fetchCount >= matches.Count ? "1" : "0",
                    educationInfoList = page.Select(a => ArticleOutput(request, a, favorites))
                });
            });

            app.MapPost(prefix + "/education/getInfo", async (HttpRequest request) =>
            {
                var (favorites, refusal) = Caller(request, store, noAuth);
                if (refusal != null)
                {
                    return refusal;
                }
                var body = await Envelope.ReadBody(request);
                var article = store.Content((string)body?["contentSeqNo"]);
                return Envelope.Ok(new
                {
                    allRecordReturnFlag = "1",
                    educationInfoList = article == null ? [] : new[] { ArticleOutput(request, article, favorites) }
                });
            });

            app.MapPost(prefix + "/campaignevent/getInfo", async (HttpRequest request) =>
            {
                var (favorites, refusal) = Caller(request, store, noAuth);
                if (refusal != null)
                {
                    return refusal;
                }
                var body = await Envelope.ReadBody(request);
                var campaigns = store.HomeFeeds["campaigns"].AsArray();
                object childList;
                if (body?["contentSeqNo"] is { } serial)
                {
                    var campaign = campaigns.FirstOrDefault(c => (string)c["contentSeqNo"] == (string)serial);
                    childList = new[] { new { childrenSeqNumber = "", campaignEventList = campaign == null ? [] : new[] { ArticleOutput(request, campaign, favorites) } } };
                }
                else
                {
                    var categories = body?["contentCategoryList"]?.AsArray().Select(c => (string)c["contentCategory"]).ToList();
                    childList = Children(body, "childrenSeqNumber").Select(c => new
                    {
                        childrenSeqNumber = c.id,
                        campaignEventList = campaigns
                            .Where(x => Store.IsFor(x, c.grade, c.style) && (categories == null || categories.Contains((string)x["contentCategoryKubun"])))
                            .OrderBy(x => (string)x["displaySeqNo"])
                            .Select(x => ArticleOutput(request, x, favorites))
                    });
                }
                // This API answers its envelope with capitalised names (the app's model reads ResHeader/ResData).
                return Results.Json(new { ResHeader = new { returnCode = Envelope.Success, errorCode = "", errorMessage = "" }, ResData = new { childList } });
            });
        }

        app.MapPost("/favorite/getList", (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var favorites = store.FavoritesOf(account);
            lock (store.Lock)
            {
                return FavoriteList(request, store, favorites.Select(f => (f.Key, f.Value)).ToList());
            }
        });

        app.MapPost("/favorite/getContentList", async (HttpRequest request) =>
        {
            if (!Envelope.HasApiKey(request, store))
            {
                return Results.StatusCode(403);
            }
            var body = await Envelope.ReadBody(request);
            var saved = body?["educationSeqNoList"]?.AsArray().Select(f => ((string)f["contentSeqNo"], (string)f["createDate"])).ToList() ?? [];
            return FavoriteList(request, store, saved);
        });

        app.MapPost("/favorite/updateInfo", async (HttpRequest request) =>
        {
            var (account, refusal) = store.Authorize(request);
            if (refusal != null)
            {
                return refusal;
            }
            var body = await Envelope.ReadBody(request);
            string serial = (string)body?["contentSeqNo"], state = (string)body?["favoriteState"];
            if (store.Content(serial) == null)
            {
                return Envelope.Error(Envelope.Abnormal, "", "no such article");
            }
            var favorites = store.FavoritesOf(account);
            lock (store.Lock)
            {
                if (state == FavoriteOn)
                {
                    if (favorites.ContainsKey(serial))
                    {
                        return Envelope.Error(Envelope.Abnormal, FavoriteErrorCode);
                    }
                    if (favorites.Count >= Store.FavoriteLimit)
                    {
                        return Envelope.Error(Envelope.Abnormal, FavoriteOverLimitErrorCode);
                    }
                    favorites[serial] = DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                else
                {
                    favorites.Remove(serial);
                }
            }
            return Envelope.Ok(new { contentSeqNo = serial, favoriteState = state });
        });
    }

    /// <summary>
    /// The children a request names: (number, grade, style).
    /// </summary>
    private static IEnumerable<(string id, string grade, string style)> Children(JsonNode body, string idName)
    {
        return body?["childrenList"]?.AsArray().Select(c => ((string)c[idName], (string)c["targetGradeCode"], (string)c["styleCode"])) ?? [];
    }

    /// <summary>
    /// A signed-in caller's favorites (session endpoints), or none for a no-auth caller.
    /// </summary>
    private static (Dictionary<string, string> favorites, IResult refusal) Caller(HttpRequest request, Store store, bool noAuth)
    {
        if (noAuth)
        {
            return (null, Envelope.HasApiKey(request, store) ? null : Results.StatusCode(403));
        }
        var (account, refusal) = store.Authorize(request);
        return (account == null ? null : store.FavoritesOf(account), refusal);
    }

    private static bool InTab(JsonNode article, string tab)
    {
        var category = (string)article["tab"];
        return tab switch
        {
            PickupTab => (string)article["pickupFlag"] == "1",
            AllEducationTab => category != CourseTab,
            _ => category == tab
        };
    }

    private static JsonObject ArticleOutput(HttpRequest request, JsonNode article, Dictionary<string, string> favorites)
    {
        var output = Output(request, article, "tab");
        output["favoriteFlag"] = favorites != null && favorites.ContainsKey((string)article["contentSeqNo"]) ? "1" : "0";
        return output;
    }

    private static IResult FavoriteList(HttpRequest request, Store store, List<(string serial, string createDate)> saved)
    {
        var list = saved
            .Select(f => (f.createDate, article: store.Content(f.serial)))
            .Where(f => f.article != null)
            .OrderByDescending(f => f.createDate)
            .Select(f => new
            {
                contentSeqNo = (string)f.article["contentSeqNo"],
                f.createDate,
                contentTitle = (string)f.article["contentTitle"],
                articleURL = (string)Output(request, f.article)["articleURL"],
                contentOpenStatus = Store.OpenStatus(f.article)
            })
            .ToList();
        return Envelope.Ok(new { favoriteCount = list.Count.ToString(), favoriteList = list });
    }

    private static IEnumerable<JsonObject> Select(HttpRequest request, JsonNode items, string grade, string style)
    {
        return items.AsArray().Where(i => Store.IsFor(i, grade, style)).Select(i => Output(request, i));
    }

    private static string IconUrl(HttpRequest request, JsonNode home, int iconNo, string grade)
    {
        var icon = home["menuIcons"].AsArray().FirstOrDefault(i => (string)i["iconNo"] == iconNo.ToString() && Store.IsFor(i, grade));
        return icon == null ? "" : (string)Output(request, icon)["iconURL"];
    }

    /// <summary>
    /// A copy of a seed item as the app reads it: without the seed's own filter fields (grades,
    /// styles, and the named ones), with a URL or link given as a path made absolute on this server.
    /// </summary>
    private static JsonObject Output(HttpRequest request, JsonNode item, params string[] drop)
    {
        var output = new JsonObject();
        foreach (var (key, value) in item.AsObject())
        {
            if (key is "grades" or "styles" or "bannerList" || drop.Contains(key))
            {
                continue;
            }
            output[key] = (key.EndsWith("URL") || key.EndsWith("Link")) && (string)value is { } path && path.StartsWith('/')
                ? $"{request.Scheme}://{request.Host}{path}"
                : value?.DeepClone();
        }
        return output;
    }
}
