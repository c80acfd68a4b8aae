/*
 * Request body carrying a telephone number and an authentication code for an account update.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Account
{
    public class AccountUpdateRequestModel
    {
        [JsonProperty("telephoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("authenticationCode")]
        public string AuthenticationCode { get; set; }
    }
}
