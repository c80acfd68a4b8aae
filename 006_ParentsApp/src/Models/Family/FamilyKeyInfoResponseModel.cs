using Newtonsoft.Json;
using ParentsApp.Models.Base;
using System.Collections.Generic;

namespace ParentsApp.Models.Family
{
    // ファミリーキーエンドポイントを叩いた際にレスポンスされるResponseを扱うモデル
    public class FamilyKeyInfoResponseModel
    {
        // レスポンスヘダー
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        // レスポンスデータ
        [JsonProperty("resData")]
        public FamilyKeyInfoResponseDataModel ResponseData { get; set; }
    }

    // ファミリーキーエンドポイントのレスポンスボディが持つデータを扱うモデル
    public class FamilyKeyInfoResponseDataModel
    {
        // 保護者シリアル（保護者と生徒IDを紐付けるための物理キー）
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        // 申込みの状況を示す区分（1:申込前・2:申込み済み）
        [JsonProperty("applicationKubun")]
        public string ApplicationKubun { get; set; }

        // プロフィール名
        [JsonProperty("profileName")]
        public string ProfileName { get; set; }

        // 関心のある領域リスト
        [JsonProperty("parentInterestList")]
        public List<InterestTypeModel> Interests { get; set; }

        // 住所コード
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        // 都道府県コード
        [JsonProperty("prefectureCode")]
        public string PrefCode { get; set; }

        // 子の情報
        [JsonProperty("childrenList")]
        public List<ChildKeyInfoModel> Children { get; set; }

        // 保護者指導員フラグ( 1:入会資料を希望する保護者)
        [JsonProperty("guardianTutorFlag")]
        public string GuardianTutorFlag { get; set; }

        // 郵便番号
        [JsonProperty("zipCode")]
        public string ZipCode { get; set; }
    }

    // 子の管理情報モデル
    public class ChildKeyInfoModel
    {
        // 申込みシステム用生徒シリアル番号（申込みシステムにて生徒毎に一意に設定される番号）
        [JsonProperty("aplChildrenSeqNumber")]
        public string AppSerial { get; set; }

        // 生徒シリアル（生徒の連番）
        [JsonProperty("childrenSeqNo")]
        public string ChildSerial { get; set; }

        // 生徒ニックネーム
        [JsonProperty("childrenName")]
        public string NickName { get; set; }

        // 対象学年
        [JsonProperty("targetGradeCode")]
        public string SchoolYear { get; set; }

        // コース形態
        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }

        // 商品ライン
        [JsonProperty("productLineCode")]
        public string ProductLineCode { get; set; }

        // 主・従区分
        [JsonProperty("linkOrder")]
        public string LinkOrder { get; set; }

        // お客様番号（生徒の会員番号）
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CustomerNumber { get; set; }

        // 生徒登録区分（0:未登録　1:登録済　2:予備）
        [JsonProperty("childrenRegistrationKubun")]
        public string RegistrationStatus { get; set; }

        // 診断タイプ
        [JsonProperty("studyTypeCode")]
        public string StudyTypeCode { get; set; }

        // 診断結果タイプコード
        [JsonProperty("studyTypeDiagnosisResultCode")]
        public string StudyTypeDiagnosisResultCode { get; set; }

        // 会員属性区分
        [JsonProperty("memberAttributeKubun")]
        public string MemberAttributeKubun { get; set; }

        // 申込みの状況を示す区分
        [JsonProperty("applicationKubun")]
        public string ApplicationKubun { get; set; }

        // お名前（姓）
        [JsonProperty("familyName")]
        public string FamilyName { get; set; }

        // お名前（名）
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        // フリガナ（姓カナ）
        [JsonProperty("kanaFamilyName")]
        public string FamilyNameKana { get; set; }

        // フリガナ（名カナ）
        [JsonProperty("kanaFirstName")]
        public string FirstNameKana { get; set; }

        // 生年月日
        [JsonProperty("birthday")]
        public string Birthday { get; set; }

        // 会員情報相違
        [JsonProperty("memberInfoDifferenceFlag")]
        public string MemberInfoDifferenceFlag { get; set; }

        // 元会員フラグ（0:現役生 / 1:元会員）
        [JsonProperty("formerMemberFlag")]
        public string FormerMemberFlag { get; set; }
    }
}
