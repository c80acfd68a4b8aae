/*
 * One daily advice message as received: id, title, open date, message, image URL and an SSO flag,
 * all kept as strings.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Advice
{
    public class AdviceInfoModel
    {
        /// <summary>
        /// メッセージ通し番号
        /// </summary>
        [JsonProperty("dailyMessageId")]
        public string MessageId
        {
            get; set;
        }

        /// <summary>
        /// コンテンツタイトル
        /// </summary>
        [JsonProperty("title")]
        public string Title
        {
            get; set;
        }

        /// <summary>
        /// 公開日時
        /// </summary>
        [JsonProperty("openDate")]
        public string OpenDate
        {
            // OpenDate is not parsed here; callers convert it if they need a date.
            get; set;
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        [JsonProperty("message")]
        public string Message
        {
            get; set;
        }

        [JsonProperty("imageURL")]
        public string ImageURL { get; set; }
        /// <summary>
        /// SSO要否
        /// </summary>
        [JsonProperty("ssoKubun")]
        public string SsoKubun
        {
            // SsoKubun is text, so callers compare its codes as strings.
            get; set;
        }
    }
}
