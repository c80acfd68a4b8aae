using Newtonsoft.Json;

namespace ParentsApp.Models.Auth
{
    /// <summary>
    /// Request the ATLAS SSO API model
    /// </summary>
    public class SsoKeyRequestModel
    {
        /// <summary>
        /// JSON keys are lower-case and snake_case to match the SSO API, not the app's camel-case
        /// models.
        /// </summary>
        [JsonProperty("sessionid")]
        public string SessionId { get; set; }

        /// <summary>
        /// Taken from the session result's AuthId.
        /// </summary>
        [JsonProperty("authid")]
        public string AuthId { get; set; }

        /// <summary>
        /// Application Id, is application ID of the transit destination the user want.
        /// Example: COMM, UMEC, CHRO, etc...
        /// </summary>
        [JsonProperty("app_id")]
        public string AppId { get; set; }
    }
}
