using System.Collections.Generic;
using Newtonsoft.Json;
using ParentsApp.Models.SetBanner;

namespace ParentsApp.Models.Home
{
    /// <summary>
    /// ホーム情報一覧テーブルデータモデル　子供情報リスト
    /// </summary>
    public class HomeInfoChildrenResponseModel
    {
        /// <summary>
        ///     子供回線番号
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildrenSeqNumber { get; set; }

        /// <summary>
        ///     緊急メンテ情報一覧
        /// </summary>
        [JsonProperty("emergencyNoticeList")]
        public List<EmergencyNoticeModel> EmergencyNoticeList { get; set; }

        /// <summary>
        ///     バナーメンテ情報一覧
        /// </summary>
        [JsonProperty("setBannerList")]
        public IEnumerable<SetBannerModel> SetBannerList { get; set; }

        /// <summary>
        /// ショートカットメニュー一覧
        /// </summary>
        [JsonProperty("shortcutMenuList")]
        public List<ShortcutMenuModel> ShortcutMenuList { get; set; }
    }
}
