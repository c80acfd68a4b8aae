/*
 * Campaign code data from the server: code, sub code, name, the app keyword and its display text,
 * a transition URL and a display target, all strings.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.CampaignCode
{
    /// <summary>
    /// Every property has a public setter so Newtonsoft can fill it from the matching JSON key;
    /// missing keys stay null.
    /// </summary>
    public class CampaignCodeResponseDataModel
    {
        /// <summary>
        /// キャンペーンコード
        /// 例）90000039794
        /// </summary>
        [JsonProperty("campaignCode")]
        public string CampaignCode { get; set; }

        /// <summary>
        /// No format is checked for the sub code; it is stored as received.
        /// </summary>
        [JsonProperty("campaignSubCode")]
        public string CampaignSubCode { get; set; }

        /// <summary>
        /// キャンペーンコード名
        /// 例）キャンペーン
        /// </summary>
        [JsonProperty("campaignCodeName")]
        public string CampaignCodeName { get; set; }

        /// <summary>
        /// アプリ判定キーワード
        /// 例）campaign1
        /// </summary>
        [JsonProperty("applicationKeyword")]
        public string ApplicationKeyword { get; set; }

        /// <summary>
        /// 遷移先URL
        /// </summary>
        [JsonProperty("transitionUrl")]
        public string TransitionUrl { get; set; }

        /// <summary>
        /// アプリ判定キーワード詳細
        /// 例）Webでクリアしたキャンペーン
        /// </summary>
        [JsonProperty("applicationKeywordDisplay")]
        public string ApplicationKeywordDisplay { get; set; }

        /// <summary>
        /// 表示先
        /// 例）web
        /// </summary>
        [JsonProperty("display")]
        public string Display { get; set; }
    }
}
