/*
 * Holds one banner entry read from JSON through Newtonsoft.Json, where each JsonProperty name maps
 * a JSON key to a property; SetBannerModel carries a list of these in its BannerList.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ParentsApp.Models.Banner
{
    /// <summary>
    /// Every scalar value stays a string, DisplayOrder included, so ordering banners by number
    /// needs a parse first. ApproachTagMeasurementList stays null when the JSON omits its key,
    /// because Newtonsoft.Json leaves unmatched properties at their default.
    /// </summary>
    public class BannerModel
    {
        /// <summary>
        ///     お知らせMgrのバナー表示メンテバナーID
        /// </summary>
        [JsonProperty("bannerID")]
        public string BannerID { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテタイトル
        /// </summary>
        [JsonProperty("bannerTitle")]
        public string BannerTitle { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテ表示順
        /// </summary>
        [JsonProperty("displayOrder")]
        public string DisplayOrder { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテプロトコル種別
        /// </summary>
        [JsonProperty("materialType")]
        public string MaterialType { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテ画像URL
        /// </summary>
        [JsonProperty("bannerURL")]
        public string BannerUrl { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテ遷移先ウィンドウ区分
        /// </summary>
        [JsonProperty("windowType")]
        public string WindowType { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテ遷移先URL
        /// </summary>
        [JsonProperty("linkURL")]
        public string LinkURL { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテ会員連携区分
        /// </summary>
        [JsonProperty("memberCoordinationFlag")]
        public string MemberCoordinationFlag { get; set; }

        /// <summary>
        ///     アプローチタグ計測情報
        /// </summary>
        [JsonProperty("approachTagMeasurementList")]
        public IEnumerable<ApproachTagMeasurementModel> ApproachTagMeasurementList { get; set; }
    }
}
