using Newtonsoft.Json;

namespace ParentsApp.Models.Education
{
    // 教育コンテンツ詳細エンドポイントを叩いた際に使用するRequest用のモデル
    public class EducationInfoDetailRequestModel
    {
        // コンテンツシリアル（コンテンツの連番）
        [JsonProperty("contentSeqNo")]
        public string ContentSerial { get; set; }
    }
}
