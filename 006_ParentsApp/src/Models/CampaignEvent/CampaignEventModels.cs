/*
 * Maps the JSON exchanged for campaign and event content: a request carrying a prefecture code,
 * interest codes, children and content categories, and a response that wraps a header plus, per
 * child, a list of campaign entries. Each entry keeps its flags, dates and order values as the raw
 * strings sent on the wire, and only the favorite flag gets a typed view through IsFavorite. The
 * JsonProperty names set the wire keys, so C# property names can change without touching the JSON,
 * while changing an attribute string changes what is sent or read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ParentsApp.Common;
using ParentsApp.Models.Base;
using ParentsApp.Models.Child;
using ParentsApp.Models.Types;

namespace ParentsApp.Models.CampaignEvent
{
    /// <summary>
    /// 子供に紐付くキャンペーンイベント情報クラス
    /// </summary>
    public class ChildCampaignModel
    {
        /// <summary>
        /// Wire value written for "not a favorite"; only the setter of IsFavorite produces it.
        /// </summary>
        private const string FavoriteFalseString = "0";
        /// <summary>
        /// Wire value that marks a favorite; it is the only FavoriteFlag value that IsFavorite
        /// reads as true.
        /// </summary>
        private const string FavoriteTrueString = "1";

        /// <summary>
        /// コンテンツシリアル
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string Serial { get; set; }

        /// <summary>
        /// コンテンツカテゴリコード
        /// </summary>
        [JsonProperty("contentCategoryKubun")]
        public string CategoryCode { get; set; }

        /// <summary>
        /// コンテンツＵＲＬ
        /// </summary>
        [JsonProperty("articleURL")]
        public string ContentUrl { get; set; }

        /// <summary>
        /// 画像ＵＲＬ
        /// </summary>
        [JsonProperty("imageURL")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// コンテンツタイトル
        /// </summary>
        [JsonProperty("contentTitle")]
        public string Title { get; set; }

        /// <summary>
        /// コンテンツ詳細
        /// </summary>
        [JsonProperty("contentDetail")]
        public string Content { get; set; }

        /// <summary>
        /// WEB公開日付
        /// </summary>
        [JsonProperty("webOpenDateAndHour")]
        public string ReleaseDate { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        [JsonProperty("displaySeqNo")]
        public string DisplaySerial { get; set; }

        /// <summary>
        /// new表示フラグ
        /// </summary>
        [JsonProperty("newMarkFlag")]
        public string IsNew { get; set; }

        /// <summary>
        /// 表示開始日付
        /// </summary>
        [JsonProperty("displayStartDate")]
        public string StartDate { get; set; }

        /// <summary>
        /// ピックアップフラグ
        /// </summary>
        [JsonProperty("pickupFlag")]
        public string IsPickup { get; set; }

        /// <summary>
        /// メンバー連携フラグ
        /// </summary>
        [JsonProperty("memberCoordinationFlag")]
        public string MemberCoordinationFlag { get; set; }

        /// <summary>
        /// お気に入りフラグ
        /// </summary>
        [JsonProperty("favoriteFlag")]
        public string FavoriteFlag { get; set; }

        /// <summary>
        /// 指標タグ・測定地
        /// </summary>
        [JsonProperty("approachTagMeasurementList")]
        public IEnumerable<ApproachTagMeasurementModel> ApproachTagMeasurementList { get; set; } 

        /// <summary>
        /// Boolean view over FavoriteFlag that stores nothing of its own, so reading and writing it
        /// always go through the string flag and the two stay in step.
        /// </summary>
        public bool IsFavorite
        {
            // Uses exact string equality, so "1" gives true while "0", null, an empty string or
            // "01" all give false.
            get { return this.FavoriteFlag == FavoriteTrueString; }
            // Writing normalizes the flag to one of the two constants; for example, a FavoriteFlag
            // of null becomes "0" after IsFavorite = false and "1" after IsFavorite = true.
            set { this.FavoriteFlag = value ? FavoriteTrueString : FavoriteFalseString; }
        }
    }

    /// <summary>
    /// キャンペーンイベント情報取得用のリクエストモデルクラス
    /// </summary>
    public class CampaignEventRequestModel
    {
        /// <summary>
        /// 都道府県コード
        /// </summary>
        [JsonProperty("prefectureCode")]
        public string PrefCode { get; set; }

        /// <summary>
        /// 興味コードリスト
        /// </summary>
        [JsonProperty("interestCodeList")]
        public List<InterestTypeModel> Interests { get; set; }

        /// <summary>
        /// 子供情報リスト
        /// </summary>
        [JsonProperty("childrenList")]
        public List<ChildRequestModel> Children { get; set; }

        /// <summary>
        /// コンテンツカテゴリモデル
        /// </summary>
        [JsonProperty("contentCategoryList")]
        public List<ContentCategoryModel> ContentCategoryList { get; set; }
    }

    /// <summary>
    /// キャンペーンイベント情報のレスポンスモデルクラス
    /// </summary>
    public class CampaignEventResponseModel
    {
        /// <summary>
        /// ヘッダ情報
        /// </summary>
        [JsonProperty("ResHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty("ResData")]
        public CampaignEventResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// キャンペーンイベント情報のレスポンスデータモデルクラス
    /// </summary>
    public class CampaignEventResponseDataModel
    {
        /// <summary>
        /// 子供情報とお知らせ情報のリスト
        /// </summary>
        [JsonProperty("childList")]
        public List<ChildrenCampaignModel> Children { get; set; }
    }

    /// <summary>
    /// 子供情報クラス
    /// </summary>
    public class ChildrenCampaignModel
    {
        /// <summary>
        /// 子供採番
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        /// キャンペーンイベント情報リスト
        /// </summary>
        [JsonProperty("campaignEventList")]
        public List<ChildCampaignModel> Campaigns { get; set; }
    }

    /// <summary>
    /// Wraps a single category string so the request's ContentCategoryList serializes as an array
    /// of objects such as {"contentCategory": value} rather than as plain strings.
    /// </summary>
    public class ContentCategoryModel
    {
        /// <summary>
        /// Key name inside each element of the request's "contentCategoryList" array.
        /// </summary>
        [JsonProperty("contentCategory")]
        public string ContentCategory { get; set; }
    }
}
