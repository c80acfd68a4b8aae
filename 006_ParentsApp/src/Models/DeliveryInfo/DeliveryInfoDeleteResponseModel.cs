using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.DeliveryInfo
{
    // 子の情報の削除エンドポイントを叩いた際にレスポンスされるResponseを扱うモデル
    public class DeliveryInfoDeleteResponseModel
    {
        // ResponseHeader
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }
    }
}
