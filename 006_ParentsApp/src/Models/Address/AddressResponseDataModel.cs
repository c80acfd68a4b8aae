/*
 * Wraps the address master result list, which stays null when the key is missing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ParentsApp.Models.Address
{
    public class AddressResponseDataModel
    {
        [JsonProperty("addressMasterResultList")]
        public IEnumerable<AddressModel> Address { get; set; }
    }
}
