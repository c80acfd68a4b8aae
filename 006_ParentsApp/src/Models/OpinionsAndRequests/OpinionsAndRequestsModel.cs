using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.OpinionsAndRequests
{
    /// <summary>
    /// Model for Request to "Send Opinions and Requests Before Login"(CS020)
    /// </summary>
    public class OpinionsAndRequestsNoAuthRequestModel
    {
        /// <summary>
        /// Parent serial number
        /// </summary>
        /// <remarks>If it is empty, it is an unregistered user. If it is not empty, it is a member (simple registered user), and opinions and requests are entered before login.</remarks>
        [JsonProperty("guardianSeqNumber")]
        public string GuardianSeqNumber { get; set; }

        /// <summary>
        /// Opinion/Request Category
        /// </summary>
        [JsonProperty("feedBackRequestCategoryKubun")]
        public string FeedBackRequestCategoryKubun { get; set; }

        /// <summary>
        /// Opinions and requests details
        /// </summary>
        [JsonProperty("feedBackRequestDetail")]
        public string FeedBackRequestDetail { get; set; }

        /// <summary>
        /// OS information
        /// </summary>
        [JsonProperty("OS")]
        public string OS { get; set; }

        /// <summary>
        /// Model Name
        /// </summary>
        [JsonProperty("modelName")]
        public string ModelName { get; set; }
    }

    /// <summary>
    /// Model for Request to "Send Opinions and Requests"(CS019)
    /// </summary>
    public class OpinionsAndRequestsRequestModel
    {
        /// <summary>
        /// Opinion/Request Category
        /// </summary>
        [JsonProperty("feedBackRequestCategoryKubun")]
        public string FeedBackRequestCategoryKubun { get;  set; }

        /// <summary>
        /// Feedback details
        /// </summary>
        [JsonProperty("feedBackRequestDetail")]
        public string FeedBackRequestDetail { get; set; }

        /// <summary>
        /// OS information
        /// </summary>
        [JsonProperty("OS")]
        public string OS { get; set; }

        /// <summary>
        /// Model Name
        /// </summary>
        [JsonProperty("modelName")]
        public string ModelName { get; set; }
    }

    /// <summary>
    /// Model for Response to "Send Opinions and Requests"(CS019)
    /// </summary>
    public class OpinionsAndRequestsResponseModel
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
        public OpinionsAndRequestsDataResponseModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model to acquire opinion/request reference number to return to Feedback mail.
    /// </summary>
    public class OpinionsAndRequestsDataResponseModel
    {
        /// <summary>
        /// Opinion/Request Number(Reference)
        /// </summary>
        [JsonProperty("feedBackSeqNumber")]
        public string FeedBackSeqNumber { get; set; }
    }
}
