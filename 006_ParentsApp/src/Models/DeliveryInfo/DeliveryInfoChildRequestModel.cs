using Newtonsoft.Json;

namespace ParentsApp.Models.DeliveryInfo
{
    /// <summary>
    /// 子情報取得用のモデル
    /// </summary>
    public class DeliveryInfoChildRequestModel
    {
        /// <summary>
        /// 申込みシステム用生徒シリアル番号
        /// </summary>
        [JsonProperty("aplChildrenSeqNumber")]
        public string AppSerial { get; set; }

        /// <summary>
        /// 生徒シリアル
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        /// ニックネーム
        /// </summary>
        [JsonProperty("nickname")]
        public string NickName { get; set; }

        /// <summary>
        /// 学年
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string SchoolYearType { get; set; }

        /// <summary>
        /// コース形態
        /// </summary>
        [JsonProperty("styleCode")]
        public string StyleType { get; set; }

        /// <summary>
        /// 子供の情報区分
        /// </summary>
        [JsonProperty("childrenApplicationKubun")]
        public string ApplicationKubun { get; set; }
    }
}
