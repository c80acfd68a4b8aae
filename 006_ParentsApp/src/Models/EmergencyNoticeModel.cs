using Newtonsoft.Json;

namespace ParentsApp.Models;

/// <summary>
/// 緊急のお知らせ
/// </summary>
public class EmergencyNoticeModel
{
    /// <summary>
    /// お知らせのコンテンツシリアル
    /// </summary>
    [JsonProperty("serial")]
    public string Serial { get; set; }

    /// <summary>
    /// お知らせのタイトル
    /// </summary>
    [JsonProperty("title")]
    public string Title { get; set; }
}
