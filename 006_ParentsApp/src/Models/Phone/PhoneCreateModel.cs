using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Phone
{
    /// <summary>
    /// Model for Request to "Phone Number Registration"
    /// </summary>
    public class PhoneRequestModel : RequestBaseModel
    {
        /// <summary>
        /// Phone number
        /// </summary>
        [JsonProperty("telephoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Authentication code
        /// </summary>
        [JsonProperty("authenticationCode")]
        public string SmsAuthCode { get; set; }
    }

    /// <summary>
    /// Model for Response to "Phone Number Registration"
    /// </summary>
    public class PhoneCreatedResponseModel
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
        public PhoneCreatedResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model for response data to "Phone Number Registration"
    /// </summary>
    public class PhoneCreatedResponseDataModel
    {
        /// <summary>
        /// Parent serial number
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }
    }
}
