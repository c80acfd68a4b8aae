using ParentsApp.Models.Base;
using Newtonsoft.Json;

namespace ParentsApp.Models.ChildAuth
{
    /// <summary>
    /// 子供認証情報取得用のリクエストモデルクラス
    /// </summary>
    public class ChildAuthRequestModel : RequestBaseModel
    {
        /// <summary>
        /// お客様番号
        /// </summary>
        [JsonProperty("commonLoyalCustomerNumber")]
        public string CustomerNumber { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [JsonProperty("password")]
        public string CustomerPassword { get; set; }
    }

    /// <summary>
    /// 子供認証取得のレスポンスモデルクラス
    /// </summary>
    public class ChildAuthResponseModel
    {
        /// <summary>
        /// ヘッダレーポンス
        /// </summary>
        [JsonProperty("resHeader")]
        public ResponseHeaderModel ResponseHeader { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty("resData")]
        public ChildAuthResponseDataModel ResponseData { get; set; }
    }

    /// <summary>
    /// 子供認証取得のレスポンスデータモデルクラス
    /// </summary>
    public class ChildAuthResponseDataModel
    {
        /// <summary>
        /// 子供認証情報結果
        /// </summary>
        [JsonProperty("resultStatus")]
        public string Status { get; set; }
    }
}
