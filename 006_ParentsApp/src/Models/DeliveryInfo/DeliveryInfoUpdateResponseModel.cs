using Newtonsoft.Json;
using ParentsApp.Models.Base;
using System.Collections.Generic;

namespace ParentsApp.Models.DeliveryInfo
{
    // 送付先情報編集エンドポイントを叩いた際にレスポンスされるResponseを扱うモデル
    public class DeliveryInfoUpdateResponseModel
    {
        // ResponseHeader
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        // ResponseData
        [JsonProperty("resData")]
        public DeliveryInfoUpdateResponseDataModel ResponseData { get; set; }
    }

    // 送付先情報編集エンドポイントのResponseBodyのresDataを扱うモデル
    public class DeliveryInfoUpdateResponseDataModel
    {
        // 保護者シリアル
        [JsonProperty("guardianSeqNumber")]
        public string ParentNumber { get; set; }

        // 子のリスト
        [JsonProperty("childrenList")]
        public List<Children> Children { get; set; }
    }

    // 保護者がサポートする子を扱うモデル
    public class Children
    {
        // 申込みシステム用生徒シリアル番号（申込みシステムにて生徒毎に一意に設定される番号）
        [JsonProperty("aplChildrenSeqNumber")]
        public string AppSerial { get; set; }

        // 生徒シリアル
        [JsonProperty("childrenSeqNumber")]
        public string Serial { get; set; }
    }
}
