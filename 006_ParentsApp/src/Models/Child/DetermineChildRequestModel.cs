using Newtonsoft.Json;

namespace ParentsApp.Models.Child
{
    /// <summary>
    /// Model for child determination request to "Consideration of Whether to Register to Child"(CS034)
    /// </summary>
    public class DetermineChildRequestModel
    {
        /// <summary>
        /// First name
        /// </summary>
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Sir name
        /// </summary>
        [JsonProperty("familyName")]
        public string FamilyName { get; set; }

        /// <summary>
        /// First name (Kana)
        /// </summary>
        [JsonProperty("kanaFirstName")]
        public string FirstNameKana { get; set; }

        /// <summary>
        /// Family name (Kana)
        /// </summary>
        [JsonProperty("kanaFamilyName")]
        public string FamilyNameKana {  get; set; }

        /// <summary>
        /// Birthday
        /// </summary>
        [JsonProperty("birthday")]
        public string Birthday { get; set; }

        /// <summary>
        /// ZIP code
        /// </summary>
        [JsonProperty("zipCode")]
        public string ZipCode {  get; set; }

        /// <summary>
        /// Address Code（Japan area）
        /// </summary>
        [JsonProperty("addressCode")]
        public string AddressCode {  get; set; }

        /// <summary>
        /// Address
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }
    }
}
