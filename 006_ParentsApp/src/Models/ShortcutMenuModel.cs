using Newtonsoft.Json;

namespace ParentsApp.Models;

/// <summary>
/// ショートカットメニューのアイコン
/// </summary>
public class ShortcutMenuModel
{
    /// <summary>
    /// アイコン番号
    /// </summary>
    [JsonProperty("iconNo")]
    public int IconNo { get; set; }

    /// <summary>
    /// アイコンURL（遷移先）
    /// </summary>
    [JsonProperty("iconURL")]
    public string IconURL { get; set; }

    /// <summary>
    /// 並び順番号
    /// </summary>
    [JsonProperty("orderNo")]
    public string OrderNo { get; set; }
}
