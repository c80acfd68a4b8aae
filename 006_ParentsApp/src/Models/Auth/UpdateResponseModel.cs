using Newtonsoft.Json;
using System.Collections.Generic;

namespace ParentsApp.Models.Auth
{
    /// <summary>
    /// Same shape as SessionResponseModel minus LoginId. AuthId can be null here.
    /// </summary>
    public class UpdateResponseModel
    {
        /// <summary>
        /// Raw result string from the update call.
        /// </summary>
        [JsonProperty("result")]
        public string Result { get; set; }

        /// <summary>
        /// User id, is unknown filed
        /// UserId is email or phone number the route to login
        /// </summary>
        [JsonProperty("userid")]
        public string UserId { get; set; }

        /// <summary>
        /// Kept as a string, matching SessionResponseModel.
        /// </summary>
        [JsonProperty("resultcode")]
        public string ResultCode { get; set; }

        /// <summary>
        /// May be null when the server sends no "session" array.
        /// </summary>
        [JsonProperty("session")]
        public List<SessionModel> Sessions { get; set; }

        /// <summary>
        /// Certification id, update result don't have, but Session result always have authid
        /// </summary>
        [JsonProperty("authid")]
        public string AuthId { get; set; }
    }
}
