/*
 * Request body with phone number, SMS authentication code and password under their JSON keys.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Account
{
    public class AccountRequestModel
    {
        [JsonProperty("telephoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("authenticationCode")]
        public string SmsAuthCode { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }
    }
}
