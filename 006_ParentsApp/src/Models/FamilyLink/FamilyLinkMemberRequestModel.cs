using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.FamilyLink
{
    /// <summary>
    /// 家族連携登録画面(会員連携)API　リクエストモデル
    /// </summary>
    public class FamilyLinkMemberRequestModel : RequestBaseModel
    {
        /// <summary>
        /// 子ども回線番号
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        /// 会員番号
        /// </summary>
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CutomerNumber { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }
        
    }
}
