/*
 * Maps the all-menu reply into a header and a data block that lists, for each child, menu icon
 * URLs and intro banners. Nesting runs from response to data to child, then to the icon or banner
 * list, each bound by its JsonProperty key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.HomeAllMenu
{
    #region 最上位大項目
    /// <summary>
    /// 全メニュー表示一覧API　戻り値
    /// </summary>
    public class HomeAllMenuResponseModel
    {
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }
        [JsonProperty("resData")]
        public ResponseData ResponseData { get; set; }
    }

    /// <summary>
    /// Its list property is named childrenList in lowercase, matching its JSON key, so callers must
    /// use that spelling.
    /// </summary>
    public class ResponseData
    {
        [JsonProperty("childrenList")]
        public List<MenuChildResponseModel> childrenList { get; set; }
    }
    #endregion

    #region 第二項目（子ども情報）
    /// <summary>
    /// Ties the icon and banner lists to one child through ChildrenSeqNo; either list is null when
    /// its key is absent from the reply.
    /// </summary>
    public class MenuChildResponseModel
    {
        /// <summary>
        /// 子供回線番号
        /// </summary>
        [JsonProperty("childrenSeqNo")]
        public string ChildrenSeqNo { get; set; }

        /// <summary>
        /// メニューアイコン一覧
        /// </summary>
        [JsonProperty("iconURLList")]
        public List<MenuChildIconModel> IconUrlList { get; set; }

        /// <summary>
        /// イントロバナー情報
        /// </summary>
        [JsonProperty("introBannerList")]
        public List<MenuChildBannerModel> IntroBannerList { get; set; }
    }
    #endregion

    #region 第三項目（アイコン）
    /// <summary>
    /// Pairs an icon number with the URL of its image.
    /// </summary>
    public class MenuChildIconModel
    {
        /// <summary>アイコン番号</summary>
        [JsonProperty("iconNo")]
        public string IconNo { get; set; }

        /// <summary>アイコンURL</summary>
        [JsonProperty("iconURL")]
        public string IconUrl { get; set; }
    }
    #endregion

    #region 第四項目（バナー）
    /// <summary>
    /// OrderNo is text, so ordering banners by number needs a parse; a plain string sort puts "10"
    /// before "2".
    /// </summary>
    public class MenuChildBannerModel 
    {
        /// <summary>アイコン番号</summary>
        [JsonProperty("iconNo")]
        public string IconNo { get; set; }

        /// <summary>画像URL</summary>
        [JsonProperty("imageURL")]
        public string ImageUrl { get; set; }

        /// <summary>並び順番号</summary>
        [JsonProperty("orderNo")]
        public string OrderNo { get; set; }
    }
    #endregion
}
