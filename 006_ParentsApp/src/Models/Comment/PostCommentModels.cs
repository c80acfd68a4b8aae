using System.Collections.Generic;
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Comment
{
    /// <summary>
    /// コメント投稿のリクエストモデルクラス
    /// </summary>
    public class PostCommentRequestModel 
    {
        /// <summary>
        /// Education Content Number
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string EducationInfoContentSerial { get; set; }

        /// <summary>
        /// コメント内容
        /// </summary>
        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// プロフィール名
        /// </summary>
        [JsonProperty("profileName")]
        public string ProfileName { get; set; }

        /// <summary>
        /// 都道府県コード
        /// </summary>
        [JsonProperty("prefectureCode")]
        public string PrefectureCode { get; set; }
        
        /// <summary>
        /// 都道府県・学年一致フラグ
        ///  0 : 出力しない
        ///  1 : 出力する
        /// </summary>
        [JsonProperty("prefectureGradeDispFlag")]
        public string PrefectureGradeDispFlag { get; set; }

        /// <summary>
        /// 子供リスト
        /// </summary>
        [JsonProperty("childrenList")]
        public List<Childrenlist> ChildrenList { get; set; } 
    }
    
    /// <summary>
    /// 子供モデルクラス
    /// </summary>
    public class Childrenlist
    {
        /// <summary>
        /// 子供採番
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }
        
        /// <summary>
        /// 対象する学年
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string GradeCode { get; set; }
    }

    /// <summary>
    /// コメント投稿のレスポンスモデルクラス
    /// </summary>
    public class PostCommentResponseModel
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
        public PostCommentResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// コメント投稿のレスポンスデータモデルクラス
    /// </summary>
    public class PostCommentResponseDataModel
    {
        /// <summary>
        /// コメント番号
        /// </summary>
        [JsonProperty("commentSeqNumber")]
        public string CommentNumber { get; set; }
    }
}
