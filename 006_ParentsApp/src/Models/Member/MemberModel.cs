using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Member
{
    /// <summary>
    /// Model for Request to "Get Child and Parent Information for Member"(CS014)
    /// </summary>
    public class MemberRequestModel : RequestBaseModel
    {
        /// <summary>
        /// Customer Number
        /// </summary>
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CustomerNumber { get; set; }
    }

    /// <summary>
    /// Model for Response to "Get Child Information for Member"(CS014)
    /// </summary>
    public class MemberChildResponseModel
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
        public MemberChildResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model for Response data of "Get Child Information for Member"(CS014)
    /// </summary>
    public class MemberChildResponseDataModel
    {
        /// <summary>
        /// Child List
        /// </summary>
        [JsonProperty("childrenList")]
        public List<ChildResponseDataModel> Child { get; set; }
    }

    /// <summary>
    /// Model for child member in response data to "Get Child Information for Member Only"(CS014)
    /// </summary>
    public class ChildResponseDataModel
    {
        /// <summary>
        /// Common Loyal Customer Number
        /// </summary>
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CustomerNumber { get; set; }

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
        /// Family name (Kana）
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
        /// Address Code（Japan area）
        /// </summary>
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        /// <summary>
        /// Address
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }
    }

    /// <summary>
    /// Model for Response to "Get Parent Information for Member"(CS014)
    /// </summary>
    public class MemberParentResponseModel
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
        public MemberParentResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model for Response data of "Get Parent Information for Member"(CS014)
    /// </summary>
    public class MemberParentResponseDataModel
    {
        /// <summary>
        /// Parent List
        /// </summary>
        [JsonProperty("guardianList")]
        public List<ParentResponseDataModel> Parent { get; set; }
    }

    /// <summary>
    /// Model for parent member in response data to "Get Child Information for Member Only"(CS014)
    /// </summary>
    public class ParentResponseDataModel
    {
        /// <summary>
        /// Phone number
        /// </summary>
        [JsonProperty("telephoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Email address
        /// </summary>
        [JsonProperty("eMailAddress")]
        public string Email { get; set; }
    }
}
