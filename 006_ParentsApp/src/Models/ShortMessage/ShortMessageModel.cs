using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.ShortMessage
{
    /// <summary>
    /// Model for Request to send or check the authentication code. The code goes to the phone
    /// number by SMS, or to the e-mail address when only that is given.
    /// </summary>
    public class ShortMessageRequestModel : RequestBaseModel
    {
        /// <summary>
        /// Phone number
        /// </summary>
        [JsonProperty("telephoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Email address
        /// </summary>
        [JsonProperty("mailAddress")]
        public string Email { get; set; }

        /// <summary>
        /// Authentication code; left out when a code is requested
        /// </summary>
        [JsonProperty("authenticationCode")]
        public string SmsAuthCode { get; set; }
    }

    /// <summary>
    /// Model for Response to send or check the authentication code
    /// </summary>
    public class ShortMessageResponseModel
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
        public ShortMessageResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model for response data to send or check the authentication code
    /// </summary>
    public class ShortMessageResponseDataModel
    {
        /// <summary>
        /// Result status, one of the ResultType values: "1" valid, "0" invalid, "2" locked
        /// </summary>
        [JsonProperty("resultStatus")]
        public string Status { get; set; }
    }
}
