using System.Collections.Generic;
using Newtonsoft.Json;
using ParentsApp.Models.CampaignEvent;
using ParentsApp.Models.Education;
using ParentsApp.Models.News;
using ParentsApp.Models.Types;

namespace ParentsApp.Models.Child
{
    /// <summary>
    /// 子供情報クラス
    /// </summary>
    [JsonObject("")]
    public partial class ChildModel
    {
        /// <summary>
        /// 子供シリアル
        /// </summary>
        [JsonProperty("childSeqNo")]
        public int Serial { get; set; }

        /// <summary>
        /// 会員番号
        /// </summary>
        [JsonProperty("membershipNumber")]
        public int MembershipNumber { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// 子供ニックネーム
        /// </summary>
        [JsonProperty("childNickName")]
        public string NickName { get; set; }

        /// <summary>
        /// 子供名前
        /// </summary>
        [JsonProperty("childName")]
        public string Name { get; set; }

        /// <summary>
        /// 子供カタカナ名前
        /// </summary>
        [JsonProperty("childNameKana")]
        public string NameKana { get; set; }

        /// <summary>
        /// 子供誕生日
        /// </summary>
        [JsonProperty("childBirthday")]
        public string Birthday { get; set; }

        /// <summary>
        /// 現在住所
        /// </summary>
        [JsonProperty("address")]
        public string AddressName { get; set; }

        /// <summary>
        /// 住居郵便番号
        /// </summary>
        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }

        /// <summary>
        /// 住所コード
        /// </summary>
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        /// <summary>
        /// 都道府県
        /// </summary>
        [JsonProperty("prefectureCode")]
        public PrefectureType PrefCode { get; set; }

        /// <summary>
        /// 市区郡コード
        /// </summary>
        [JsonProperty("ShikuGunCode")]
        public string CityCode { get; set; }

        /// <summary>
        /// 学年コード
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public SchoolYearType SchoolYear { get; set; }

        /// <summary>
        /// スタイルコード
        /// </summary>
        [JsonProperty("styleCode")]
        public StyleType StyleCode { get; set; }

        /// <summary>
        /// アイコン情報
        /// </summary>
        [JsonProperty("iconUrlList")]
        public IEnumerable<IconModel> IconModel { get; set; }

        /// <summary>
        /// キャンペーンイベント一覧
        /// </summary>
        [JsonProperty("campaignEventList")]
        public IEnumerable<ChildCampaignModel> CampaignEventModel { get; set; }

        /// <summary>
        /// 情報提供一覧
        /// </summary>
        [JsonProperty("educationList")]
        public IEnumerable<EducationInfoModel> EducationInfoModel { get; set; }

        /// <summary>
        /// お知らせ一覧
        /// </summary>
        [JsonProperty("noticeList")]
        public IEnumerable<NewsModel> NewsModel { get; set; }
    }


    /// <summary>
    /// 子供情報一覧のリクエストモデルクラス
    /// </summary>
    public partial class ChildRequestModel 
    {
        /// <summary>
        /// 子供採番
        /// </summary>
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        /// <summary>
        /// 対象学年
        /// </summary>
        [JsonProperty("targetGradeCode")]
        public string SchoolYear { get; set; }

        /// <summary>
        /// スタイルコード
        /// </summary>
        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }

        /// <summary>
        /// 学力区分
        /// </summary>
        [JsonProperty("studyTypeCode")]
        public string StudyTypeCode { get; set; }

        /// <summary>
        /// 在校生区分
        /// </summary>
        [JsonProperty("memberAttributeKubun")]
        public string MemberAttributeKubun { get; set; }

        /// <summary>
        /// 元会員フラグ
        /// </summary>
        [JsonProperty("formerMemberFlag")]
        public string FormerMemberFlag { get; set; }
    }
}
