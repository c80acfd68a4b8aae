/*
 * Holds one education article from the list and search responses and serves as a cell for the
 * virtual list view. Flags and counts stay strings as the server sends them. IsFavorite gives a
 * boolean view over FavoriteFlag: it reads by comparing the flag against the true string and
 * writes by storing one of the two constant strings.
 */
using Newtonsoft.Json;
using ParentsApp.Libs.VirtualListView.Adapter;
using System.Collections.Generic;

namespace ParentsApp.Models.Education
{
    [JsonObject("")]
    /// <summary>
    /// 教育記事のモデル
    /// </summary>
    public class EducationInfoModel : VirtualListCellData
    {
        /// <summary>
        /// These are the favoriteFlag wire values: "0" means not a favorite and "1" means a
        /// favorite.
        /// </summary>
        private const string FavoriteFalseString = "0";
        private const string FavoriteTrueString = "1";

        // コンテンツシリアル（コンテンツの連番）
        [JsonProperty("contentSeqNo")]
        public string ContentSerial { get; set; }

        // コンテンツタイトル
        [JsonProperty("contentTitle")]
        public string Title { get; set; }

        // 記事URL
        [JsonProperty("articleURL")]
        public string ContentUrl { get; set; }

        // サムネイルURL
        [JsonProperty("imageURL")]
        public string ImageUrl { get; set; }

        // 表示開始日
        [JsonProperty("displayStartDate")]
        public string StartDate { get; set; }

        // 新着記事フラグ
        [JsonProperty("newMarkFlag")]
        public string IsNew { get; set; }

        //ピックアップ記事
        [JsonProperty("pickupFlag")]
        public string IsPickup { get; set; }

        //コメント表示フラグ
        [JsonProperty("commentDisplayFlag")]
        public string IsCommentDisplay { get; set; }

        //コメント件数
        [JsonProperty("commentCount")]
        public string CommentCount { get; set; }

        //会員連携フラグ
        [JsonProperty("memberCoordinationFlag")]
        public string MemberCoordinationFlag { get; set; }

        //お気に入りフラグ
        [JsonProperty("favoriteFlag")]
        public string FavoriteFlag { get; set; }

        //アプローチタグ計測リスト
        [JsonProperty("approachTagMeasurementList")]
        public IEnumerable<ApproachTagMeasurementModel> ApproachTagMeasurementList { get; set; }

        public bool IsFavorite
        {
            // Any value other than exactly "1", including null, an empty string or "0", reads as
            // false.
            get => FavoriteFlag == FavoriteTrueString;
            // Setting true stores "1" and false stores "0". A null flag from the server only
            // becomes "0" after an explicit set.
            set => FavoriteFlag = value ? FavoriteTrueString : FavoriteFalseString;
        }
    }
}
