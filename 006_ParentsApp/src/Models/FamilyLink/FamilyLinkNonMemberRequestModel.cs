using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.FamilyLink
{
    /// <summary>
    /// 家族連携登録画面(非会員連携)API　リクエストモデル
    /// </summary>
    public class FamilyLinkNonMemberRequestModel : RequestBaseModel
    {
        /// <summary>
        /// 子ども回線番号
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        /// 保護者氏名(姓)
        /// </summary>
        [JsonProperty("familyName")]
        public string FamilyName { get; set; }

        /// <summary>
        /// 保護者氏名(名)
        /// </summary>
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// 保護者氏名カナ(セイ)
        /// </summary>
        [JsonProperty("kanaFamilyName")]
        public string FamilyNameKana { get; set; }

        /// <summary>
        /// 保護者氏名カナ(メイ)
        /// </summary>
        [JsonProperty("kanaFirstName")]
        public string FirstNameKana { get; set; }

        /// <summary>
        /// 生年月日
        /// </summary>
        [JsonProperty("birthday")]
        public string Birthday { get; set; }

        /// <summary>
        /// 郵便番号
        /// </summary>
        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }

        /// <summary>
        /// 住所コード
        /// </summary>
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        /// <summary>
        /// 住所３（番地以下）
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }

    }
}
