/*
 * JSON envelope for address results: the shared response header plus AddressResponseDataModel with
 * the address list.
 */
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Address
{
    public class AddressResponseModel
    {
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        [JsonProperty("resData")]
        public AddressResponseDataModel ResponseData { get; set; }
    }
}
