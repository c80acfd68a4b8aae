using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Comment
{
    /// <summary>
    /// コメント削除のリクエストモデルクラス
    /// </summary>
    public class CommentDeleteRequestModel
    {
        /// <summary>
        /// コメント採番
        /// </summary>
        [JsonProperty("commentSeqNumber")]
        public string CommentSeqNumber { get; set; }
    }

    /// <summary>
    /// コメント削除のレスポンスモデルクラス
    /// </summary>
    public class CommentDeleteResponseModel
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
        public CommentDeleteResponseDataModel ResponseData { get; set; }
    }
    
    /// <summary>
    /// コメント削除のレスポンスデータモデルクラス
    /// </summary>
    public class CommentDeleteResponseDataModel
    {
        /// <summary>
        /// コメント採番
        /// </summary>
        [JsonProperty("commentSeqNumber")]
        public string CommentSerial { get; set; }
    }

}
