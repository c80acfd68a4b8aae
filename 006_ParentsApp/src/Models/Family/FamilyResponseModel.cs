/*
 * Wraps the guardian list reply in a header part and a data part.
 */
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Family
{
    /// <summary>
    /// 保護者情報一覧取得画面インターフェース　戻り値
    /// </summary>
    public class FamilyResponseModel
    {
        /// <summary>
        /// Filled from the "resHeader" key.
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// Filled from the "resData" key into a FamilyResponseDataModel.
        /// </summary>
        [JsonProperty("resData")]
        public FamilyResponseDataModel ResponseData { get; set; }
    }
}
