using Newtonsoft.Json;
using ParentsApp.Models.Base;

namespace ParentsApp.Models.Password
{
    /// <summary>
    /// Model for Request to "Create new member (Provisional registration)" (CS021)
    /// </summary>
    public class PasswordCreateRequestModel : RequestBaseModel
    {
        /// <summary>
        /// Phone number
        /// </summary>
        [JsonProperty("telephoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Email address
        /// </summary>
        [JsonProperty("mailAddress")]
        public string Email { get; set; }

        /// <summary>
        /// Authentication code
        /// </summary>
        [JsonProperty("authenticationCode")]
        public string SmsAuthCode { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }
    }

    /// <summary>
    /// Model for password popup argument model
    /// </summary>
    public class PasswordParameter
    {
        /// <summary>
        /// Initial creation flag
        /// </summary>
        /// <remarks>
        /// True: Login password initial registration / False: Non-initial registration
        /// </remarks>
        public bool InitialCreation { get; set; }
    }

    /// <summary>
    /// Model for password popup request model
    /// </summary>
    public class PasswordPopupRequestModel
    {
        /// <summary>
        /// Customer number
        /// </summary>
        public string CustomerNumber { get; set; }

        /// <summary>
        /// Popup call source
        /// </summary>
        public int Origin { get; set; }

        /// <summary>
        /// Jump target URL
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// Icon number
        /// </summary>
        public int IconNo { get; set; }

        /// <summary>
        /// Return code 1: Password entered correctly 0: Password login skipped -1: Unregistered or reset user
        /// </summary>
        public string ReturnCode { get; set; }

        /// <summary>
        /// Object to store arbitrary data
        /// </summary>
        public object Item { get; set; }

        /// <summary>
        /// Password popup callback
        /// </summary>
        public Action CallbackAction { get; set; }
    }

    /// <summary>
    /// Model for Response to "Create new member (Provisional registration)" (CS021)
    /// </summary>
    public class PasswordResponseModel
    {
        /// <summary>
        /// Response header
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }
    }

    /// <summary>
    /// Model for Request to "Initial Password Registration/Change Password" (CM021)
    /// </summary>
    public class PasswordUpdateRequestModel : RequestBaseModel
    {
        /// <summary>
        /// Password
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }
    }
}
