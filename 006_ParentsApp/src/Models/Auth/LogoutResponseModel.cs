/*
 * Logout reply with a result string and a result code string.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Auth
{
    public class LogoutResponseModel
    {
        [JsonProperty("result")]
        public string Result { get; set; }

        [JsonProperty("resultcode")]
        public string ResultCode { get; set; }
    }
}
