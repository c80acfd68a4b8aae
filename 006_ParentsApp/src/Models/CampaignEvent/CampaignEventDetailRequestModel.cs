using Newtonsoft.Json;

namespace ParentsApp.Models.CampaignEvent
{
    /// <summary>
    /// キャンペーンイベント詳細取得用のリクエストモデルクラス
    /// </summary>
    public class CampaignEventDetailRequestModel
    {
        /// <summary>
        /// コンテンツシリアル
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSerial { get; set; }
    }
}
