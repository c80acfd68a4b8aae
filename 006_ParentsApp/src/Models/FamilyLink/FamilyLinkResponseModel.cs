/*
 * Maps the family-link registration reply into a header part and a data part; the data part
 * carries the linked guardian and child sequence numbers as strings.
 */
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.FamilyLink
{
    /// <summary>
    /// 家族連携登録画面API　戻り値
    /// </summary>
    public class FamilyLinkResponseModel
    {
        /// <summary>
        /// Bound from the "resHeader" key of the reply.
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// Bound from "resData"; both serials stay as the text that was sent.
        /// </summary>
        [JsonProperty("resData")]
        public FamilyLinkResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// 家族連携登録画面APIレスポンスデータ
    /// </summary>
    public class FamilyLinkResponseDataModel
    {
        /// <summary>
        ///     保護者回線番号
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        /// <summary>
        ///     子供回線番号
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }
    }
}
