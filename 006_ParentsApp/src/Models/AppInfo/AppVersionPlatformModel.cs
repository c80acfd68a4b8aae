using Newtonsoft.Json;

namespace ParentsApp.Models.AppInfo;

/// <summary>
/// The platform entries may each be null when the server leaves that key out.
/// </summary>
public class AppVersionPlatformModel
{
    /// <summary>
    /// Android version info
    /// </summary>
    [JsonProperty("android")]
    public AppVersionItemModel AndroidVersions { get; set; }

    /// <summary>
    /// iOS version info
    /// </summary>
    [JsonProperty("iphone")]
    public AppVersionItemModel IosVersions { get; set; }

    /// <summary>
    /// メンテナンス
    /// </summary>
    [JsonProperty("maintenance")]
    public AppMaintenanceInfoModel AppMaintenanceInfo { get; set; }
}
