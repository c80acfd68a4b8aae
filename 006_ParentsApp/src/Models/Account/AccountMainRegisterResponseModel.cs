/*
 * JSON envelope for the main-registration reply: the shared response header plus the registration
 * result data.
 */
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Account
{
    public class AccountMainRegisterResponseModel
    {
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        [JsonProperty("resData")]
        public MainRegisterResponseDataModel ResponseData { get; set; }
    }
}
