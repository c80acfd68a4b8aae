using Newtonsoft.Json;
using ParentsApp.Models.Types;

namespace ParentsApp.Models.Child
{
    /// <summary>
    /// Model for child registration request to "New registration (registration of child information in Genie member registration)"(CS022)
    /// </summary>
    public class ChildRegistrationRequestModel
    {
        /// <summary>
        /// Parent serial number registered under the Parents Club
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string GuardianSeqNumber { get; set; }

        /// <summary>
        /// Receipt Number of Product Registrations That Can Be Linked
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

        /// <summary>
        /// Target grade
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }

        /// <summary>
        /// Style Code
        /// </summary>
        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }

        /// <summary>
        /// Product Line Code
        /// </summary>
        [JsonProperty("productLineCode")]
        public ProductLineType ProductLineCode { get; set; }
    }

    /// <summary>
    /// Model for child registration request to "Rejoining (Registering child information in Genie member registration)"(CS026)
    /// </summary>
    public class ChildRegistrationAgainRequestModel
    {
        /// <summary>
        /// Parent serial number registered under the Parents Club
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string GuardianSeqNumber { get; set; }

        /// <summary>
        /// Receipt Number of Product Registrations That Can Be Linked
        /// </summary>
        [JsonProperty("customerNumber")]
        public string CustomerNumber { get; set; }

        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildrenSeqNumber { get; set; }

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

        /// <summary>
        /// Target grade
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }
    }

    /// <summary>
    /// Model for child update information request to "Member Registration Change Child Information Update"(CS024)
    /// </summary>
    public class ChildUpdateRequestModel
    {
        /// <summary>
        /// Parent serial number
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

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
    /// Model for child registration request to "Newness, rejoining (Child information registration in product registration)"(CS033)
    /// </summary>
    public class ChildProductRegistrationRequestModel
    {
        /// <summary>
        /// Customer Number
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

        /// <summary>
        /// Target grade
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }

        /// <summary>
        /// Style Code
        /// </summary>
        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }

        /// <summary>
        /// Product Line Code
        /// </summary>
        [JsonProperty("productLineCode")]
        public string ProductLineCode { get; set; }

        /// <summary>
        /// Child Serial Number
        /// Required for rejoining only
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildrenSeqNumber { get; set; }

        /// <summary>
        /// Parent serial number
        /// Required if a parent is linked to a parenting club
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }
    }

    /// <summary>
    /// Model for Request to "Get Child Information and Interests for Product Registration"(CS032)
    /// </summary>
    public class ChildProductRegistrationMultiUpdateRequestModel
    {
        /// <summary>
        /// Customer Number
        /// </summary>
        [JsonProperty("customerNumber")]
        public string CustomerNumber { get; set; }

        /// <summary>
        /// Child List
        /// </summary>
        [JsonProperty("childrenList")]
        public List<ChildOfProductRegistration> Children { get; set; }

        /// <summary>
        /// Interests
        /// </summary>
        [JsonProperty("interestsList")]
        public List<InterestTypeModel> Interests { get; set; }

        /// <summary>
        /// Parent serial number
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }
    }

    /// <summary>
    /// One child entry inside ChildProductRegistrationMultiUpdateRequestModel.Children. Unlike
    /// ChildProductRegistrationRequestModel, it carries no customerNumber or guardianSeqNumber; the
    /// enclosing request sends those once for all children. The JSON names match the other child
    /// request models, so the same server field names are used across them. Every code here is a
    /// plain string, while ChildModel holds StyleType, ProductLineType and GradeType values. Those
    /// values must therefore be converted to their string codes before being assigned here.
    /// ChildrenSeqNumber is needed only for rejoining; for a new child it stays null. Unless the
    /// serializer settings ignore nulls, Newtonsoft writes that null as JSON null rather than
    /// leaving the field out.
    /// </summary>
    public class ChildOfProductRegistration
    {
        /// <summary>
        /// Child Serial Number
        /// Required for rejoining only
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildrenSeqNumber { get; set; }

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

        /// <summary>
        /// Target grade
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }

        /// <summary>
        /// Style Code
        /// </summary>
        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }

        /// <summary>
        /// Product Line Code
        /// </summary>
        [JsonProperty("productLineCode")]
        public string ProductLineCode { get; set; }
    }
}
