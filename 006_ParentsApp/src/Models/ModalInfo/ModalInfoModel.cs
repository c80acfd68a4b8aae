using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.ModalInfo
{
    /// <summary>
    /// Model for Request to "Get notification information for modal display"(CS033)
    /// </summary>
    public class ModalInfoRequestModel
    {
        /// <summary>
        /// icon number
        /// </summary>
        [JsonProperty("iconNumber")]
        public string IconNumber { get; set; }

        /// <summary>
        /// Target grade code
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string TargetGradeCode { get; set; }

        /// <summary>
        /// Customer Number
        /// </summary>
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CommonLoyalCustomerNumber { get; set; }
    }

    /// <summary>
    /// Model for Response to "Get notification information for modal display"(CS033)
    /// </summary>
    public class ModalInfoResponseModel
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
        public ModalInfoResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model for response data with "Get notification information for modal display"(CS033)
    /// </summary>
    public class ModalInfoResponseDataModel
    {
        /// <summary>
        /// Practice floor program where settlement was made
        /// </summary>
        [JsonProperty("buttonLink")]
        public string ButtonLink { get; set; }

        /// <summary>
        /// Schedule table notification screen button display method
        /// </summary>
        [JsonProperty("buttonDisplayMethod")]
        public string ButtonDisplayMethod { get; set; }

        /// <summary>
        /// Contract Year and Month
        /// </summary>
        [JsonProperty("contractDetailYM")]
        public string ContractDetailYM { get; set; }

        /// <summary>
        /// Contract type
        /// </summary>
        [JsonProperty("decisionTypeCodeDisplayName")]
        public string DecisionTypeCodeDisplayName { get; set; }

        /// <summary>
        /// Contract type details
        /// </summary>
        [JsonProperty("decisionTypeValueCodeDisplayName")]
        public string DecisionTypeValueCodeDisplayName { get; set; }

        /// <summary>
        /// Is there any practice room program information where payment has been made?
        /// </summary>
        public bool IsNoMasterInfo => string.IsNullOrEmpty(ButtonLink)
            || string.IsNullOrEmpty(ButtonDisplayMethod);

        /// <summary>
        /// Is there any contract information?
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(ContractDetailYM)
            || string.IsNullOrEmpty(DecisionTypeCodeDisplayName)
            || string.IsNullOrEmpty(DecisionTypeValueCodeDisplayName);
    }
}
