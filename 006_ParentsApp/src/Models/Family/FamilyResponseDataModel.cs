using Newtonsoft.Json;
using System.Collections.Generic;

namespace ParentsApp.Models.Family
{
    // ファミリーエンドポイントを叩いた際にレスポンスされるResponse中のData部分を扱うモデル
    public class FamilyResponseDataModel
    {
        // 保護者シリアル（保護者と生徒IDを紐付けるための物理キー）
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        // 生徒情報
        [JsonProperty("childrenList")]
        public List<Children> Children { get; set; }
    }

    // ユーザーが世話をしている生徒に関する情報
    public class Children
    {
        // 生徒シリアル（生徒の連番）
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        // お客様番号（生徒の会員番号）
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CustomerNumber { get; set; }

        // 生徒登録区分（0:未登録、1:登録済、2:予備）
        [JsonProperty("childrenRegistrationKubun")]
        public string RegistrationStatus { get; set; }
    }
}
