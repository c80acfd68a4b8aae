using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Comment
{
    /// <summary>
    /// コメントへのいいね！のリクエストモデルクラス
    /// </summary>
    public class CommentLikedRequestModel 
    {
        /// <summary>
        /// コメント採番
        /// </summary>
        [JsonProperty("commentSeqNumber")]
        public string CommentSerial { get; set; }

        /// <summary>
        /// 保護者採番
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        /// <summary>
        /// いいね状態
        /// </summary>
        [JsonProperty("likeState")]
        public string LikedStatus { get; set; }
    }
    
    /// <summary>
    /// コメントへのいいね！のレスポンスモデルクラス
    /// </summary>
    public class CommentLikedResponseModel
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
        public CommentLikedResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// コメントへのいいね！のレスポンスデータモデルクラス
    /// </summary>
    public class CommentLikedResponseDataModel
    {
        /// <summary>
        /// コメント採番
        /// </summary>
        [JsonProperty("commentSeqNumber")]
        public string CommentSerial { get; set; }

        /// <summary>
        ///  いいね数
        /// </summary>
        [JsonProperty("likeCount")]
        public string LikedCount { get; set; }
    }

}
