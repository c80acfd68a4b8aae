using Newtonsoft.Json;
using ParentsApp.Models.Base;
using ParentsApp.Models.Child;

namespace ParentsApp.Models.News
{
    /// <summary>
    /// Model for Request to "Get Information and Grade Match News List" (CS015)
    /// </summary>
    public class NewsRequestModel
    {
        /// <summary>
        /// Parent serial number
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        /// <summary>
        /// Prefecture code
        /// </summary>
        [JsonProperty("prefectureCode")]
        public string PrefCode { get; set; }

        /// <summary>
        /// Interests
        /// </summary>
        [JsonProperty("interestCodeList")]
        public List<InterestTypeModel> Interests { get; set; }

        /// <summary>
        /// Child Information
        /// </summary>
        [JsonProperty("childrenList")]
        public List<ChildRequestModel> Children { get;  set; }
    }

    /// <summary>
    /// Model for Response to "Get Information and Grade Match News List" (CS015)
    /// </summary>
    public class NewsResponseModel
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
        public NewsResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model children News in Response to "Obtain Interests and Grade Matching News List" (CS015)
    /// </summary>
    public class NewsResponseDataModel
    {
        /// <summary>
        /// Children List
        /// </summary>
        [JsonProperty("childrenList")]
        public List<ChildNewsModel> Children { get; set; }
    }

    /// <summary>
    /// Model for News in Children in Response to "Obtain Interests and Grade Matching News List" (CS015)
    /// </summary>
    public class ChildNewsModel
    {
        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        /// News List
        /// </summary>
        [JsonProperty("noticeList")]
        public List<NewsModel> News { get; set; }
    }

    /// <summary>
    /// Model for News in Response to "Obtain Interest and Grade Match News List" (CS015)
    /// </summary>
    public class NewsModel
    {
        /// <summary>
        /// Content sequence number
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string Serial { get; set; }

        /// <summary>
        /// Content type code
        /// </summary>
        [JsonProperty("contentCategoryKubun")]
        public string ContentTypeCode { get; set; }

        /// <summary>
        /// Notice Category 01
        /// </summary>
        [JsonProperty("noticeCategory01")]
        public string NoticeCategory01 { get; set; }

        /// <summary>
        /// Notice Category 02
        /// </summary>
        [JsonProperty("noticeCategory02")]
        public string NoticeCategory02 { get; set; }

        /// <summary>
        /// Notice Category 03
        /// </summary>
        [JsonProperty("noticeCategory03")]
        public string NoticeCategory03 { get; set; }

        /// <summary>
        /// Notice Category 04
        /// </summary>
        [JsonProperty("noticeCategory04")]
        public string NoticeCategory04 { get; set; }

        /// <summary>
        /// Notice Category 05
        /// </summary>
        [JsonProperty("noticeCategory05")]
        public string NoticeCategory05 { get; set; }

        /// <summary>
        /// Notice Category 06
        /// </summary>
        [JsonProperty("noticeCategory06")]
        public string NoticeCategory06 { get; set; }

        /// <summary>
        /// Notice Category 07
        /// </summary>
        [JsonProperty("noticeCategory07")]
        public string NoticeCategory07 { get; set; }

        /// <summary>
        /// Notice Category 08
        /// </summary>
        [JsonProperty("noticeCategory08")]
        public string NoticeCategory08 { get; set; }

        /// <summary>
        /// Notice Category 09
        /// </summary>
        [JsonProperty("noticeCategory09")]
        public string NoticeCategory09 { get; set; }

        /// <summary>
        /// Notice Category 10
        /// </summary>
        [JsonProperty("noticeCategory10")]
        public string NoticeCategory10 { get; set; }

        /// <summary>
        /// News Title
        /// </summary>
        [JsonProperty("contentTitle")]
        public string Title { get; set; }

        /// <summary>
        /// News Details
        /// </summary>
        [JsonProperty("noticeDetail")]
        public string Content { get; set; }

        /// <summary>
        /// Image URL
        /// </summary>
        [JsonProperty("imageURL")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// Notification Date and Time
        /// </summary>
        [JsonProperty("applicationDisplayStartDateHour")]
        public string NotifyDate { get; set; }

        /// <summary>
        /// Display sequence number
        /// </summary>
        [JsonProperty("displaySeqNo")]
        public string DisplaySerial { get; set; }

        /// <summary>
        /// Important matter flag
        /// </summary>
        [JsonProperty("essentialFlag")]
        public string IsNonTrivial { get; set; }

        /// <summary>
        /// Is it already viewed? 0: Not viewed 1: Viewed
        /// </summary>
        [JsonProperty("readFlag")]
        public string IsRead { get; set; }
        
        /// <summary>
        /// Approach tag measurement list
        /// </summary>
        [JsonProperty("approachTagMeasurementList")]
        public IEnumerable<ApproachTagMeasurementModel> ApproachTagMeasurementList { get; set; }
    }
}
