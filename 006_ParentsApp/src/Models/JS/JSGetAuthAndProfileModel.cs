/*
 * Reads two string flags from JSON: the auth state under "authFlag" and the name registration
 * state under "profileNameRegistFlag". Their values are not checked here.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.JS
{
    public class JSGetAuthAndProfileModel
    {
        /// <summary>
        ///     認証状態フラグ
        /// </summary>
        [JsonProperty("authFlag")]
        public string AuthFlag { get; set; }

        /// <summary>
        ///     氏名登録フラグ
        /// </summary>
        [JsonProperty("profileNameRegistFlag")]
        public string ProfileNameRegistFlag { get; set; }
    }
}
