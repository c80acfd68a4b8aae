/*
 * JSON envelope pairing the shared response header with data holding the guardian sequence number.
 */
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Account
{
    public class AccountResponseModel
    {
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        [JsonProperty("resData")]
        public ResponseDataModel ResponseData { get; set; }
    }
}
