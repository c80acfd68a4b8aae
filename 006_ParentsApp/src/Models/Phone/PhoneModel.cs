using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Phone
{
    /// <summary>
    /// Model for Request to "Phone Number Update - Update After Approach Confirmation"(CN012)
    /// </summary>
    public class PhoneUpdateRequestModel : RequestBaseModel
    {
        /// <summary>
        /// Phone number
        /// </summary>
        [JsonProperty("telephoneNumber")]
        public string PhoneNumber { get; set; }
    }

    /// <summary>
    /// Model for Response to "Phone Number Update - Update After Approach Confirmation"(CN012)
    /// </summary>
    public class PhoneUpdatedResponseModel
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
        public PhoneUpdatedResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// Model for response data to "Phone Number Update - Update After Approach Confirmation"(CN012)
    /// </summary>
    public class PhoneUpdatedResponseDataModel
    {
        /// <summary>
        /// Existing Member Information / Confirmation Information
        /// </summary>
        [JsonProperty("existingMemberDeleteInformation")]
        public PhoneResultResponseModel Result { get;  set; }
    }

    /// <summary>
    /// Model for response data of "Phone number change - After phone number change approach confirmation"(CN012)
    /// </summary>
    public class PhoneResultResponseModel
    {
        /// <summary>
        /// Parent serial number
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        /// <summary>
        /// Children list
        /// </summary>
        [JsonProperty("childrenList")]
        public List<ChildrenModel> Children { get; set; }
    }

    /// <summary>
    /// Model for child information in response data to "Phone number change - After phone number change approach confirmation"(CN012)
    /// </summary>
    public class ChildrenModel
    {
        /// <summary>
        /// Child serial number
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }
    }
}
