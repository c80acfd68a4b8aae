using Newtonsoft.Json;

namespace ParentsApp.Models.JS
{
    /// <summary>
    /// Model for JavaScript Response
    /// </summary>
    public class JSAccountResponseModel
    {
        /// <summary>
        /// Session key
        /// </summary>
        [JsonProperty("sessionKey")]
        public string SessionKey { get; set; }

        /// <summary>
        /// Parent serial number
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string GuardianSeqNumber { get; set; }

        /// <summary>
        /// Prefecture code
        /// </summary>
        [JsonProperty("prefectureCode")]
        public string PrefectureCode { get; set; }

        /// <summary>
        /// Guardian name
        /// </summary>
        [JsonProperty("profileName")]
        public string ProfileName { get; set; }

        /// <summary>
        /// Address Code
        /// </summary>
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        /// <summary>
        /// Tutor class flag
        /// </summary>
        [JsonProperty("guardianTutorFlag")]
        public string GuardianTutorFlag { get; set; }

        /// <summary>
        /// Interest List
        /// </summary>
        [JsonProperty("parentInterestList")]
        public List<InterestTypeModel> ParentInterestList { get; set; }

        /// <summary>
        /// Child List
        /// </summary>
        [JsonProperty("childrenList")]
        public List<JSChildResponseModel> ChildrenList { get; set; }
    }

    /// <summary>
    /// Model for Response child of JavaScript
    /// </summary>
    public class JSChildResponseModel
    {
        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNo")]
        public string ChildrenSeqNo { get; set; }

        /// <summary>
        /// Target grade code
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }

        /// <summary>
        /// Style code
        /// </summary>
        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }

        /// <summary>
        /// Product line code
        /// </summary>
        [JsonProperty("productLineCode")]
        public string ProductLineCode { get; set; }
    }

    /// <summary>
    /// Model for Response Questions made by JavaScript
    /// </summary>
    public class JSFavoriteQuestionsModel
    {
        /// <summary>
        /// List of codes of Question and answer already answered
        /// </summary>
        [JsonProperty("favoriteQuestions")]
        public string FavoriteQuestions { get; set; }
    }
}
