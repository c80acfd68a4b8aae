using System.Diagnostics;
using TorraViaAppLibType1;
using Newtonsoft.Json;

namespace ParentsApp.Models.Child
{
    /// <summary>
    /// Model for child
    /// </summary>
    [DebuggerDisplay(@"{BSDebugStringForDictionaryItemsModel.ModelDebugDisplay(this)}")]
    public class ChildModel : SerializableModel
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
        /// Sir name (Kana)
        /// </summary>
        [JsonProperty("kanaFamilyName")]
        public string FamilyNameKana { get; set;}

        /// <summary>
        /// Birthday
        /// </summary>
        [JsonProperty("birthday")]
        public DateTime? Birthday { get; set; }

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
        /// Styile Code
        /// </summary>
        [JsonProperty("styleCode")]
        public StyleType StyleCode { get; set; }

        /// <summary>
        /// Product Line Code
        /// </summary>
        [JsonProperty("productLineCode")]
        public ProductLineType ProductLineCode { get; set; }

        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        /// Target grade code
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public GradeType TargetGradeCode { get; set; }

        /// <summary>
        /// Color ID
        /// </summary>
        [JsonIgnore]
        public int ColorId { get; set; }
    }

    /// <summary>
    /// Model for child information acquisition request to "Obtain interests and matching child information"(CS011)
    /// </summary>
    public class ChildRequestModel
    {
        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        /// Target grade code
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }
    }
}
