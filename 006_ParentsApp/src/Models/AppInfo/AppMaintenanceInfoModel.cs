using Newtonsoft.Json;

namespace ParentsApp.Models.AppInfo;

/// <summary>
/// Maintenance notice settings. Every field stays a string, so callers have to parse the flag and
/// the dates themselves; a failed parse is up to them.
/// </summary>
public class AppMaintenanceInfoModel
{
    /// <summary>
    /// 表示有無（0: すべて非表示、1: すべて表示）
    /// </summary>
    [JsonProperty("is_display")]
    public string IsDisplay { get; set; }

    /// <summary>
    /// メンテナンス開始日時
    /// </summary>
    [JsonProperty("maintenance_start_date_and_time")]
    public string MaintenanceStartDateAndTime { get; set; }

    /// <summary>
    /// メンテナンス終了日時
    /// </summary>
    [JsonProperty("maintenance_end_date_and_time")]
    public string MaintenanceEndDateAndTime { get; set; }

    /// <summary>
    /// 表示開始日時
    /// </summary>
    [JsonProperty("display_start_date_and_time")]
    public string DisplayStartDateAndTime { get; set; }

    /// <summary>
    /// 表示終了日時
    /// </summary>
    [JsonProperty("display_end_date_and_time")]
    public string DisplayEndDateAndTime { get; set; }
}
