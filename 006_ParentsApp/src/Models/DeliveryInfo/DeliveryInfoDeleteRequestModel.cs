using Newtonsoft.Json;
using System.Collections.Generic;

namespace ParentsApp.Models.DeliveryInfo
{
    // 子の情報の削除エンドポイントに使用するRequest用のモデル
    public class DeliveryInfoDeleteRequestModel
    {
        // アンケート回答モード区分
        // ・［0］：アプリ会員情報照会
        // ・［1］：アプリ会員情報照会
        // ・［2］：Web子供会員情報削除  ※原則、「1」固定
        [JsonProperty("enqueteReplyModeKubun")]
        public int Category { get; set; }

        // 保護者シリアル
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        // 生徒シリアルリスト
        [JsonProperty("childrenList")]
        public List<string> ChildrenSerial { get; set; }
    }
}
