using System.Collections.Generic;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Libs.VirtualListView.Adapter;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Community
{
    /// <summary>
    /// コミュニティ投稿モデル
    /// </summary>
    [JsonObject("")]
    public class CommunityInfoModel : VirtualListCellData
    {
        /// <summary>
        /// 投稿シリアル
        /// </summary>
        [JsonProperty("questionSqNo")]
        public int QuestionSeqNo { get; set; }

        /// <summary>
        /// 相談番号
        /// </summary>
        [JsonProperty("questionId")]
        public string QuestionId { get; set; }

        /// <summary>
        /// 保護者シリアル
        /// </summary>
        [JsonProperty("gurdianSqNo")]
        public int GuardianSeqNo { get; set; }

        /// <summary>
        /// 相談カテゴリ
        /// </summary>
        [JsonProperty("questionCtg")]
        public string QuestionCtg { get; set; }

        /// <summary>
        /// 都道府県コード
        /// </summary>
        [JsonProperty("pref")]
        public string Pref { get; set; }

        /// <summary>
        /// 学年コード
        /// </summary>
        [JsonProperty("grade")]
        public string Grade { get; set; }

        /// <summary>
        /// 都道府県・学年表示フラグ
        /// </summary>
        [JsonProperty("prefectureGradeDispFlag")]
        public string PrefectureGradeDispFlag { get; set; }

        /// <summary>
        /// プロフィール名
        /// </summary>
        [JsonProperty("profileName")]
        public string ProfileName { get; set; }

        /// <summary>
        /// アカウント表示区分
        /// </summary>
        [JsonProperty("accountCtg")]
        public string AccountCtg { get; set; }

        /// <summary>
        /// コメント件数
        /// </summary>
        [JsonProperty("replyCount")]
        public int ReplyCount { get; set; }

        /// <summary>
        /// 投稿時間
        /// </summary>
        [JsonProperty("questionDate")]
        public string QuestionDate { get; set; }

        /// <summary>
        /// 投稿時間　表示用
        /// </summary>
        [JsonProperty("questionDateDisp")]
        public string QuestionDateDisp { get; set; }

        /// <summary>
        /// ラベル
        /// </summary>
        [JsonProperty("label")]
        public string Label { get; set; }

        /// <summary>
        /// 文章
        /// </summary>
        [JsonProperty("questionText")]
        public string QuestionText { get; set; }

        /// <summary>
        /// いいね数
        /// </summary>
        [JsonProperty("favoriteCount")]
        public int FavoriteCount { get; set; }

        /// <summary>
        /// 初投稿・新投稿表示フラグ
        /// </summary>
        [JsonProperty("firstQuestionDispFlag")]
        public string FirstQuestionDispFlag { get; set; }

        /// <summary>
        /// ハッシュタグ一覧
        /// </summary>
        [JsonProperty("tagList")]
        public List<string> TagList { get; set; }

        /// <summary>
        /// 回答待ち表示フラグ
        /// </summary>
        public bool IsVisibleWaitingForQuestion
        {
            // Derived on each read from QuestionCtg and ReplyCount, so it needs no backing field
            // or change notification of its own. It has no JsonProperty, but Newtonsoft.Json still
            // writes public read-only properties under their own name when this model is
            // serialized. It is never read back from JSON.
            get
            {
                // Category "08" never shows the waiting mark, however many replies it has. Any
                // other category shows it only at zero replies. A null QuestionCtg is not "08", so
                // it follows ReplyCount alone. A missing "replyCount" in the JSON leaves
                // ReplyCount at 0, so such a post shows as waiting. For example, category "03"
                // with ReplyCount 0 gives true, with 1 gives false, and category "08" with 0 gives
                // false.
                return !(this.QuestionCtg == "08") && this.ReplyCount == 0;
            }
        }
    }

    /// <summary>
    /// 相談一覧の検索用リクエストモデルクラス
    /// </summary>
    public class CommunityListRequestModel 
    {
        /// <summary>
        /// キーワードリスト
        /// </summary>
        [JsonProperty("keywordList")]
        public List<string> KeywordList { get; set; }

        /// <summary>
        /// 都道府県リスト
        /// </summary>
        [JsonProperty("preList")]
        public List<string> PreList { get; set; }

        /// <summary>
        /// 学年・年代リスト
        /// </summary>
        [JsonProperty("gradeList")]
        public List<string> GradeList { get; set; }

        /// <summary>
        /// ソート区分
        /// </summary>
        [JsonProperty("sort")]
        public string Sort { get; set; }

        /// <summary>
        /// 相談区分
        /// </summary>
        [JsonProperty("category")]
        public string Category { get; set; }

        /// <summary>
        /// スクロール件数
        /// </summary>
        [JsonProperty("scrollCount")]
        public string ScrollCount { get; set; }

        /// <summary>
        /// 検索表示上の最下行最終相談シリアル採番
        /// </summary>
        [JsonProperty("lastRowQuestionSeqNo")]
        public string LastRowQuestionSeqNo { get; set; }

        /// <summary>
        /// 検索表示上の最下行コメント数
        /// </summary>
        [JsonProperty("lastRowReplyCount")]
        public string LastRowReplyCount { get; set; }

    }

    /// <summary>
    /// 相談一覧取得のレスポンスモデルクラス
    /// </summary>
    public class CommunityListResponseModel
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
        public CommunityListResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// 相談一覧取得のレスポンスデータモデルクラス
    /// </summary>
    public class CommunityListResponseDataModel
    {
        /// <summary>
        /// 件数
        /// </summary>
        [JsonProperty("count")]
        public int Count { get; set; }

        /// <summary>
        /// 相談一覧
        /// </summary>
        [JsonProperty("questionList")]
        public IList<CommunityInfoModel> QuestionList { get; set; }
    }

}
