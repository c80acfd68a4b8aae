using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.News
{
    /// <summary>
    /// Model for Request to "Get Webcommunm News"(WC001)
    /// </summary>
    public class CommunityNoticeRequestModel
    {
        /// <summary>
        /// scroll count
        /// </summary>
        [JsonProperty("scrollCount")]
        public string ScrollCount { get; set; }

        /// <summary>
        /// Serial number of the last notification in the page if scrollable
        /// </summary>
        [JsonProperty("lastRowNoticeSeqNumber")]
        public string LastRowNoticeSeqNumber { get; set; }

        /// <summary>
        /// First Fetch Counter
        /// </summary>
        [JsonProperty("firstFetchCount")]
        public string FirstFetchCount { get; set; }
    }

    /// <summary>
    /// Model for Response to "Get Webcommunm News"(WC001)
    /// </summary>
    public class CommunityNoticeResponseModel
    {
        /// <summary>
        /// Response header
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// Response data
        /// </summary>
        [JsonProperty("resData")]
        public CommunityNoticeResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model for News in Response to "Acquire Web Community News List"(WC001)
    /// </summary>
    public class CommunityNoticeResponseDataModel
    {
        /// <summary>
        /// All data acquisition completion flag 0: There is acquired data >0: All data acquisition has been completed
        /// </summary>
        [JsonProperty("allRecordReturnFlag")]
        public string AllRecordReturnFlag { get; set; }

        /// <summary>
        /// News List
        /// </summary>
        [JsonProperty("communityNoticeList")]
        public List<CommunityNoticeModel> CommunityNoticeList { get; set; }
    }

    /// <summary>
    /// Model for Response json conversion to "Get Web Community News"(WC001)
    /// </summary>
    public class CommunityNoticeModel
    {
        /// <summary>
        /// Notification Sequence Number
        /// </summary>
        [JsonProperty("noticeSeqNumber")]
        public string NoticeSeqNumber { get; set; }

        /// <summary>
        /// Notice Category
        /// </summary>
        [JsonProperty("noticeCategory")]
        public string NoticeCategory { get; set; }

        /// <summary>
        /// Questionnaire Sequence No
        /// </summary>
        [JsonProperty("questionSeqNo")]
        public string QuestionSeqNo { get; set; }

        /// <summary>
        /// Question ID
        /// </summary>
        [JsonProperty("questionId")]
        public string QuestionId { get; set; }

        /// <summary>
        /// Question
        /// </summary>
        [JsonProperty("question")]
        public string Question { get; set; }

        /// <summary>
        /// Answer Sequence No
        /// </summary>
        [JsonProperty("replySeqNo")]
        public string ReplySeqNo { get; set; }

        /// <summary>
        /// Questionnaire Date
        /// </summary>
        [JsonProperty("noticeDate")]
        public string NoticeDate { get; set; }

        /// <summary>
        /// Questionare Observation Date and Time
        /// </summary>
        [JsonProperty("noticeDispTime")]
        public string NoticeDispTime { get; set; }

        /// <summary>
        /// Whether the question has been answered, 0: Not answered, 1: Answered
        /// </summary>
        [JsonProperty("communityReadFlag")]
        public string CommunityReadFlag { get; set; }
    }
}
