/*
 * Version info for one platform: store link, notification and force-update version strings, and a
 * review day count.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.AppInfo;

public class AppVersionItemModel
{
    [JsonProperty("storeUrl")]
    public string StoreUrl { get; set; }

    /// <summary>
    /// 通知バージョン
    /// </summary>
    [JsonProperty("notification_ver")]
    public string NotificationVersion { get; set; }

    /// <summary>
    /// 強制バージョン
    /// </summary>
    [JsonProperty("force_update_ver")]
    public string ForceUpdateVersion { get; set; }

    /// <summary>
    /// Kept as a string, so convert it before any numeric use.
    /// </summary>
    [JsonProperty("review_community_continuous_days")]
    public string ReviewCommunityContinuousDays { get; set; }
}
