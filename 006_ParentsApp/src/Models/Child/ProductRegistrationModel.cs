using Newtonsoft.Json;
using ParentsApp.Models.Base;
using ParentsApp.Models.Types;

namespace ParentsApp.Models.Child
{
    /// <summary>
    /// Model for product registration request to "Register for Products Covered by Secret Club Just After Birth, etc."(CS025)
    /// </summary>
    public class ProductRegistrationRequestModel
    {
        /// <summary>
        /// Parent serial number registered under the Parents Club
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string GuardianSeqNumber { get; set; }

        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildrenSeqNumber { get; set; }

        /// <summary>
        /// Receipt Number of Product Registrations That Can Be Linked
        /// </summary>
        [JsonProperty("customerNumber")]
        public string CustomerNumber { get; set; }
    }

    /// <summary>
    /// Model for Request to "Fax registration (registering a new parenting club)"(CS040)
    /// </summary>
    public class ProductRegistrationNewRequestModel
    {
        /// <summary>
        /// Parent serial number registered under the Parents Club
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string GuardianSeqNumber { get; set; }

        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildrenSeqNumber { get; set; }

        /// <summary>
        /// Serialized as "customerNumber", whereas the member and non-member requests send the
        /// customer number as "commonLoyalCustomerNumber". In this model, StyleCode,
        /// ProductLineCode and GenioMemberKubun are enum types, not strings. Without a string enum
        /// converter, Newtonsoft writes them as their numeric values.
        /// </summary>
        [JsonProperty("customerNumber")]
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
        /// Family name (Kana)
        /// </summary>
        [JsonProperty("kanaFamilyName")]
        public string FamilyNameKana { get; set; }

        /// <summary>
        /// Birthday
        /// </summary>
        [JsonProperty("birthday")]
        public string Birthday { get;  set; }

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

        /// <summary>
        /// Target grade
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }

        /// <summary>
        /// Email address
        /// </summary>
        [JsonProperty("mailAddress")]
        public string Email { get; set; }

        /// <summary>
        /// Style Code
        /// </summary>
        [JsonProperty("styleCode")]
        public StyleType StyleCode { get; set; }

        /// <summary>
        /// Product Line Code
        /// </summary>
        [JsonProperty("productLineCode")]
        public ProductLineType ProductLineCode { get; set; }

        /// <summary>
        /// Have you ever registered in the same year as the candidate baby（0: New Member / 1: Re-Member）
        /// </summary>
        [JsonProperty("memberExistenceKubun")]
        public GenioMemberType GenioMemberKubun { get; set; }
    }
}
