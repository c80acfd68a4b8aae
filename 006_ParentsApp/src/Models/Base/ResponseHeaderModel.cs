/*
 * Header shared by the API response envelopes here: return code, error code and error message
 * strings.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Base
{
    public class ResponseHeaderModel
    {
        [JsonProperty("returnCode")]
        public string ReturnCode { get; set; }

        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
