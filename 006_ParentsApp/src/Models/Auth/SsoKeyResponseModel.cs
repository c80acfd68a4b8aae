using Newtonsoft.Json;

namespace ParentsApp.Models.Auth
{
    /// <summary>
    /// Response the ATLAS SSO API model
    /// </summary>
    public class SsoKeyResponseModel
    {
        /// <summary>
        /// Result of the one-time key request; OnetimeId is passed on through SsoRequestModel.
        /// </summary>
        [JsonProperty("result")]
        public string Result { get; set; }

        /// <summary>
        /// Kept as a raw string and compared by the callers.
        /// </summary>
        [JsonProperty("resultcode")]
        public string ResultCode { get; set; }

        /// <summary>
        /// Feeds SsoRequestModel.OnetimeId.
        /// </summary>
        [JsonProperty("onetimeid")]
        public string OnetimeId { get; set; }
    }
}
