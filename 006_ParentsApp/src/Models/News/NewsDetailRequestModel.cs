using Newtonsoft.Json;

namespace ParentsApp.Models.News
{
    /// <summary>
    /// Model for Request to "Interests and Grade Match News List Acquisition (News Details)"(CS012)
    /// </summary>
    public class NewsDetailRequestModel
    {
        /// <summary>
        /// Parent serial number
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        /// <summary>
        /// Content Sequence Number
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSerial { get; set; }
    }
}
