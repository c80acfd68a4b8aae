using System.Collections.Generic;
using ParentsApp.Common;
using ParentsApp.Models.Base;
using Newtonsoft.Json;
using ParentsApp.Extensions;

namespace ParentsApp.Models.Comment
{
    /// <summary>
    /// コメント一覧情報モデルクラス
    /// </summary>
    public class CommentListModel
    {
        /// <summary>
        /// コメント採番
        /// </summary>
        [JsonProperty("commentSeqNumber")]
        public string CommentSerial { get; set; }

        /// <summary>
        /// コンテンツ採番
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSerial { get; set; }

        /// <summary>
        /// コンテンツタイトル
        /// </summary>
        [JsonProperty("contentTitle")]
        public string ContentTitle { get; set; }

        /// <summary>
        /// コンテンツ公開終了状態
        /// </summary>
        [JsonProperty("contentOpenStatus")]
        public string ContentOpenStatus { get; set; }

        /// <summary>
        /// プロフィール名
        /// </summary>
        [JsonProperty("profileName")]
        public string ProfileName { get; set; }

        /// <summary>
        /// 都道府県コード
        /// </summary>
        [JsonProperty("prefectureCode")]
        public string PrefCode { get; set; }

        /// <summary>
        /// 学年
        /// </summary>
        [JsonProperty("gradeCodeList")]
        public IEnumerable<string> GradeCodeList { get; set; }

        /// <summary>
        /// コメント投稿日時　表示用
        /// </summary>
        [JsonProperty("commentDispTime")]
        public string CommentedDateForDisplay { get; set; }

        /// <summary>
        /// コメント投稿日時
        /// </summary>
        [JsonProperty("commentDate")]
        public string CommentedDate { get; set; }

        /// <summary>
        /// いいね済フラグ
        /// </summary>
        [JsonProperty("likeDoneFlag")]
        public string IsLiked { get; set; }

        /// <summary>
        /// いいね数
        /// </summary>
        [JsonProperty("likeCount")]
        public string LikedCount { get; set; }

        /// <summary>
        ///  自分のコメントフラグ
        /// </summary>
        [JsonProperty("selfPostFlag")]
        public string IsCommentedMyself { get; set; }

        /// <summary>
        /// 都道府県・学年のマーク（食べ物マークの表示）フラグ
        /// </summary>
        [JsonProperty("prefectureGradeDispFlag")]
        public string IsDisplayedPrefAndGrade { get; set; }

        /// <summary>
        /// コメント本文
        /// </summary>
        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// 通報済みフラグ
        /// </summary>
        [JsonProperty("violationCommentFlag")]
        public string ViolationCommentFlag { get; set; }
    }

    /// <summary>
    /// コメント一覧の検索用リクエストモデルクラス
    /// </summary>
    public class CommentListRequestModel 
    {
        /// <summary>
        /// 情報提供コンテンツシリアル番号
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string EducationInfoContentSerial { get; set; }

        /// <summary>
        /// 保護者採番
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        /// <summary>
        /// 都道府県コードのリスト
        /// </summary>
        [JsonProperty("prefectureCodeList")]
        public List<PrefCode> PrefCodeList { get; set; }

        /// <summary>
        /// 学年のリスト
        /// </summary>
        [JsonProperty("gradeCodeList")]
        public List<GradeCode> GradeCodeList { get; set; }

        /// <summary>
        /// ソート順
        /// </summary>
        [JsonProperty("sortOrderType")]
        public string SortType { get; set; }

        /// <summary>
        /// 自分の投稿フラグ
        /// </summary>
        [JsonProperty("myCommentFlag")]
        public string IsCommentedMyself { get; set; }

        /// <summary>
        /// スクロール件数
        /// </summary>
        [JsonProperty("scrollCount")]
        public string ScrolledCount { get; set; }

        /// <summary>
        /// 検索表示上の最下行コメント採番
        /// </summary>
        [JsonProperty("lastRowCommentSeqNumber")]
        public string LastRowCommentSerial { get; set; }

        /// <summary>
        /// 検索表示上の最下行いいね数
        /// </summary>
        [JsonProperty("lastRowLikeCount")]
        public string LastRowLikeCount { get; set; }
    }

    /// <summary>
    /// 都道府県モデルクラス
    /// </summary>
    public class PrefCode
    {
        /// <summary>
        /// 都道府県
        /// </summary>
        [JsonProperty("prefectureCode")]
        public string Value { get; set; }
    }
    
    /// <summary>
    /// 学年モデルクラス
    /// </summary>
    public class GradeCode
    {
        /// <summary>
        /// 学年
        /// </summary>
        [JsonProperty("gradeCode")]
        public string Value { get; set; }
    }

    /// <summary>
    /// コメント一覧のレスポンスモデルクラス
    /// </summary>
    public class CommentListResponseModel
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
        public CommentListResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// コメント一覧のレスポンスデータモデルクラス
    /// </summary>
    public class CommentListResponseDataModel
    {
        /// <summary>
        /// 件数
        /// </summary>
        [JsonProperty("searchResultCount")]
        public string CommentCount { get; set; }

        /// <summary>
        /// 全件返却フラグ
        /// </summary>
        [JsonProperty("allRecordReturnFlag")]
        public string AllRecordReturnFlag { get; set; }

        /// <summary>
        /// 投稿済フラグ
        /// </summary>
        [JsonProperty("postDoneFlag")]
        public string IsCommentedMyself { get; set; }

        /// <summary>
        /// コメント情報リスト
        /// </summary>
        [JsonProperty("commentInfoList")]
        public IEnumerable<CommentListModel> CommentList { get; set; }
    }
}
