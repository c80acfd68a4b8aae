using ParentsApp.Models.Base;
using Newtonsoft.Json;

namespace ParentsApp.Models.Child
{
    /// <summary>
    /// 子供情報削除のリクエストモデルクラス
    /// </summary>
    public class ChildDeleteRequestModel
    {
        /// <summary>
        /// 子供採番
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }
    }

    /// <summary>
    /// 子供情報削除のレスポンスモデルクラス
    /// </summary>
    public class ChildDeleteResponseModel
    {
        /// <summary>
        /// ヘッダ情報
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty("resData")]
        public ChildDeleteDataResponseModel ResponseData { get; set; }
    }

    /// <summary>
    /// 子供情報削除のレスポンスデータモデルクラス
    /// </summary>
    public class ChildDeleteDataResponseModel
    {
        /// <summary>
        /// 子供採番
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }
    }

}
