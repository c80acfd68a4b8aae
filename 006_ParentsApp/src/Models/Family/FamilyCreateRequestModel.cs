using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Family
{
    /// <summary>
    /// 新規家族情報登録画面API　リクエストモデル
    /// </summary>
    public class FamilyCreateRequestModel : RequestBaseModel
    {
        /// <summary>
        /// 会員番号
        /// </summary>
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CustomerNumber { get; set; }

        /// <summary>
        ///     子供情報登録区分
        /// </summary>
        [JsonProperty("childrenRegistrationKubun")]
        public string CreatingStatus { get; set; }
    }
}
