/*
 * Request body for main account registration: phone number, SMS code, password, guardian sequence
 * number and its check token, address code, interests, read notices, children, and favorite
 * contents and questions, each under its JSON key. The two classes after it describe the entries
 * of the favorite lists.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace ParentsApp.Models.Account
{
    public class AccountMainRegistrationRequestModel
    {
        [JsonProperty("telephoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("authenticationCode")]
        public string SmsAuthCode { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// 保護者シリアルNo 新規登録時は＠
        /// </summary>
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        /// <summary>
        /// Carried as given and serialized next to guardianSeqNumber; nothing here creates or
        /// checks it.
        /// </summary>
        [JsonProperty("guardianSeqNumberCheckToken")]
        public string ParentSerialCheckToken { get; set; }

        /// <summary>
        /// 住所コード、郵便番号＋枝番2桁
        /// 指定する場合は郵便番号も必須
        /// </summary>
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        /// <summary>
        /// Entries serialize with InterestTypeModel's own mapping, and a null list is written as
        /// JSON null.
        /// </summary>
        [JsonProperty("interestCodeList")]
        public List<InterestTypeModel> Interest { get; set; }

        [JsonProperty("readedNoticeList")]
        public List<string> ReadedNoticeList { get; set; }

        [JsonProperty("childrenList")]
        public List<AccountMainRegistrationChildModel> ChildrenList { get; set; }
        
        [JsonProperty("favoriteEducationContentsInfoList")]
        public List<FavoriteEducationContentsInfoListModel> FavoriteEducationContentsInfoList { get; set; }
    
        [JsonProperty("favoriteQuestionInfoList")]
        public List<FavoriteQuestionInfoModel> FavoriteQuestionInfoList { get; set; }
    }
    
    /// <summary>
    /// Favorite content entry; its date travels under registrationDateAndTime as a plain string,
    /// with no format enforced here.
    /// </summary>
    public class FavoriteEducationContentsInfoListModel
    {
        /// <summary>
        /// 登録日
        /// </summary>
        [JsonProperty("registrationDateAndTime")]
        public string RegistrationDateAndTime { get; set; }

        /// <summary>
        /// 教育コンテンツSeqNo
        /// </summary>
        [JsonProperty("contentSeqNo")]
        public string ContentSeqNo { get; set; }
    }

    /// <summary>
    /// Favorite question entry; unlike the contents entry its keys are short (queSqNo, regDate),
    /// and both values are strings.
    /// </summary>
    public class FavoriteQuestionInfoModel
    {
        /// <summary>
        /// 教育コンテンツSeqNo
        /// </summary>
        [JsonProperty("queSqNo")]
        public string QueSqNo { get; set; }
        
        /// <summary>
        /// 登録日
        /// </summary>
        [JsonProperty("regDate")]
        public string RegDate { get; set; }
    }
}
