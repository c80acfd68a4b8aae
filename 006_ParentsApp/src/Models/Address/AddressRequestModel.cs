/*
 * Address request carrying a zip code and an address code; it inherits the fixed applicationKubun
 * field from RequestBaseModel.
 */
using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Address
{
    public class AddressRequestModel : RequestBaseModel
    {
        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }
    
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }
    }
}
