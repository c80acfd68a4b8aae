using Newtonsoft.Json;

namespace ParentsApp.Models;

/// <summary>
/// 計測用のアプローチタグ
/// </summary>
public class ApproachTagMeasurementModel
{
    /// <summary>
    /// アプローチタグ計測連番
    /// </summary>
    [JsonProperty("approachTagMeasurementSeqNo")]
    public string ApproachTagMeasurementSeqNo { get; set; }
}
