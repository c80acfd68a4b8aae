/*
 * Maps the guardian sequence number lookup reply into a header part and a data part.
 */
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.GuardianSeqNumber
{
    /// <summary>
    /// 保護者回線番号情報取得API　戻り値
    /// </summary>
    public class GuardianSeqNumberResponseModel
    {
        /// <summary>
        /// Bound from the "resHeader" key.
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }
        /// <summary>
        /// Bound from "resData", which carries the guardian sequence number and a check token for
        /// it, both as strings.
        /// </summary>
        [JsonProperty("resData")]
        public GuardianSeqNumberResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// 保護者回線番号情報取得APIレスポンスデータ
    /// </summary>
    public class GuardianSeqNumberResponseDataModel
    {
        /// <summary>親番号</summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentNumber { get; set; }

        /// <summary>
        ///  保護者回線番号チェックトークン
        /// </summary>
        [JsonProperty("guardianSeqNumberCheckToken")]
        public string ParentNumberCheckToken { get; set; }
    }
}
