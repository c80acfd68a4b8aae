/*
 * Maps the family-creation reply into a header part and a data part; the data part carries the new
 * child and guardian sequence numbers.
 */
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Family
{
    /// <summary>
    /// 新規家族情報登録画面API　戻り値
    /// </summary>
    public class FamilyCreateResponseModel
    {
        /// <summary>
        /// Bound from the "resHeader" key, and left null if the reply lacks it.
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// Bound from "resData"; both serials keep the text the server sent and are not parsed.
        /// </summary>
        [JsonProperty("resData")]
        public FamilyCreateResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// 新規家族情報登録画面API
    /// </summary>
    public class FamilyCreateResponseDataModel
    {
        /// <summary>
        ///     子供情報回線番号
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        ///     保護者情報回線番号
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }
    }
}
