using Newtonsoft.Json;
using ParentsApp.Models.Base;
using System.Collections.Generic;

namespace ParentsApp.Models.DeliveryInfo
{
    // 送付先情報訪問画面エンドポイントを叩いた際にレスポンスされるResponseを扱うモデル
    public class DeliveryInfoResponseModel
    {
        // ResponseHeader
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        // ResponseData
        [JsonProperty("resData")]
        public DeliveryInfoResponseDataModel ResponseData { get; set; }
    }

    // 送付先情報訪問画面エンドポイントのレスポンスボディが持つデータを扱うモデル
    public class DeliveryInfoResponseDataModel
    {
        // 保護者シリアル（保護者と生徒IDを紐付けるための物理キー）
        [JsonProperty("guardianSeqNumber")]
        public string ParentSerial { get; set; }

        // 申込みの状況を示す区分
        // ・［1］：申込み前　※参照先テーブルで取得
        // ・［2］：申込み後　※参照先テーブルで取得
        [JsonProperty("applicationKubun")]
        public string ApplicationKubun { get; set; }

        // 住所コード
        [JsonProperty("addressCode")]
        public string AddressCode { get; set; }

        // 関心のある領域
        [JsonProperty("interestList")]
        public List<InterestTypeModel> Interests { get; set; }

        // 子のリスト
        [JsonProperty("childrenList")]
        public List<ChildrenModel> Children { get; set; }
    }

    // 保護者がサポートしている子のモデル
    public class ChildrenModel
    {
        // 生徒シリアル（生徒の連番）
        [JsonProperty("childrenSeqNumber")]
        public string ChildSerial { get; set; }

        // 申込みの状況を示す区分
        // ・［1］：申込み前　※参照先テーブルで取得
        // ・［2］：申込み後　※参照先テーブルで取得
        [JsonProperty("applicationKubun")]
        public string ApplicationKubun { get; set; }

        // ニックネーム
        [JsonProperty("nickname")]
        public string NickName { get; set; }

        // 商品ライン
        [JsonProperty("productLineCode")]
        public string ProductLineCode { get; set; }

        // 学年
        // ・[1]：小学1年生
        // ・[2]：小学2年生
        // ・[3]：小学3年生
        // ・[4]：小学4年生
        // ・[5]：小学5年生
        // ・[6]：小学6年生
        [JsonProperty("targetGradeCode")]
        public string SchoolYear { get; set; }

        // コース形態
        [JsonProperty("styleCode")]
        public string StyleCode { get; set; }

        // 会員番号
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CustomerNumber { get; set; }

        // 生徒区分
        [JsonProperty("childrenRegistrationKubun")]
        public string CreatingStatus { get; set; }
    }
}
