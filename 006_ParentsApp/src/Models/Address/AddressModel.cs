/*
 * One address master entry read from JSON: kanji address name, prefecture, city and address codes,
 * and zip code, all as strings.
 */
using Newtonsoft.Json;

namespace ParentsApp.Models.Address
{
    public class AddressModel
    {
        [JsonProperty("setKanjiAddressName")]
        public string Address { get; set; }

        [JsonProperty("prefectureCode")]
        public string PrefCode { get; set; }

        [JsonProperty("shiKuGunCode")]
        public string CityCode { get; set; }

        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }
    }
}
