/*
 * One child entry of the main registration request body.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Account
{
    public class AccountMainRegistrationChildModel
    {

        [JsonProperty("aplChildrenSeqNumber")]
        public string AppSerial { get; set; }

        [JsonProperty("nickname")]
        public string NickName { get; set; }

        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }

        /// <summary>
        /// Holds the style code string, even though the property is named StyleType.
        /// </summary>
        [JsonProperty("styleCode")]
        public string StyleType { get; set; }
    }
}
