/*
 * Describes one banner display slot read from JSON: its id, title, location code and display
 * seconds, plus the banners shown there. Nesting runs from this slot to BannerModel, then to each
 * banner's approach tag list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ParentsApp.Models.Banner;

namespace ParentsApp.Models.SetBanner
{
    /// <summary>
    /// DisplaySeconds is text, so any timer that uses it must parse it first. BannerList is null
    /// when the JSON omits "bannerList".
    /// </summary>
    public class SetBannerModel
    {
        /// <summary>
        ///     お知らせMgrのバナー表示メンテ表示位置ID
        /// </summary>
        [JsonProperty("setBannerID")]
        public string SetBannerID { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテ表示位置名
        /// </summary>
        [JsonProperty("setBannerTitle")]
        public string SetBannerTitle { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテ表示先コード
        /// </summary>
        [JsonProperty("displayLocation")]
        public string DisplayLocation { get; set; }

        /// <summary>
        ///     お知らせのバナー表示メンテ表示秒数
        /// </summary>
        [JsonProperty("displaySeconds")]
        public string DisplaySeconds { get; set; }

        /// <summary>
        ///     バナー情報
        /// </summary>
        [JsonProperty("bannerList")]
        public IEnumerable<BannerModel> BannerList { get; set; }
    }
}
