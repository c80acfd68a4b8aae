using Newtonsoft.Json;

namespace ParentsApp.Models;

/// <summary>
/// 関心のある領域
/// </summary>
public class InterestTypeModel
{
    /// <summary>
    /// 関心のある領域コード
    /// </summary>
    [JsonProperty("interestCode")]
    public string InterestTypeCode { get; set; }
}
