using Newtonsoft.Json;

namespace ParentsApp.Models;

/// <summary>
/// アイコン
/// </summary>
public class IconModel
{
    /// <summary>
    /// アイコン番号
    /// </summary>
    [JsonProperty("iconNo")]
    public int Id { get; set; }

    /// <summary>
    /// アイコンURL（遷移先）
    /// </summary>
    [JsonProperty("iconURL")]
    public string Url { get; set; }
}
