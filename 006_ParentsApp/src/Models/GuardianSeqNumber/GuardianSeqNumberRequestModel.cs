/*
 * Request body carrying one application kind value, serialized under the "applicationKubun" key.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.GuardianSeqNumber
{
    public class GuardianSeqNumberRequestModel 
    {
        /// <summary>
        ///     端末識別値
        /// </summary>
        [JsonProperty("applicationKubun")]
        public string ApplicationKubun { get; set; }
    }
}
