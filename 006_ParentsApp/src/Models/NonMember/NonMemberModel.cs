using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.NonMember
{
    /// <summary>
    /// Model for Request to "Get Child Information for Simple Registered User"(CS023)
    /// </summary>
    public class NonMemberRequestModel : RequestBaseModel
    {
        /// <summary>
        /// Customer Number
        /// </summary>
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CustomerNumber { get; set; }
    }

    /// <summary>
    /// Model for Response to "Get Child Information for Simple Registered User"(CS023)
    /// </summary>
    public class NonMemberChildResponseModel
    {
        /// <summary>
        /// Response header
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// Response data
        /// </summary>
        [JsonProperty("resData")]
        public NonMemberChildResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model for child in response data to "Get Child Information for Simple Registered User"(CS023)
    /// </summary>
    public class NonMemberChildResponseDataModel
    {
        /// <summary>
        /// Child Information
        /// </summary>
        [JsonProperty("noneMemberInfo")]
        public List<ChildResponseDataModel> Children { get; set; }
    }

    /// <summary>
    /// Model for child in response data to "Get Child Information for Simple Registered User"(CS023)
    /// </summary>
    public class ChildResponseDataModel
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
        /// First name (Kana）
        /// </summary>
        [JsonProperty("kanaFirstName")]
        public string FirstNameKana { get; set; }

        /// <summary>
        /// Sir name (Kana）
        /// </summary>
        [JsonProperty("kanaFamilyName")]
        public string FamilyNameKana { get; set;}

        /// <summary>
        /// Birthday
        /// </summary>
        [JsonProperty("birthday")]
        public string Birthday { get; set; }

        /// <summary>
        /// ZIP code
        /// </summary>
        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }

        /// <summary>
        /// Address codes(for areas in Japan)
        /// </summary>
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        /// <summary>
        /// Address
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }
    }
}
