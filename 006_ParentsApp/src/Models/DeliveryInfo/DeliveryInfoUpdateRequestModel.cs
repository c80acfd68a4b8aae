using Newtonsoft.Json;
using System.Collections.Generic;

namespace ParentsApp.Models.DeliveryInfo
{
    // 送付先情報訪問エンドポイントに使用するRequest用のモデル
    public class DeliveryInfoUpdateRequestModel
    {
        // アンケート回答モード区分
        // ・［0］：アプリ会員情報照会
        // ・［2］：Web会員情報公正
        [JsonProperty("enqueteReplyModeKubun")]
        public int Category { get; set; }

        // 保護者シリアル
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        // 住所コード
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        // プロフィール名
        [JsonProperty("profileName")]
        public string ProfileName { get; set; }

        // 関心のある領域
        [JsonProperty("interestCodeList")]
        public List<InterestTypeModel> Interest { get; set; }

        // 子のリスト
        [JsonProperty("childrenList")]
        public List<DeliveryInfoChildRequestModel> Children { get; set; }
    }
}
