using Newtonsoft.Json;

namespace ParentsApp.Models.Payloads
{
    /// <summary>
    /// Model for push payload
    /// </summary>
    public class PayloadModel
    {
        /// <summary>
        /// Push message type
        /// </summary>
        [JsonIgnore]
        public PushType Type { get; set; } = PushType.Text;

        /// <summary>
        /// Deep link
        /// </summary>
        [JsonProperty("deeplinking")]
        public string Deeplinking { get; set; }

        /// <summary>
        /// Conversion target page
        /// </summary>
        [JsonProperty("page")]
        public string Page { get; set; }

        /// <summary>
        /// Navigation data
        /// </summary>
        [JsonProperty("navigationData")]
        public NavigationData NavigationData { get; set; }

        /// <summary>
        /// applink
        /// applink-like data: page(or P) and either categoryCode(CC) or contentId(CID) (or id)
        /// </summary>
        [JsonProperty("applink")]
        public string Applink { get; set; }

        /// <summary>
        /// Push(body) content to be stored in the app for display on subsequent screens
        /// </summary>
        [JsonIgnore]
        public string Body { get; set; }
    }

    /// <summary>
    /// Model for navigation data
    /// </summary>
    public class NavigationData
    {
        /// <summary>
        /// ItemId
        /// appListDataStoreに記録されるidentifierと一致する
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// Interest code list
        /// </summary>
        [JsonProperty("learning")]
        public IList<string> Learnings { get; set; }

        /// <summary>
        /// Grade code list
        /// </summary>
        [JsonProperty("grade")]
        public IList<string> Grades { get; set; }

        /// <summary>
        /// Genio member type
        /// </summary>
        [JsonProperty("formerMemberKubun")]
        public string FormerMemberKubun { get; set; }

        /// <summary>
        /// Parent serial number
        /// </summary>
        [JsonProperty("ParentSerial")]
        public string ParentSerial { get; set; }

        /// <summary>
        /// Shipping date and time
        /// </summary>
        [JsonProperty("sendDate")]
        public string SendDate { get; set; }

        /// <summary>
        /// Deeplink for in-app
        /// </summary>
        [JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>
        /// Window type when displaying
        /// </summary>
        [JsonProperty("windowType")]
        public string WindowType { get; set; }

        /// <summary>
        /// Customer Number
        /// </summary>
        [JsonProperty("customerNumber")]
        public string CustomerNumber { get; set; }

        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildrenSeqNumber { get; set; }

        /// <summary>
        /// The title of the target page of the conversion for Tealium
        /// アプリ内のnewsDeliveryProcess画面のみタイトル送信
        /// </summary>
        [JsonProperty("tealiumTitle")]
        public string TealiumTitle { get; set; }
    }

    /// <summary>
    /// Model for payload model to be output in log
    /// </summary>
    public class PayloadPrintModel
    {
        /// <summary>
        /// Navigation data
        /// </summary>
        [JsonProperty("navigationData")]
        public NavigationPrintData NavigationData { get; set; }
    }

    /// <summary>
    /// Model for model of navigation data to be printed in log
    /// </summary>
    public class NavigationPrintData
    {
        /// <summary>
        /// Item id
        /// appListDataStoreに記録されるidentifierと一致する
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}
