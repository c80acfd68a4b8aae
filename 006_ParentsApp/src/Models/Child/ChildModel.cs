using System.Diagnostics;
using Newtonsoft.Json;
using ParentsApp.Models.Types;

namespace ParentsApp.Models.Child
{
    /// <summary>
    /// Model for child
    /// </summary>
    [DebuggerDisplay(@"{BSDebugStringForDictionaryItemsModel.ModelDebugDisplay(this)}")]
    public partial class ChildModel : SerializableModel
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
        /// Address
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }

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
}
